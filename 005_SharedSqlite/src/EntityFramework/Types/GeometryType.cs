/*
 * Maps geometry properties to spatial SQL columns. One constructor reads the GeoColumn attribute
 * on a property and infers the geometry type where needed. The other takes an IGeometry value and
 * keeps only its SRID. Validate looks up the column in geometry_columns and stores the column's
 * SRID in SRID_DB, so it must run before SRID_DB holds a real value. SqlSelect and ToSqlInternal
 * then use SRID and SRID_DB to transform between the two. FromSqlInternal accepts either EWKT text
 * or a blob and stamps SRID onto results that carry none.
 */
using System;
using Shared.Core;
using System.Data;
using Shared.Sqlite.EntityFramework.Annotations;
using System.Reflection;
using GeoAPI.Geometries;
using System.Linq;
using NetTopologySuite.IO;
using System.IO;
using Shared.Geo;
using Shared.Sqlite.EntityFramework.Pragma;

namespace Shared.Sqlite.EntityFramework.Types
{
	public class GeometryType : DataType
	{
		public int SRID
		{
			get;
			private set;
		}
		
		/// <summary>
		/// SRID declared for the column in geometry_columns; the property constructor sets it to -1
		/// and the value constructor leaves it at 0 until Validate fills it.
		/// </summary>
		public int SRID_DB
		{
			get;
			private set;
		}

		public EGeometryType? GeomType
		{
			get;
			private set;
		}

		public Ordinates DimensionModel
		{
			get;
			private set;
		}

		public GeometryType( PropertyInfo propertyInfo)
			: base( DbType.GEOMETRY)
		{
			// SingleOrDefault throws if more than one GeoColumn attribute is found, including
			// inherited ones.
			var col = propertyInfo.GetCustomAttributes( typeof(GeoColumn), true).SingleOrDefault() as GeoColumn;
			if (col == null)
			{
				throw new Exception( $"Missing GeoColumn information for an expected geometry data type!");
			}

			SRID = col.SRID;

			GeomType = col.GeometryType;
			// With no type on the attribute, exact interface matches are tried first; for example
			// IPoint gives POINT, while IGeometry itself or any other assignable type gives
			// GEOMETRY.
			if (!GeomType.HasValue)
			{
				if (propertyInfo.PropertyType == typeof( IPoint))
				{
					GeomType = EGeometryType.POINT;
				}
				else if (propertyInfo.PropertyType == typeof( IPolygon))
				{
					GeomType = EGeometryType.POLYGON;
				}
				else if (propertyInfo.PropertyType == typeof( ILineString))
				{
					GeomType = EGeometryType.LINESTRING;
				}
				else if (propertyInfo.PropertyType == typeof( IMultiLineString))
				{
					GeomType = EGeometryType.MULTILINESTRING;
				}
				else if (propertyInfo.PropertyType == typeof( IMultiPoint))
				{
					GeomType = EGeometryType.MULTIPOINT;
				}
				else if (propertyInfo.PropertyType == typeof( IMultiPolygon))
				{
					GeomType = EGeometryType.MULTIPOLYGON;
				}
				else if (typeof( IGeometry).IsAssignableFrom( propertyInfo.PropertyType))
				{
					GeomType = EGeometryType.GEOMETRY;
				}
				else
				{
					throw new InvalidDataException( $"Unable to map type {propertyInfo.PropertyType.FullName} to a valid geometry type");
				}
			}

			// The dimension model is never inferred, so a GeoColumn without one is rejected here.
			var dim = col.DimensionModel;
			if (!dim.HasValue)
			{
				throw new InvalidDataException( $"A geometry dimension model MUST be specified in the GeoColumn annotation");
			}

			DimensionModel = dim.Value;
			SRID_DB = -1;
		}

		public GeometryType( object value)
			: base( DbType.GEOMETRY)
		{
			var geom = value as IGeometry;
			if (geom == null)
			{
				throw new InvalidDataException( "Expected a valid IGeometry object");
			}

			// A geometry with SRID 0 or below is rejected, since SRID is the only value this
			// constructor keeps.
			if (geom.SRID <= 0)
			{
				throw new InvalidDataException( $"The IGeometry object must have a valid SRID");
			}

			SRID = geom.SRID;
		}

		public override void Validate(TableInfo info, IDbConnection connection)
		{
			int? srid = null;

			// The table name is matched lower-cased in SQL, and the column name is matched
			// case-insensitively in the loop; the first matching row wins.
			var sql = "SELECT srid, f_geometry_column from geometry_columns WHERE lower(f_table_name) = @table";
			using (var cmd = connection.CreateCommand())
			{
				cmd.CommandText = sql;
				var param = cmd.CreateParameter();
				param.ParameterName = "@table";
				param.Value = info.Table.ToLowerInvariant();
				cmd.Parameters.Add( param);
				using (var rdr = cmd.ExecuteReader())
				{
					while (rdr.Read())
					{
						var field = Convert.ToString( rdr.GetValue(1));
						if (info.Name.Equals( field, StringComparison.InvariantCultureIgnoreCase))
						{
							srid = Convert.ToInt32( rdr.GetValue(0));
							break;
						}
					}
				}
			}

			if (!srid.HasValue)
			{
				throw new InvalidDataException( $"Geometry column not found in metadata! Perhaps values were not set properly?");
			}

			SRID_DB = srid.Value;
			// A GeoColumn SRID of zero or below (GeoColumn.DefaultSRID is 0 unless set) means "use
			// whatever the column declares", as CreateTableSql reads it too.
			if (SRID <= 0)
			{
				SRID = SRID_DB;
			}

			// POINT, POLYGON and MULTIPOLYGON return at once when GeomType matches; otherwise
			// control falls to the second switch, where any listed geometry type passes if DbType
			// is GEOMETRY, and only other cases reach base validation.
			switch (info.DbType)
			{
			case "POINT":
				if (this.GeomType == EGeometryType.POINT)
				{
					return;
				}
				break;
			
			case "POLYGON":
				if (this.GeomType == EGeometryType.POLYGON)
				{
					return;
				}
				break;

			case "MULTIPOLYGON":
				if (this.GeomType == EGeometryType.MULTIPOLYGON)
				{
					return;
				}
				break;
			}

			switch (info.DbType)
			{
			case "GEOMETRY":
			case "POINT":
			case "POLYGON":
			case "LINESTRING":
			case "MULTILINESTRING":
			case "MULTIPOINT":
			case "MULTIPOLYGON":
				if (this.DbType == DbType.GEOMETRY)
				{
					return;
				}
				break;
			}

			base.Validate(info, connection);
		}

		public override string SqlSelect(string name)
		{
			var materialized = name;
			// For example, with SRID 10 and SRID_DB 20 the column geom yields
			// "AsEWKT(ST_Transform(geom,10)) as geom"; when SRID_DB is -1 or equal to SRID, no
			// transform is added.
			if (SRID_DB != -1 && SRID_DB != SRID)
			{
				materialized = $"ST_Transform({materialized},{SRID})";
			}

			return $"AsEWKT({materialized}) as {name}";
		}

		protected override string ToSqlInternal(IDbCommand cmd, object value)
		{
			var geom = value as IGeometry;
			if (geom == null)
			{
				return null;
			}

			// Values are passed through Transform with the column's SRID when that SRID is
			// positive, so writes target the stored SRID.
			if (SRID_DB > 0)
			{
				geom = geom.Transform( SRID_DB);
			}

			string dim = null;
			// For XYZ the outer call becomes setGeomTypeFromEWKT('XYZ', GeomFromEWKT(param)); the
			// closing quote is added on the later line.
			if (DimensionModel == Ordinates.XYZ || DimensionModel == Ordinates.XYZM)
			{
				dim = "'" + DimensionModel.ToString();
			}

			// The EWKT text is bound as a command parameter rather than put inline into the SQL.
			var str = $"GeomFromEWKT({AddParameter( cmd, geom.ToEWKT()).ParameterName})";
			if (!string.IsNullOrWhiteSpace( dim))
			{
				str = $"setGeomTypeFromEWKT({dim}', {str})";
			}
			
			return str;
		}

		protected override object FromSqlInternal(IDataReader reader, int ordinal)
		{
			var val = reader.GetValue(ordinal);
			if (val == null)
			{
				return null;
			}

			// Text comes from the AsEWKT form that SqlSelect produces; a parsed geometry without
			// an SRID gets this type's SRID.
			if (val is string)
			{
				var gm = (val as string).FromEWKT();
				if (gm.SRID <= 0)
				{
					gm.SRID = SRID;
				}

				return gm;
			}

			// Raw blobs are read with GaiaGeoReader, which is told which ordinates to keep through
			// DimensionModel.
			if (val is byte[])
			{
				var arr = val as byte[];
				var read = new GaiaGeoReader
				{
					HandleOrdinates = DimensionModel
				};
				var gm = read.Read( arr);

				if (gm.SRID <= 0)
				{
					gm.SRID = SRID;
				}

				return gm;
			}

			// Values that are neither string nor byte array yield null.
			return null;
		}
	}
}
