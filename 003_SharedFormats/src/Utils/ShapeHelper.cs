using System.Runtime.CompilerServices;
using NetTopologySuite.IO;
using NetTopologySuite.Features;
using System.Collections.Generic;
using System;

namespace Shared.Formats.Utils
{
	public static class ShapeHelper
	{
		/// <summary>
		/// dBase column names are limited to this many characters.
		/// </summary>
		public const int MaxShapeHeaderNameLength = 10;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DbaseFileHeader GetOptimizedHeader(IList<IFeature> features)
		{
			// Uses the first feature only as the schema example; an empty list yields null instead
			// of a header.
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
					// Trimming keeps MaxShapeHeaderNameLength + 1 characters, so trimmed names are
					// 11 long, not 10.
					if (bTrimLongColumNames && name.Length > ShapeHelper.MaxShapeHeaderNameLength + 1)
					{
						name = name.Substring(0, ShapeHelper.MaxShapeHeaderNameLength + 1);
						if (!f.Attributes.Exists(name))
						{
							f.Attributes.Add(name, f.Attributes[s]);
							f.Attributes.DeleteAttribute(s);
						}
					}
					// After trimming, two long names with the same prefix collapse into one
					// column; the first spelling seen wins.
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
			// This call also mutates the features: it adds missing attributes as null and nulls
			// out values that cannot be stored.
			int num = ShapeHelper.GetOptimalFieldSizesForDBF(names, types, features, out lengths, out decimalCounts);
			// Code page 1252 is used for the text in the table.
			DbaseFileHeader dbaseFileHeader = new DbaseFileHeader(System.Text.Encoding.GetEncoding(1252));
			dbaseFileHeader.NumRecords = num;
			int num2 = 0;
			while (num2 < names.Length)
			{
				string text = names[num2];
				Type type = types[num2];
				if (type == typeof(double) || type == typeof(float))
				{
					dbaseFileHeader.AddColumn(text, 'N', lengths[num2], decimalCounts[num2]);
				}
				else if (type == typeof(byte) || type == typeof(short) || type == typeof(int) || type == typeof(uint) || type == typeof(long) || type == typeof(ulong))
				{
					dbaseFileHeader.AddColumn(text, 'N', lengths[num2], decimalCounts[num2]);
				}
				else if (type == typeof(string))
				{
					// Width for strings is the longest value seen, at least 1.
					dbaseFileHeader.AddColumn(text, 'C', (int)lengths[num2], decimalCounts[num2]);
				}
				else if (type == typeof(bool))
				{
					dbaseFileHeader.AddColumn(text, 'L', (int)lengths[num2], decimalCounts[num2]);
				}
				else if (type == typeof(DateTime))
				{
					dbaseFileHeader.AddColumn(text, 'D', (int)lengths[num2], decimalCounts[num2]);
				}
				else
				{
					throw new ArgumentException("Can not convert type '" + type.Name + "'");
				}
				num2++;
			}
			return dbaseFileHeader;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int GetOptimalFieldSizesForDBF(string[] names, Type[] types, IList<IFeature> listFeatures, out int[] fieldWidth, out int[] fieldDecimal)
		{
			fieldWidth = new int[names.Length];
			fieldDecimal = new int[names.Length];
			// Per column: array holds the longest string, array2 and array3 the float max and min,
			// array4 and array5 the integer max and min. All start at 0, so the range always
			// includes 0.
			int[] array = new int[names.Length];
			double[] array2 = new double[names.Length];
			double[] array3 = new double[names.Length];
			int[] array4 = new int[names.Length];
			int[] array5 = new int[names.Length];
			int num = 0;
			foreach( IFeature feature in listFeatures)
			{
				IAttributesTable dbase = feature.Attributes;

				for (int i = 0; i < names.Length; i++)
				{
					if (!dbase.Exists(names[i]))
					{
						// Every feature ends up with every column, so all records share one
						// schema.
						dbase.Add(names[i], null);
					}
					else
					{
						object obj = dbase[names[i]] ;
						if (obj != null)
						{
							Type type = obj.GetType();
							// The column type comes from the first non-null value; later values of
							// another type are measured by their own type only.
							if (types[i] == null)
							{
								types[i] = type;
							}
							if (type == typeof(double) || type == typeof(float))
							{
								double num2 = 0.0;
								if (type == typeof(double))
								{
									double num3 = Convert.ToDouble(obj);
									if (double.IsNaN(num3) || double.IsInfinity(num3))
									{
										// NaN and infinity cannot be written as numbers, so the
										// value becomes null and is not counted in the range.
										dbase[names[i]] = null;
										continue;
									}
									num2 = num3;
								}
								else
								{
									float num4 = Convert.ToSingle(obj);
									if (float.IsNaN(num4) || float.IsInfinity(num4))
									{
										dbase[names[i]] = null;
										continue;
									}
									num2 = num4;
								}
								array2[i] = Math.Max(array2[i], num2);
								array3[i] = Math.Min(array3[i], num2);
							}
							else if (type == typeof(byte) || type == typeof(short) || type == typeof(int) || type == typeof(uint) || type == typeof(long) || type == typeof(ulong))
							{
								// Convert.ToInt32 throws OverflowException for long, uint or ulong
								// values outside the Int32 range.
								array4[i] = Math.Max(array4[i], Convert.ToInt32(obj));
								array5[i] = Math.Min(array5[i], Convert.ToInt32(obj));
							}
							else if (type == typeof(string))
							{
								int length = ((string)obj).Length;
								if (array[i] < length)
								{
									array[i] = length;
								}
							}
							else if (type != typeof(bool))
							{
								if (type == typeof(DateTime))
								{
									DateTime dateTime = (DateTime)obj;
									// A zero-tick DateTime (DateTime.MinValue) is treated as no
									// date and written as null.
									if (dateTime.Ticks == 0L)
									{

										dbase[names[i]] = null;
									}
									else
									{
										// Years outside 1000..3000 are nulled, which keeps the
										// 8-character date field inside the range the code
										// accepts.
										if (dateTime.Year < 1000 || dateTime.Year > 3000)
										{
											dbase[names[i]] = null;
										}
									}
								}
								else
								{
									if (type == typeof(Guid))
									{
										// Guid columns are dropped to null and their type is
										// reset, so later values can set it or it falls back to
										// string.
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
				num++;
			}
			for (int i = 0; i < names.Length; i++)
			{
				// Columns that never had a non-null value become strings.
				types[i] = (types[i] ?? typeof(string));
			}
			for (int i = 0; i < names.Length; i++)
			{
				Type left = types[i];
				if (left == typeof(DateTime))
				{
					fieldWidth[i] = 8;
					fieldDecimal[i] = 0;
				}
				else if (left == typeof(double) || left == typeof(float))
				{
					int length2 = ((int)Math.Ceiling(array2[i])).ToString().Length;
					int length3 = ((int)Math.Floor(array3[i])).ToString().Length;
					fieldWidth[i] = 15;
					// Fixed width 15 with one place for the point; the integer digits of the
					// larger bound take the rest. Example: range -123.4..56.7 gives "-124" (4) and
					// "57" (2), so 15-4-1 = 10 decimals.
					fieldDecimal[i] = 15 - Math.Max(length2, length3) - 1;
				}
				else if (left == typeof(byte) || left == typeof(short) || left == typeof(int) || left == typeof(uint) || left == typeof(long) || left == typeof(ulong))
				{
					int length4 = array4[i].ToString().Length;
					int length5 = array5[i].ToString().Length;
					// The minus sign is part of the string length, so -500 needs 4 characters.
					fieldWidth[i] = Math.Max(length4, length5);
					fieldDecimal[i] = 0;
				}
				else if (left == typeof(bool))
				{
					fieldWidth[i] = 1;
					fieldDecimal[i] = 0;
				}
				else
				{
					if (!(left == typeof(string)))
					{
						throw new ArgumentException("Can not convert type '" + left.Name + "'");
					}
					int num5 = array[i];
					fieldWidth[i] = Math.Max(1, num5);
					fieldDecimal[i] = 0;
				}
			}
			return num;
		}
		
	}
}
