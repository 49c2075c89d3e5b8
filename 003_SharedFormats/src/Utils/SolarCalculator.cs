/*
 * Computes the sun's direction for a date and for a latitude and longitude given in degrees.
 * GetSolarAngles counts days from a 1980 reference and derives the sun's right ascension and
 * declination. It forms an hour angle from a sidereal angle plus longitude. It returns dPhi as an
 * elevation plus a correction term, and dTheta as a horizontal angle, both in radians.
 */
using System;
using System.Runtime.CompilerServices;

namespace Shared.Formats.Utils
{
	public static class SolarCalculator
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static double DgrToRad(double dDgr)
		{
			return dDgr * Math.PI / 180.0;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static double RadToDgr(double dRad)
		{
			return dRad * 180.0 / Math.PI;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void GetSolarAngles(DateTime dtNow, double lat, double lon, out double dTheta, out double dPhi)
		{
			double PI = Math.PI;
			double T2 = 2.0 * PI;
			int daylight_savings = 0;
			if (dtNow.IsDaylightSavingTime())
			{
				daylight_savings = 2;
			}
			else
			{
				daylight_savings = 1;
			}
			double lastEobservationDate = (double)dtNow.Year;
			double a = lastEobservationDate - 1980.0;
			double a_div_4 = Math.Truncate(a / 4.0);
			// Clock time in hours minus 1, or minus 2 when the local time zone reports daylight
			// saving for dtNow. For example, 14:30 in summer gives 12.5.
			double dHourDouble = ((double)dtNow.Hour) + (1 * ((dtNow.Minute) + (((float)dtNow.Second) / 60f))) / 60f - ((double)daylight_savings);
			double days_since = a * 365.0 + a_div_4 + (double)(dtNow.DayOfYear - 1) + dHourDouble / 24.0;
			// When a is a multiple of 4, one day is removed. For example, 1 January 2000 at hour 0
			// gives 20·365 + 5 + 0 - 1 = 7304.
			if (a == (a_div_4 * 4.0))
			{
				days_since = days_since - 1.0;
			}
			if (a < 0)
			{
				if (a != (a_div_4 * 4.0))
				{
					days_since = days_since - 1.0;
				}
			}
			double ldash = DgrToRad(360.0 * days_since / 365.25);
			double gdash = -0.031271 - 0.00000045396 * days_since + ldash;
			double l = 4.900968 + 0.000000367474 * days_since + (0.033434 - 0.0000000023 * days_since) * Math.Sin(gdash) + 0.000349 * Math.Sin(2.0 * gdash) + ldash;
			double epsilon = 0.40914 - 0.0000000062149 * days_since;
			double alpha = System.Math.Atan2(System.Math.Sin(l) * System.Math.Cos(epsilon), System.Math.Cos(l));
			if (alpha < 0.0)
			{
				alpha += T2;
			}
			double delta = System.Math.Asin(System.Math.Sin(l) * System.Math.Sin(epsilon));
			double theta0 = 1.759335 + T2 * (days_since / 365.25 - a) + 0.0000003694 * days_since;
			if (theta0 > T2)
			{
				theta0 -= T2;
			}
			double theta = theta0 + DgrToRad(dHourDouble * 15.0 + lon);
			if (theta > T2)
			{
				theta -= T2;
			}
			double t = alpha - theta;
			double phi = DgrToRad(lat);
			double sin_psi = System.Math.Sin(phi) * System.Math.Sin(delta) + System.Math.Cos(phi) * System.Math.Cos(delta) * System.Math.Cos(t);
			// Rounding can push the value slightly past ±1, where Asin would return NaN; cos_a is
			// clamped below for the same reason.
			if (sin_psi > 1)
			{
				sin_psi = 1;
			}
			if (sin_psi < -1)
			{
				sin_psi = -1;
			}
			double r = RadToDgr(System.Math.Asin(sin_psi));
			double dY = 3.51561 * (0.1594 + 0.0196 * r + 0.00002 * r * r) / (1.0 + 0.505 * r + 0.0845 * r * r);
			double psi = r + dY;
			double cos_a = System.Math.Cos(delta) * System.Math.Sin(t) / System.Math.Cos(DgrToRad(r));
			if (cos_a > 1)
			{
				cos_a = 1;
			}
			if (cos_a < -1)
			{
				cos_a = -1;
			}
			a = RadToDgr(System.Math.Asin(cos_a));
			// Asin yields only -90 to 90 degrees. This test mirrors the angle into the other half
			// when the sine of the elevation is at most sin(delta)/sin(phi).
			if (System.Math.Sin(DgrToRad(psi)) <= System.Math.Sin(delta) / System.Math.Sin(phi))
			{
				if (a < 0)
				{
					a += 360.0;
				}
				a = 180.0 - a;
			}
			// Both outputs are rounded to float precision by Convert.ToSingle before being stored
			// in the double parameters.
			dTheta = Convert.ToSingle(DgrToRad(180.0 - a));
			dPhi = Convert.ToSingle(DgrToRad(psi));
		}
	}
}
