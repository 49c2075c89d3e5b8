/*
 * Two readers for ASCII point-cloud files configure the shared AsciiInputSource base by overriding
 * its layout properties, giving no header line, a column count and a zero-based column index for
 * each field. The four-column reader gives -1 for its red, green and blue indices.
 */
using System.Runtime.CompilerServices;
using NetTopologySuite.IO;
using Shared.Geo;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace AlvoZo.PANOProcess.Pointcloud.Datasources
{
	/// <summary>
	/// Four-column layout: X, Y and Z in columns 0 to 2 and a grey value in column 3.
	/// </summary>
	public class Txt4InputSource : AsciiInputSource
	{
		protected override bool FirstLineAreColumnnames => false;
		protected override int ExpectedColumns        => 4;
		protected override int IdxX   => 0;
		protected override int IdxY   => 1;
		protected override int IdxZ   => 2;
		protected override int IdxRed => -1;
		protected override int IdxGreen => -1;
		protected override int IdxBlue  => -1;
		protected override int IdxGrey  => 3;
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool CheckLength(string[] split)
		{
			// Lines with fewer than four fields are rejected, but extra fields are accepted, so a
			// five-value line passes.
			if (split.Length < ExpectedColumns) return false;
			return true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Txt4InputSource(string strInputFile, int iRoute, PointInputSourceDescriptor parent) : base(strInputFile, iRoute, parent)
		{
		}
	}

	/// <summary>
	/// Eight-column layout: X, Y, Z, grey in column 3, a time value in column 4, then red, green
	/// and blue in columns 5 to 7.
	/// </summary>
	public class TrabbiInputSource : AsciiInputSource
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TrabbiInputSource(string strInputFile, int iRoute, PointInputSourceDescriptor parent) : base(strInputFile, iRoute, parent)
		{
		}
		protected override bool FirstLineAreColumnnames => false;
		protected override int ExpectedColumns        => 8;
		protected override int IdxX => 0;
		protected override int IdxY => 1;
		protected override int IdxZ => 2;
		protected override int IdxRed => 5;
		protected override int IdxGreen => 6;
		protected override int IdxBlue  => 7;
		protected override int IdxGrey  => 3;
		protected override float ColorSpreadFactor   => 0.0038910506f;
		protected override int IdxDateTime          => 4;
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override double ToGPSTime(string value)
		{
			// The invariant culture makes the period the decimal separator whatever the machine's
			// locale, and malformed text throws a FormatException.
			double dt = double.Parse(value, CultureInfo.InvariantCulture);
			// A fixed 1e9 is added to the parsed value, so "12.5" becomes 1000000012.5.
			dt = dt + 1e+09;
			return dt;
		}
	}
}
