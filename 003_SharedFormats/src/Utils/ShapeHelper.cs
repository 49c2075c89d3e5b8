/*
 * Builds a dBase header for writing the attributes of NetTopologySuite features to a shapefile.
 * Column names are gathered from all features in first-seen order and may be trimmed. Every
 * feature is then scanned to choose each column's .NET type, width and decimal count, and these
 * map to dBase field codes N, C, L and D. The scan changes the features: missing columns are added
 * as null, and NaN or infinite numbers, out-of-range dates and Guid values are set to null. The
 * header's record count is the number of features.
 */
using System.Runtime.CompilerServices;
using NetTopologySuite.IO;
using NetTopologySuite.Features;
using System.Collections.Generic;
using System;

namespace Shared.Formats.Utils
{
	public static class ShapeHelper
	{
		public const int MaxShapeHeaderNameLength = 10;
		/// <summary>
		/// Returns during the first loop pass, so the header is built from all features; an empty
		/// list returns null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DbaseFileHeader GetOptimizedHeader(IList<IFeature> features)
		{
			foreach (IFeature iFeature in features)
			{
				return ShapeHelper.GetOptimizedHeader(iFeature, features, false);
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DbaseFileHeader GetOptimizedHeader(IFeature DBFExampleForSchema, IList<IFeature> features, bool bTrimLongColumNames= false)
		{
			
			Dictionary<string, string> visitedColumnNames = new Dictionary<string, string>();
			List<string> newColumNames = new List<string>();
			foreach ( IFeature f in features)
			{
				string [] names = f.Attributes.GetNames();
				foreach(string s in names)
				{
					string name = s;
					// Names longer than 11 characters are cut to 11, so ElevationMeters becomes
					// ElevationMe. The value moves to the short name only when that name is
					// absent; otherwise the original attribute stays. Names that share their first
					// 11 characters merge into one column.
					if (bTrimLongColumNames && name.Length > ShapeHelper.MaxShapeHeaderNameLength + 1)
					{
						name = name.Substring(0, ShapeHelper.MaxShapeHeaderNameLength + 1);
						if (!f.Attributes.Exists(name))
						{
							f.Attributes.Add(name, f.Attributes[s]);
							f.Attributes.DeleteAttribute(s);
						}
					}
					// The dictionary keeps each name once, while newColumNames keeps the names in
					// first-seen order.
					if (visitedColumnNames.ContainsKey(name))
					{
						continue;
					}
					visitedColumnNames.Add(name, name);
					newColumNames.Add(name);
				}
			}
			
			string[] allshapeColumnsNames = newColumNames.ToArray();

			return ShapeHelper.GetOptimizedHeader(allshapeColumnsNames, features);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DbaseFileHeader GetOptimizedHeader(string[] names, IList<IFeature> features)
		{
			Type[] types = new Type[names.Length];
			int[] lengths;
			int[] decimalCounts;
			int recordCount = ShapeHelper.GetOptimalFieldSizesForDBF(names, types, features, out lengths, out decimalCounts);
			DbaseFileHeader dbaseFileHeader = new DbaseFileHeader(System.Text.Encoding.GetEncoding(1252));
			dbaseFileHeader.NumRecords = recordCount;
			int columnIndex = 0;
			while (columnIndex < names.Length)
			{
				string columnName = names[columnIndex];
				Type type = types[columnIndex];
				// Float and integer columns both use dBase type N and differ only in the decimal
				// count computed for them.
				if (type == typeof(double) || type == typeof(float))
				{
					dbaseFileHeader.AddColumn(columnName, 'N', lengths[columnIndex], decimalCounts[columnIndex]);
				}
				else if (type == typeof(byte) || type == typeof(short) || type == typeof(int) || type == typeof(uint) || type == typeof(long) || type == typeof(ulong))
				{
					dbaseFileHeader.AddColumn(columnName, 'N', lengths[columnIndex], decimalCounts[columnIndex]);
				}
				else if (type == typeof(string))
				{
					dbaseFileHeader.AddColumn(columnName, 'C', lengths[columnIndex], decimalCounts[columnIndex]);
				}
				else if (type == typeof(bool))
				{
					dbaseFileHeader.AddColumn(columnName, 'L', lengths[columnIndex], decimalCounts[columnIndex]);
				}
				else if (type == typeof(DateTime))
				{
					dbaseFileHeader.AddColumn(columnName, 'D', lengths[columnIndex], decimalCounts[columnIndex]);
				}
				else
				{
					throw new ArgumentException("Can not convert type '" + type.Name + "'");
				}
				columnIndex++;
			}
			return dbaseFileHeader;
		}

		/// <summary>
		/// Scans the features once to fix each column's type, then derives the widths. Dates get 8
		/// and booleans 1. Text gets the longest value text, with a minimum of 1. Integers get the
		/// longer of the max and min digit strings, and floats get a fixed width of 15. Returns the
		/// number of features scanned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int GetOptimalFieldSizesForDBF(string[] names, Type[] types, IList<IFeature> listFeatures, out int[] fieldWidth, out int[] fieldDecimal)
		{
			fieldWidth = new int[names.Length];
			fieldDecimal = new int[names.Length];
			// Per column: maxStringLength holds the longest value text, floatMax and floatMin the float
			// max and min, integerMax and integerMin the integer max and min. All start at 0, so the
			// range always includes 0.
			int[] maxStringLength = new int[names.Length];
			double[] floatMax = new double[names.Length];
			double[] floatMin = new double[names.Length];
			long[] integerMax = new long[names.Length];
			long[] integerMin = new long[names.Length];
			int recordCount = 0;
			foreach( IFeature feature in listFeatures)
			{
				IAttributesTable dbase = feature.Attributes;

				for (int i = 0; i < names.Length; i++)
				{
					// A missing column is added as null, so every feature carries every header
					// column.
					if (!dbase.Exists(names[i]))
					{
						dbase.Add(names[i], null);
					}
					else
					{
						object value = dbase[names[i]] ;
						if (value != null)
						{
							Type type = value.GetType();
							// The column type comes from the first non-null value; a later double or
							// float widens a number column to it, and a later string makes the column
							// text, whose width counts the text of every value.
							if (types[i] == null || type == typeof(string) || (type == typeof(double) || type == typeof(float)) && types[i] != typeof(string) && types[i] != typeof(bool) && types[i] != typeof(DateTime))
							{
								types[i] = type;
							}
							// This is counted before any type check, so a NaN or nulled value
							// still widens the text width.
							maxStringLength[i] = Math.Max(maxStringLength[i], value.ToString().Length);
							if (type == typeof(double) || type == typeof(float))
							{
								double number = 0.0;
								if (type == typeof(double))
								{
									double doubleValue = Convert.ToDouble(value);
									if (double.IsNaN(doubleValue) || double.IsInfinity(doubleValue))
									{
										dbase[names[i]] = null;
										// continue skips only the rest of this column. The type
										// may already be double, and the min and max stay
										// unchanged.
										continue;
									}
									number = doubleValue;
								}
								else
								{
									float floatValue = Convert.ToSingle(value);
									if (float.IsNaN(floatValue) || float.IsInfinity(floatValue))
									{
										dbase[names[i]] = null;
										continue;
									}
									number = floatValue;
								}
								floatMax[i] = Math.Max(floatMax[i], number);
								floatMin[i] = Math.Min(floatMin[i], number);
							}
							else if (type == typeof(byte) || type == typeof(short) || type == typeof(int) || type == typeof(uint) || type == typeof(long) || type == typeof(ulong))
							{
								// Convert.ToInt64 throws OverflowException for ulong values outside
								// the Int64 range.
								integerMax[i] = Math.Max(integerMax[i], Convert.ToInt64(value));
								integerMin[i] = Math.Min(integerMin[i], Convert.ToInt64(value));
							}
							else if (type == typeof(string))
							{
								int length = ((string)value).Length;
								if (maxStringLength[i] < length)
								{
									maxStringLength[i] = length;
								}
							}
							else if (type != typeof(bool))
							{
								if (type == typeof(DateTime))
								{
									DateTime dateTime = (DateTime)value;
									// A Ticks value of 0 and years outside 1000 to 3000 become
									// null, while the column type stays DateTime.
									if (dateTime.Ticks == 0L)
									{

										dbase[names[i]] = null;
									}
									else
									{
										if (dateTime.Year < 1000 || dateTime.Year > 3000)
										{
											dbase[names[i]] = null;
										}
									}
								}
								else
								{
									// A Guid value is dropped and the column type is cleared, so a
									// later value can set the type again; if none does, the type
									// falls back to string.
									if (type == typeof(Guid))
									{
										types[i] = null;
										dbase[names[i]] = null;
									}
									else
										throw new ArgumentException("Can not convert type '" + type.Name + "'");
								}
							}
						}
					}
				}
				recordCount++;
			}
			for (int i = 0; i < names.Length; i++)
			{
				// Columns with no usable value default to string and get width 1 from the later
				// Math.Max.
				types[i] = (types[i] ?? typeof(string));
			}
			for (int i = 0; i < names.Length; i++)
			{
				Type columnType = types[i];
				if (columnType == typeof(DateTime))
				{
					fieldWidth[i] = 8;
					fieldDecimal[i] = 0;
				}
				else if (columnType == typeof(double) || columnType == typeof(float))
				{
					// Integer extremes are included because a column can hold ints before it
					// widens to double. For example, max 123.4 ceils to 124 (3 digits) and min
					// -12.5 floors to -13 (3 characters), so 15 - 3 - 1 = 11 decimals.
					int maxDigits = ((long)Math.Ceiling(Math.Max(floatMax[i], integerMax[i]))).ToString().Length;
					int minDigits = ((long)Math.Floor(Math.Min(floatMin[i], integerMin[i]))).ToString().Length;
					fieldWidth[i] = 15;
					fieldDecimal[i] = 15 - Math.Max(maxDigits, minDigits) - 1;
				}
				else if (columnType == typeof(byte) || columnType == typeof(short) || columnType == typeof(int) || columnType == typeof(uint) || columnType == typeof(long) || columnType == typeof(ulong))
				{
					// Both extremes start at 0, so the width is at least 1. For example, max 4500
					// and min -7 give width 4.
					int maxDigits = integerMax[i].ToString().Length;
					int minDigits = integerMin[i].ToString().Length;
					fieldWidth[i] = Math.Max(maxDigits, minDigits);
					fieldDecimal[i] = 0;
				}
				else if (columnType == typeof(bool))
				{
					fieldWidth[i] = 1;
					fieldDecimal[i] = 0;
				}
				else
				{
					if (!(columnType == typeof(string)))
					{
						throw new ArgumentException("Can not convert type '" + columnType.Name + "'");
					}
					fieldWidth[i] = Math.Max(1, maxStringLength[i]);
					fieldDecimal[i] = 0;
				}
			}
			return recordCount;
		}
		
	}
}
