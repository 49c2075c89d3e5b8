/*
 * Turns raw road-surface damage measurements into condition values on a 1-to-5 scale and combines
 * them into index values, a class number from 1 to 8, a two-letter cross class and display colors,
 * with separate paths for asphalt (ZWRIS, ZWOBS, ZWFLI) and concrete (ZWLQR, ZWEKS, ZWBTE) inputs.
 * Each single-value method maps its input through a three-part piecewise-linear curve that reaches
 * 1.5 and 3.5 at two thresholds and is capped at 5. calculateTWRIO_ merges three such values by a
 * weighted logarithmic sum, calculateTWSUB_ blends that with the larger of ZWAUN and ZWSPT, and
 * calculateGW takes the larger of that blend and those single values. The static constructor hands
 * calculateGW, TryRepair and the four weight arrays to XML.Tools.Condition so that class can reach
 * them.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace AlvoZo.UI.Tools.RoadCondition
{
    [ComVisible(false)]
    public static class AP9Parameter
    {
        /// <summary>
        /// Runs once, before the first use of any static member of this class, so the assignments
        /// to XML.Tools.Condition happen only after something touches this class. Static field
        /// initializers, including the weight arrays below, run before this body, so the arrays
        /// handed over are never null.
        /// </summary>
        static AP9Parameter()
        {
            XML.Tools.Condition.AP9ParameterCalculateGW = new XML.Tools.Condition.delCalculateGW(calculateGW);
            XML.Tools.Condition.AP9ParameterTryRepair = TryRepair;

            XML.Tools.Condition.TWRIO_Asphalt_Weights = TWRIO_Asphalt_Weights;
            XML.Tools.Condition.TWRIO_Beton_Weights = TWRIO_Beton_Weights;
            XML.Tools.Condition.TWSUB_Asphalt_Weights = TWSUB_Asphalt_Weights;
            XML.Tools.Condition.TWSUB_Beton_Weights = TWSUB_Beton_Weights;
        }

        /// <summary>
        /// Number of decimal places for every Math.Round in this class; because it is a public
        /// mutable field, changing it alters all later results, including the intermediate rounding
        /// inside calculateGW and the two-part ZW methods.
        /// </summary>
        public static int Digits = 4;
        /// <summary>
        /// Fills in values still marked -1 from their raw inputs, but only where those raw inputs
        /// are above -1, so a missing raw value leaves the -1 in place. Null is accepted, and every
        /// path returns true.
        /// </summary>
        public static bool TryRepair(XML.Tools.Condition c)
        {
            if (c == null)
                return true;

            // Concrete conditions derive ZWSPT plus three two-part values; each call passes the
            // length or area value first and the percentage second.
            if (c.IsBeton)
            {
                if (c.ZWSPT == -1 && c.ZWSPT_percent > -1) c.ZWSPT = calculateZWSPT(c.ZWSPT_percent);
                if (c.ZWLQR == -1 && c.ZWLQR_percent > -1 && c.ZWLQR_meter > -1) c.ZWLQR = calculateZWLQR(c.ZWLQR_meter, c.ZWLQR_percent);
                if (c.ZWEKS == -1 && c.ZWEKS_percent > -1 && c.ZWEKS_meter > -1) c.ZWEKS = calculateZWEKS(c.ZWEKS_meter, c.ZWEKS_percent);
                if (c.ZWBTE == -1 && c.ZWBTE_percent > -1 && c.ZWBTE_qmeter > -1) c.ZWBTE = calculateZWBTE(c.ZWBTE_qmeter, c.ZWBTE_percent);

            }
            else
            {

                if (c.ZWSPT == -1 && c.ZWSPT_percent > -1) c.ZWSPT = calculateZWSPT(c.ZWSPT_percent);
                if (c.ZWRIS == -1 && c.ZWRIS_percent > -1) c.ZWRIS = calculateZWRIS(c.ZWRIS_percent);
                // ZWOBS is a wrapper type, so the missing marker is checked on its d field; the
                // rebuilt value never includes the +0.5 that ausBrueche adds.
                if (c.ZWOBS.d == -1 && c.ZWOBS_percent > -1) c.ZWOBS = calculateZWOBS(c.ZWOBS_percent);
                if (c.ZWFLI == -1 && c.ZWFLI_percent > -1) c.ZWFLI = calculateZWFLI(c.ZWFLI_percent);
            }

            return true;
        }

        /// <summary>
        /// Weights for calculateTWRIO_, in the order first argument, ZWOBA argument, second
        /// argument. Each set sums to 1, so three equal inputs v give a sum of v squared and a
        /// result of 1 + 2.5 ln v. readonly fixes only the array reference, not its elements.
        /// </summary>
        public static readonly double[] TWRIO_Asphalt_Weights = new double[] { 0.50d, 0.25d, 0.25d };
        public static readonly double[] TWRIO_Beton_Weights = new double[] { 0.45d, 0.30d, 0.25d };

        /// <summary>
        /// Weights for calculateTWSUB_: w[0] multiplies the larger of ZWAUN and ZWSPT, and w[1]
        /// multiplies TWRIO; each pair sums to 1.
        /// </summary>
        public static readonly double[] TWSUB_Asphalt_Weights = new double[] { 0.25d, 0.75d };
        public static readonly double[] TWSUB_Beton_Weights = new double[] { 0.35d, 0.65d };

        #region Calculate

        /// <summary>
        /// Maps MSPT onto the 1-to-5 scale: 1 at 0, 1.5 at 4, 3.5 at 20, then one point per 10
        /// units up to the cap of 5 at 35. For example, 12 gives 1.5 + 2*8/16 = 2.5. NaN fails
        /// every comparison and yields 0.
        /// </summary>
        public static double calculateZWSPT(double in_MSPT, bool bRoundDigits = true)
        {
            double result;

            // The first two branches both include 4 and both give 1.5 there. The third branch is
            // reached only above 20, since 20 and below are taken earlier.
            if (in_MSPT <= 4)
            {
                result = 1 + in_MSPT / 8;
            }
            else if (4 <= in_MSPT && in_MSPT <= 20)
            {
                result = 1.5 + 2 * (in_MSPT - 4) / (20 - 4);
            }
            else if (in_MSPT > 15)
            {
                result = Math.Min(5, 3.5 + (in_MSPT - 20) / (30 - 20));
            }
            else
            {
                result = 0;
            }

            return bRoundDigits ? Math.Round(result, Digits) : result;
        }

        /// <summary>
        /// Same curve shape with thresholds 1 and 15: 1.5 at 1, 3.5 at 15, and the cap of 5 at 30.
        /// For example, 8 gives 1.5 + 2*7/14 = 2.5; NaN gives 0.
        /// </summary>
        public static double calculateZWRIS(double in_RIS, bool bRoundDigits = true)
        {
            double result;
            if (in_RIS <= 1)
            {
                result = 1 + in_RIS / 2;
            }
            else if (1 < in_RIS && in_RIS <= 15)
            {
                result = 1.5 + 2 * (in_RIS - 1) / (15 - 1);
            }
            else if (in_RIS > 15)
            {
                result = Math.Min(5, 3.5 + (in_RIS - 15) / (25 - 15));
            }
            else
            {
                result = 0;
            }

            return bRoundDigits ? Math.Round(result, Digits) : result;
        }

        /// <summary>
        /// Thresholds are 1 and 25, and the last part rises over 15 units, so 40 gives 4.5 and the
        /// cap of 5 is reached at 47.5; 13 gives 2.5.
        /// </summary>
        public static double calculateZWFLI(double in_FLI, bool bRoundDigits = true)
        {
            double result;
            if (in_FLI <= 1)
            {
                result = 1 + in_FLI / 2;
            }
            else if (1 < in_FLI && in_FLI <= 25)
            {
                result = 1.5 + 2 * (in_FLI - 1) / (25 - 1);
            }
            else if (in_FLI > 25)
            {
                result = Math.Min(5, 3.5 + (in_FLI - 25) / (40 - 25));
            }
            else
            {
                result = 0;
            }

            return bRoundDigits ? Math.Round(result, Digits) : result;
        }

        /// <summary>
        /// Wraps the curve without the ausBrueche surcharge, which is the form TryRepair stores.
        /// </summary>
        public static XML.Tools.ZWOBS calculateZWOBS(double in_OBS, bool bRoundDigits = true)
        { return new XML.Tools.ZWOBS(calculateZWOBSA(in_OBS, false, bRoundDigits)); }
        /// <summary>
        /// Same curve as calculateZWFLI. ausBrueche adds 0.5 afterwards, capped at 5 and applied
        /// before rounding, so 13 gives 3.0 instead of 2.5.
        /// </summary>
        static double calculateZWOBSA(double in_OBS, bool ausBrueche, bool bRoundDigits = true)
        {
            double result;
            if (in_OBS <= 1)
            {
                result = 1 + in_OBS / 2;
            }
            else if (1 < in_OBS && in_OBS <= 25)
            {
                result = 1.5 + 2 * (in_OBS - 1) / (25 - 1);
            }
            else if (in_OBS > 25)
            {
                result = Math.Min(5, 3.5 + (in_OBS - 25) / (40 - 25));
            }
            else
            {
                result = 0;
            }

            if (ausBrueche) result = Math.Min(5, result + 0.5);


            return bRoundDigits ? Math.Round(result, Digits) : result;
        }
        #endregion

        #region Calculate

        /// <summary>
        /// Takes the larger of the two values, floored at 0, so two negative inputs give 0.
        /// </summary>
        public static double calculateTWGEB(double in_AUN, double in_SPT, bool bRoundDigits = true)
        {
            double max_AUN_SPT = Math.Max(in_AUN, in_SPT);
            double result = Math.Max(max_AUN_SPT, 0);

            return bRoundDigits ? Math.Round(result, Digits) : result;
        }

        /// <summary>
        /// Works from raw measurements with the asphalt weights fixed. RIS and FLI stay unrounded,
        /// while the OBS value is always rounded to Digits whatever bRoundDigits says.
        /// </summary>
        public static double calculateTWRIO(double in_RIS, double in_FLI, double in_OBS, bool ausBrueche, bool bRoundDigits = true)
        {
            double zwRIS = calculateZWRIS(in_RIS, false);
            double zwFLI = calculateZWFLI(in_FLI, false);
            var zwOBS = new XML.Tools.ZWOBA(calculateZWOBSA(in_OBS, ausBrueche, true));

            return calculateTWRIO_(zwRIS, zwFLI, zwOBS, TWRIO_Asphalt_Weights, bRoundDigits);
        }


        /// <summary>
        /// Computes the weighted sum of squares of the three values, then 1 + 1.25 ln(sum), capped
        /// at 5. With all three at 2 the sum is 4, ln 4 ≈ 1.3863 and the result ≈ 2.7329; all at 1
        /// gives exactly 1. The first argument gets w[0], the ZWOBA gets w[1] and the second
        /// argument gets w[2]; w needs at least three entries.
        /// </summary>
        public static double calculateTWRIO_(double ZWRIS_LQR, double ZWFLI_BTE, XML.Tools.ZWOBA ZWOBS_EKS, double[] w, bool bRoundDigits = true)
        {
            double w1 = w[0];
            double w2 = w[1];
            double w3 = w[2];

            double sum = (w1 * Math.Pow(ZWRIS_LQR, 2)) + (w2 * Math.Pow(ZWOBS_EKS.d, 2)) + (w3 * Math.Pow(ZWFLI_BTE, 2));

            double ln_val = Math.Log(sum);
            // A zero sum gives negative infinity, and turning it into NaN makes the result NaN,
            // because Math.Min and Math.Round pass NaN through. A negative sum already gives NaN
            // from Math.Log.
            if (double.IsInfinity(ln_val)) ln_val = double.NaN;

            double result = Math.Min(5, 1 + 1.25 * ln_val);

            return bRoundDigits ? Math.Round(result, Digits) : result;
        }

        /// <summary>
        /// Converts raw MSPT without rounding, then blends it with the TWRIO and weight pair
        /// supplied by the caller.
        /// </summary>
        public static double calculateTWSUB(double in_AUN, double in_MSPT, double TWRIO, double[] w, bool bRoundDigits = true)
        {
            double zWSPT = calculateZWSPT(in_MSPT, false);
            return calculateTWSUB_(in_AUN, zWSPT, TWRIO, w, bRoundDigits);
        }

        /// <summary>
        /// With the asphalt pair, a larger value of 2 and a TWRIO of 3 give 0.25*2 + 0.75*3 = 2.75.
        /// </summary>
        public static double calculateTWSUB_(double ZWAUN, double ZWSPT, double TWRIO, double[] w, bool bRoundDigits = true)
        {
            double w1 = w[0];
            double w2 = w[1];

            double result = w1 * Math.Max(ZWAUN, ZWSPT) + w2 * TWRIO;

            return bRoundDigits ? Math.Round(result, Digits) : result;
        }

        /// <summary>
        /// When bRoundDigits is set, TWRIO is rounded before it is passed on, so the result can
        /// differ slightly from an unrounded chain. GW is at least 1, ZWAUN and ZWSPT unless a NaN
        /// reaches Math.Max. Example with asphalt weights, ZWAUN 2, ZWSPT 1.5 and the other three
        /// at 2: TWRIO 2.7329, TWSUB 0.5 + 0.75*2.7329 = 2.5497, GW 2.5497.
        /// </summary>
        public static double calculateGW(double ZWAUN, double ZWSPT, double ZWRIS, XML.Tools.ZWOBA ZWOBA, double ZWFLI, double[] wRIO, double[] wSUB, bool bRoundDigits = true)
        {
            double TWRIO = calculateTWRIO_(ZWRIS, ZWFLI, ZWOBA, wRIO, bRoundDigits);
            double TWSUB_ = calculateTWSUB_(ZWAUN, ZWSPT, TWRIO, wSUB, bRoundDigits);
            double max_ZWAUN_ZWSPT = Math.Max(1, Math.Max(ZWAUN, ZWSPT));

            double result = Math.Max(max_ZWAUN_ZWSPT, TWSUB_);

            return bRoundDigits ? Math.Round(result, Digits) : result;
        }
        /// <summary>
        /// Uses bands 0.5 wide from 1.5 to 4.5, each including its lower bound, so 2.5497 falls in
        /// [2.5, 3.0) and gives 4. NaN fails every test and gives 8.
        /// </summary>
        public static int calculateZustandsklasse(double GW)
        {

            if (GW < 1.5) return 1;
            if (GW < 2.0) return 2;
            if (GW < 2.5) return 3;
            if (GW < 3.0) return 4;
            if (GW < 3.5) return 5;
            if (GW < 4.0) return 6;
            if (GW < 4.5) return 7;
            return 8;
        }
        /// <summary>
        /// Looks up a code in a grid of TWGEB rows and TWRIO columns, each with inclusive upper
        /// bounds 1.5, 3.5 and 4.5; anything above 4.5, or NaN, falls through to KD. For example,
        /// TWGEB 2 and TWRIO 4 give KC.
        /// </summary>
        public static string calculateKreuzklasse(double TWGEB, double TWRIO)
        {
            if (TWGEB <= 1.5)
            {
                if (TWRIO <= 1.5) return "KA";
                if (TWRIO <= 3.5) return "KB";
                if (TWRIO <= 4.5) return "KC";
                return "KD";
            }

            if (TWGEB <= 3.5)
            {
                if (TWRIO <= 1.5) return "KB";
                if (TWRIO <= 3.5) return "KC";
                if (TWRIO <= 4.5) return "KC";
                return "KD";
            }

            if (TWGEB <= 4.5)
            {
                if (TWRIO <= 1.5) return "KC";
                if (TWRIO <= 3.5) return "KC";
                if (TWRIO <= 4.5) return "KD";
                return "KD";
            }

            return "KD";
        }
        /// <summary>
        /// Class 1 is RoyalBlue and the following classes share colors in pairs; 8 and any value
        /// outside 1 to 7, such as 0, give Red.
        /// </summary>
        public static System.Drawing.Color calculateColorZustandsklasse(int Zustandsklasse)
        {
            switch (Zustandsklasse)
            {
                case 1:
                    return System.Drawing.Color.RoyalBlue;
                case 2:
                case 3:
                    return System.Drawing.Color.Green;
                case 4:
                case 5:
                    return System.Drawing.Color.LimeGreen;
                case 6:
                case 7:
                    return System.Drawing.Color.Yellow;
                default:
                    return System.Drawing.Color.Red;
            }
        }
        /// <summary>
        /// Uses the same grid bounds as calculateKreuzklasse but its own colors, which do not
        /// follow the code letter one to one. TWGEB 1 with TWRIO 4 gives KC and Yellow, while TWGEB
        /// 2 with TWRIO 3 gives KC and LimeGreen, so a change to one grid is not carried into the
        /// other.
        /// </summary>
        public static System.Drawing.Color calculateColorKreuzklassifizierung(double TWGEB, double TWRIO)
        {
            if (TWGEB <= 1.5)
            {
                if (TWRIO <= 1.5) return System.Drawing.Color.RoyalBlue;
                if (TWRIO <= 3.5) return System.Drawing.Color.Green;
                if (TWRIO <= 4.5) return System.Drawing.Color.Yellow;
                return System.Drawing.Color.Red;
            }

            if (TWGEB <= 3.5)
            {
                if (TWRIO <= 1.5) return System.Drawing.Color.Green;
                if (TWRIO <= 3.5) return System.Drawing.Color.LimeGreen;
                if (TWRIO <= 4.5) return System.Drawing.Color.Yellow;
                return System.Drawing.Color.Red;
            }

            if (TWGEB <= 4.5)
            {
                if (TWRIO <= 1.5) return System.Drawing.Color.Yellow;
                if (TWRIO <= 3.5) return System.Drawing.Color.Yellow;
                if (TWRIO <= 4.5) return System.Drawing.Color.Yellow;
                return System.Drawing.Color.Red;
            }

            return System.Drawing.Color.Red;
        }

        /// <summary>
        /// Combines a length-based value and a percentage-based value by their geometric mean. The
        /// length curve gives 1.5 at 0.1, 3.5 at 2 and the cap of 5 at 5; the percentage curve
        /// gives 1.5 at 1, 3.5 at 23 and the cap of 5 at 41. For example, 1.05 and 12 each give
        /// 2.5, and sqrt(6.25) = 2.5. A NaN input makes its part 0, so the result is 0.
        /// </summary>
        public static double calculateZWLQR(double in_LQRL, double in_LQRP, bool bRoundDigits = true)
        {
            double zwLQRL;
            double zwLQRP;
            double result;

            if (in_LQRL <= 0.1)
            {
                result = 1 + in_LQRL / 0.2;
            }
            else if (0.1 < in_LQRL && in_LQRL <= 2)
            {
                result = 1.5 + 2 * (in_LQRL - 0.1) / (2 - 0.1);
            }
            else if (in_LQRL > 2)
            {
                result = Math.Min(5, 3.5 + (in_LQRL - 2) / (4 - 2));
            }
            else
            {
                result = 0;
            }
            // When bRoundDigits is set, each part is rounded before the product, and the root is
            // rounded again.
            zwLQRL = bRoundDigits ? Math.Round(result, Digits) : result;

            if (in_LQRP <= 1)
            {
                result = 1 + in_LQRP / 2;
            }
            else if (1 < in_LQRP && in_LQRP <= 23)
            {
                result = 1.5 + 2 * (in_LQRP - 1) / (23 - 1);
            }
            else if (in_LQRP > 23)
            {
                result = Math.Min(5, 3.5 + (in_LQRP - 23) / (35 - 23));
            }
            else
            {
                result = 0;
            }
            zwLQRP = bRoundDigits ? Math.Round(result, Digits) : result;

            result = Math.Sqrt(zwLQRL * zwLQRP);

            return bRoundDigits ? Math.Round(result, Digits) : result;
        }

        /// <summary>
        /// Same two-part scheme as calculateZWLQR with a steeper first curve: 1.5 at 0.01, 3.5 at
        /// 2, then one point per unit up to 5 at 3.5. The second curve matches the ZWLQR percentage
        /// curve.
        /// </summary>
        public static double calculateZWEKS(double in_LQRL, double in_LQRP, bool bRoundDigits = true)
        {
            double zwEKSQ;
            double zwEKSP;
            double result;

            if (in_LQRL <= 0.01)
            {
                result = 1 + in_LQRL / 0.02;
            }
            else if (0.01 < in_LQRL && in_LQRL <= 2)
            {
                result = 1.5 + 2 * (in_LQRL - 0.01) / (2 - 0.01);
            }
            else if (in_LQRL > 2)
            {
                result = Math.Min(5, 3.5 + (in_LQRL - 2) / (3 - 2));
            }
            else
            {
                result = 0;
            }
            zwEKSQ = bRoundDigits ? Math.Round(result, Digits) : result;

            if (in_LQRP <= 1)
            {
                result = 1 + in_LQRP / 2;
            }
            else if (1 < in_LQRP && in_LQRP <= 23)
            {
                result = 1.5 + 2 * (in_LQRP - 1) / (23 - 1);
            }
            else if (in_LQRP > 23)
            {
                result = Math.Min(5, 3.5 + (in_LQRP - 23) / (35 - 23));
            }
            else
            {
                result = 0;
            }
            zwEKSP = bRoundDigits ? Math.Round(result, Digits) : result;

            result = Math.Sqrt(zwEKSQ * zwEKSP);

            return bRoundDigits ? Math.Round(result, Digits) : result;
        }

        /// <summary>
        /// Numerically identical to calculateZWEKS except for the names of its inputs, so a change
        /// to either set of curves is not carried into the other.
        /// </summary>
        public static double calculateZWBTE(double in_BTEF, double in_BTEP, bool bRoundDigits = true)
        {
            double zwBTEF;
            double zwBTEP;
            double result;

            if (in_BTEF <= 0.01)
            {
                result = 1 + in_BTEF / 0.02;
            }
            else if (0.01 < in_BTEF && in_BTEF <= 2)
            {
                result = 1.5 + 2 * (in_BTEF - 0.01) / (2 - 0.01);
            }
            else if (in_BTEF > 2)
            {
                result = Math.Min(5, 3.5 + (in_BTEF - 2) / (3 - 2));
            }
            else
            {
                result = 0;
            }
            zwBTEF = bRoundDigits ? Math.Round(result, Digits) : result;

            if (in_BTEP <= 1)
            {
                result = 1 + in_BTEP / 2;
            }
            else if (1 < in_BTEP && in_BTEP <= 23)
            {
                result = 1.5 + 2 * (in_BTEP - 1) / (23 - 1);
            }
            else if (in_BTEP > 23)
            {
                result = Math.Min(5, 3.5 + (in_BTEP - 23) / (35 - 23));
            }
            else
            {
                result = 0;
            }
            zwBTEP = bRoundDigits ? Math.Round(result, Digits) : result;

            result = Math.Sqrt(zwBTEF * zwBTEP);

            return bRoundDigits ? Math.Round(result, Digits) : result;
        }
        #endregion
    }
}
