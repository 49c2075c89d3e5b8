/*
 * Turns lambda expressions over T into SQL text for a SELECT or UPDATE on T's table, then runs it.
 * Each public Select, Where, Intersects, OrderBy or Set call passes its lambda through the private
 * Where overloads and stores the resulting SQL fragment in a string field. BuildCommand puts those
 * fragments together in the shape set by the query type chosen at construction. Values become SQL
 * through DataType ToSql, which is given the shared command, and BuildCommand copies whatever
 * parameters that command holds onto the command it creates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using GeoAPI.Geometries;
using Shared.Core;
using Shared.Geo;
using Shared.Sqlite.EntityFramework.Types;

// ReSharper disable UnusedTypeParameter
namespace Shared.Sqlite.EntityFramework
{
	public class DbQueryBuilder<T> where T : class, new()
	{
		#region Members

		private readonly DbTable<T> m_table;

		/// <summary>
		/// Comma-separated select list grown with AppendCsv; when it stays empty, BuildCommand uses
		/// the table's SelectAll text.
		/// </summary>
		private string s_select;
		/// <summary>
		/// Conditions joined with AND by each public Where, Intersects and MBRIntersects call;
		/// WherePrimary overwrites it.
		/// </summary>
		private string s_where;
		private string s_set;
		private string s_orderBy;
		private int? _iLimit;

		/// <summary>
		/// Fixed at construction; decides both the SQL shape in BuildCommand and which Execute
		/// methods accept the builder.
		/// </summary>
		private readonly EDbQueryType e_type;
		/// <summary>
		/// Passed to every ToSql call, and its Parameters are copied into each command BuildCommand
		/// creates.
		/// </summary>
		private readonly IDbCommand _dbCommand;

		#endregion

		#region Properties

		public bool SelectDistinct { get; set; } = false;


		#endregion

		#region Constructors

		internal DbQueryBuilder(DbTable<T> table, IDbCommand dbCommand, EDbQueryType type)
		{
			m_table = table;
			e_type = type;
			SelectDistinct = false;
			_dbCommand = dbCommand;
		}

		/// <summary>
		/// Only Update is accepted here: the update is limited to the target's row by matching its
		/// primary keys, while Select throws.
		/// </summary>
		internal DbQueryBuilder(DbTable<T> table, IDbCommand dbCommand, EDbQueryType type, T target) : this(table, dbCommand, type)
		{
			switch (e_type)
			{
				case EDbQueryType.Select:
					throw new InvalidOperationException();

				case EDbQueryType.Update:
					WherePrimary(target);
					break;

				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		#endregion

		#region Methods

		public void SelectCount()
		{
			s_select = "count(*)";
		}

		/// <summary>
		/// The selector resolves to a column name, which the column's data type wraps in its select
		/// expression; a name with no matching column appends nothing.
		/// </summary>
		public void Select<TValue>(Expression<Func<T, TValue>> selector)
		{
			Expression expr = selector;
			string member = Where(expr);
			if (m_table.TryGetColumn(member, out DbColumn column))
				s_select = CoreTools.AppendCsv(s_select, $"{column.DataType.SqlSelect(column.Name)}");
		}

		/// <summary>
		/// With srid 3857 and a column named geom this appends asText(transform(geom, 3857)); with
		/// srid 0 or less the geometry is returned as text in its stored reference system.
		/// </summary>
		public void SelectExtends<TValue>(Expression<Func<T, TValue>> selector, int srid = -1)
		{
			Expression expr = selector;
			string member = Where(expr);
			if (srid <= 0)
				s_select = CoreTools.AppendCsv(s_select, $"asText({member})");
			else
				s_select = CoreTools.AppendCsv(s_select, $"asText(transform({member}, {srid}))");
		}


		/// <summary>
		/// Each call replaces the earlier ordering, so only the last key is used.
		/// </summary>
		public void OrderBy<TValue>(EDbOrderBy orderBy, Expression<Func<T, TValue>> selector)
		{
			Expression expr = selector;
			string member = Where(expr);
			s_orderBy = $"{member} {(orderBy == EDbOrderBy.Ascending ? "ASC" : "DESC")}";
		}

		/// <summary>
		/// Passing null removes the LIMIT clause.
		/// </summary>
		public void SetLimit(int? limit)
		{
			_iLimit = limit;
		}

		/// <summary>
		/// Recursive core of the translation: lambdas and unary nodes such as a Convert are
		/// unwrapped. For x =&gt; x.Id == 5, the binary node renders its left property as the
		/// column name and its right constant through ToSql, giving "Id = " followed by that SQL
		/// value.
		/// </summary>
		private string Where(Expression expr)
		{
			if (expr is MemberExpression memberExpression)
				return Where(memberExpression);
			if (expr is BinaryExpression binaryExpression)
				return Where(binaryExpression);
			if (expr is ConstantExpression constantExpression)
				return Where(constantExpression);
			if (expr is LambdaExpression lambdaExpression)
				return Where(lambdaExpression.Body);
			if (expr is UnaryExpression unaryExpression)
				return Where(unaryExpression.Operand);
			throw new InvalidOperationException(@"Expression {0} is not a member".F(expr.Type));
		}

		/// <summary>
		/// A field access is read from the constant object it hangs off, which is how a local
		/// variable used inside the lambda appears, and its value is rendered as SQL. A property
		/// access becomes a column name.
		/// </summary>
		private string Where(MemberExpression expr)
		{
			if (expr.Member is FieldInfo fieldInfo)
			{
				object value = fieldInfo.GetValue(((ConstantExpression)expr.Expression).Value);
				return DataType.GetType(null, null, value).ToSql(_dbCommand, value);
			}
			if (expr.Member is PropertyInfo propertyInfo)
			{
				return Where(propertyInfo);
			}
			throw new InvalidOperationException(@"Expression {0} is not a member".F(expr.Type));
		}

		/// <summary>
		/// Both sides are rendered before the operator is picked. No parentheses are added, so x.A
		/// == 1 &amp;&amp; x.B == 2 gives "A = 1 AND B = 2" with ToSql's rendering of each value.
		/// Operators not listed, such as OrElse, throw.
		/// </summary>
		private string Where(BinaryExpression expr)
		{
			string operandL = Where(expr.Left);
			string operandR = Where(expr.Right);
			string operation = null;
			switch (expr.NodeType)
			{
				case ExpressionType.Equal:
					{
						// A right side rendered as NULL needs IS, because "= NULL" never matches
						// in SQL; x.Name == null gives "Name IS NULL".
						operation = operandR.Equals("NULL") ? "IS" : "=";
					}
					break;
				case ExpressionType.NotEqual:
					{
						operation = operandR.Equals("NULL") ? "IS NOT" : "!=";
					}
					break;
				case ExpressionType.LessThan:
					operation = "<";
					break;
				case ExpressionType.LessThanOrEqual:
					operation = "<=";
					break;
				case ExpressionType.GreaterThan:
					operation = ">";
					break;
				case ExpressionType.GreaterThanOrEqual:
					operation = ">=";
					break;

				case ExpressionType.AndAlso:
					operation = "AND";
					break;
				case ExpressionType.Subtract:
					operation = "-";
					break;
				case ExpressionType.Add:
					operation = "+";
					break;
				default:
					throw new InvalidOperationException(@"Expression {0} is not a member".F(expr.NodeType));
			}
			if (string.IsNullOrWhiteSpace(operation))
			{
				throw new InvalidOperationException(@"Expression {0} is not a member".F(expr.Type));
			}
			return @"{0} {1} {2}".F(operandL, operation, operandR);
		}

		/// <summary>
		/// Returning the literal NULL is what lets the Equal and NotEqual cases choose IS or IS
		/// NOT.
		/// </summary>
		private string Where(ConstantExpression expr)
		{
			object value = expr.Value;
			if (value == null)
				return @"NULL";
			return DataType.GetType(null, null, value).ToSql(_dbCommand, value);
		}

		/// <summary>
		/// Only properties mapped to table columns can be used; any other property throws.
		/// </summary>
		private string Where(PropertyInfo info)
		{
			if (m_table.TryGetColumn(info, out DbColumn column))
				return column.Name;
			throw new InvalidDataException(@"{0} is not defined as Table column".F(info));
		}

		/// <summary>
		/// Each call adds its condition to the earlier ones with AND.
		/// </summary>
		public void Where<TValue>(Expression<Func<T, TValue>> selector)
		{
			Expression expr = selector;
			string member = Where(expr);
			if (string.IsNullOrWhiteSpace(s_where))
			{
				s_where = $"{member}";
				return;
			}

			s_where = $"{s_where} AND {member}";
		}

		/// <summary>
		/// The column must be a geometry column. The area is rendered through ToSql and wrapped in
		/// ST_Transform to the column's database SRID whenever the SRIDs differ, so both operands
		/// of ST_Intersects use one reference system.
		/// </summary>
		public void Intersects<TValue, TArea>(Expression<Func<T, TValue>> selector, TArea second) where TValue : IGeometry where TArea : IGeometry
		{
			Expression expr = selector;
			string member = Where(expr);
			if (!m_table.TryGetColumn(member, out DbColumn column))
				throw new InvalidDataException("no such geometry column found");

			if (!(column.DataType is GeometryType geometryType))
				throw new InvalidDataException("Column must be a geometry column");

			string sWhere = DataType.GetType(null, null, second).ToSql(_dbCommand, second);
			if (second.SRID != geometryType.SRID_DB)
				sWhere = $"ST_Transform({sWhere}, {geometryType.SRID_DB})";

			string sCondition = $"ST_Intersects({member}, {sWhere})";
			if (string.IsNullOrWhiteSpace(s_where))
			{
				s_where = sCondition;
				return;
			}

			s_where = $"{s_where} AND {sCondition}";
		}

		/// <summary>
		/// The area is transformed in C# to the column's database SRID, and its envelope's numbers
		/// are written straight into the SQL text rather than passed as parameters.
		/// </summary>
		public void MBRIntersects<TValue, TArea>(Expression<Func<T, TValue>> selector, TArea second)
			where TValue : IGeometry where TArea : IGeometry
		{
			Expression expr = selector;
			string member = Where(expr);
			if (!m_table.TryGetColumn(member, out DbColumn column))
				throw new InvalidDataException("no such geometry column found");

			if (!(column.DataType is GeometryType geometryType))
				throw new InvalidDataException("Column must be a geometry column");

			IGeometry geometry2 = second.Transform(geometryType.SRID_DB);
			Envelope envelope = geometry2.Envelope.EnvelopeInternal;

			// Matches rows whose bounding box intersects the area's box: the column's min must be <=
			// the area's max and its max >= the area's min. Invariant culture keeps the decimal
			// point as "." in the SQL text.
			string condition =
				$"(MbrMinX({member}) <= " + $"{Convert.ToString(envelope.MaxX, CultureInfo.InvariantCulture)}" + //maxX
				$" AND MbrMinY({member}) <= " + $"{Convert.ToString(envelope.MaxY, CultureInfo.InvariantCulture)}" + //maxY
				$" AND MbrMaxX({member}) >= " + $"{Convert.ToString(envelope.MinX, CultureInfo.InvariantCulture)}" + //minX
				$" AND MbrMaxY({member}) >= " + $"{Convert.ToString(envelope.MinY, CultureInfo.InvariantCulture)})"; //minY

			if (string.IsNullOrWhiteSpace(s_where))
			{
				s_where = condition;
				return;
			}

			s_where = $"{s_where} AND {condition}";
		}

		/// <summary>
		/// Appends "column = value" to the comma list used as the UPDATE SET clause.
		/// </summary>
		public void Set<TValue>(Expression<Func<T, TValue>> selector, TValue value)
		{
			Expression expr = selector;
			string member = Where(expr);
			string sValue = DataType.GetType(null, null, value).ToSql(_dbCommand, value);
			s_set = CoreTools.AppendCsv(s_set, $"{member} = {sValue}");
		}

		/// <summary>
		/// With keys Id and Version this gives "Id = v1 AND Version = v2", where each value comes
		/// from the key column's ToSql; a null target leaves the condition empty.
		/// </summary>
		private void WherePrimary(T target)
		{
			if (target == null)
				return;
			s_where = string.Join(" AND ", m_table.PrimaryKeys.Select(dbColumn => $"{dbColumn.Name} = {dbColumn.DataType.ToSql(_dbCommand, dbColumn.GetValue(target))}"));
		}

		/// <summary>
		/// For Select, WHERE, ORDER BY and LIMIT are appended in the order SQL requires.
		/// SelectDistinct only has an effect when a select list was set, since SelectAll is used as
		/// it is. For Update, the SET and WHERE fragments are inserted unchanged.
		/// </summary>
		public IDbCommand BuildCommand(IDbConnection dbConnection)
		{
			IDbCommand dbCommand = dbConnection.CreateCommand();
			string cmd;
			switch (e_type)
			{
				case EDbQueryType.Select:

					string distinct = SelectDistinct ? "DISTINCT" : "";
					cmd = string.IsNullOrWhiteSpace(s_select) ? m_table.SelectAll : $"SELECT {distinct} {s_select} FROM {m_table.Name}";
					if (!string.IsNullOrWhiteSpace(s_where))
						cmd += @" WHERE {0}".F(s_where);
					if (!string.IsNullOrWhiteSpace(s_orderBy))
						cmd += @" ORDER BY {0}".F(s_orderBy);
					if (_iLimit.HasValue)
						cmd += @" Limit {0}".F(_iLimit.Value);
					cmd += ";";

					break;
				case EDbQueryType.Update:
					cmd = @"UPDATE {0} SET {1} WHERE {2}".F(m_table.Name, s_set, s_where);
					cmd += ";";
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			dbCommand.CommandText = cmd;
			// The text may refer to parameters held by the shared command, so they must also exist
			// on the new command.
			foreach (object param in _dbCommand.Parameters)
			{
				dbCommand.Parameters.Add(param);
			}
			return dbCommand;
		}

		/// <summary>
		/// Opens a connection from the table's context and disposes it once the statement has run.
		/// </summary>
		public int ExecuteNonQuery()
		{
			using (DbConnection connection = m_table.Context.GetConnection())
			{
				return ExecuteNonQuery(connection);
			}
		}

		public int ExecuteNonQuery(IDbConnection con)
		{
			using (IDbCommand dbCommand = BuildCommand(con))
			{
				switch (e_type)
				{
					case EDbQueryType.Select:
					case EDbQueryType.Update:
						return dbCommand.ExecuteNonQuery();
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		public IList<T> ExecuteQuery()
		{
			using (DbConnection connection = m_table.Context.GetConnection())
			{
				// ToList reads every row before the connection is disposed; the overload it calls
				// is lazy and would otherwise run on a closed connection.
				return ExecuteQuery(connection).ToList();
			}
		}

		/// <summary>
		/// Runs nothing until enumerated, and the connection must stay open for the whole
		/// enumeration. One DeserializeCache is shared by all rows of a run, and SequentialAccess
		/// means columns are read in order.
		/// </summary>
		public IEnumerable<T> ExecuteQuery(IDbConnection con)
		{
			using (IDbCommand dbCommand = BuildCommand(con))
			{
				switch (e_type)
				{
					case EDbQueryType.Select:

						using (IDataReader dataReader = dbCommand.ExecuteReader(CommandBehavior.SequentialAccess))
						{
							DbTable<T>.DeserializeCache deserializeCache = new DbTable<T>.DeserializeCache();
							while (dataReader.Read())
								yield return m_table.Deserialize(dataReader, deserializeCache);
							deserializeCache = null;
						}
						break;
					case EDbQueryType.Update:
						throw new InvalidOperationException("cannot deserialize query type {0}".F(e_type));
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// Adds the selector as a WHERE condition on this builder, so repeated calls keep adding
		/// conditions. Yields one name-to-string map per row and skips columns whose type name is
		/// geom.
		/// </summary>
		public IEnumerable<IDictionary<string, string>> GetMetadata<TValue>(IDbConnection con, Expression<Func<T, TValue>> selector)
		{
			Where(selector);
			using (IDbCommand dbCommand = BuildCommand(con))
			{
				using (IDataReader dataReader = dbCommand.ExecuteReader(CommandBehavior.SequentialAccess))
				{
					while (dataReader.Read())
					{
						IDictionary<string, string> metadata = new Dictionary<string, string>();
						for (int i = 0; i < dataReader.FieldCount; i++)
						{
							if (dataReader.GetDataTypeName(i) != "geom")
							{
								string value = Convert.ToString(dataReader.GetValue(i));
								metadata[dataReader.GetName(i)] = value;
							}
						}
						yield return metadata;
					}
				}
			}
		}

		#endregion
	}
}
