/*
 * Holds one set of condition readings, using -1 to mark a missing value, and derives a single
 * condition value from them. Setting a positive reading, or a percent or meter value other than
 * -1, switches the object into IsBeton or non-IsBeton mode and resets the other mode's percent and
 * meter fields. CalculateCondition and TryRepair rely on static delegates and weight arrays that
 * must be assigned from outside. CalculateCondition returns -1 when any reading needed by the
 * current mode is missing. IsConsistent checks the derived value against an earlier value stored
 * as text.
 */
using Yaowi.Common.Serialization;
using AlvoZo.XML;

namespace AlvoZo.XML.Tools
{
	[System.Xml.Serialization.XmlType(AnonymousType = true)]
	[System.Serializable, System.Runtime.InteropServices.ComVisible(false)]
	public class Condition
	{
		/// <summary>
		/// Readings are passed by position, so CalculateCondition passes ZWLQR, ZWEKS and ZWBTE in
		/// the ZWRIS, ZWOBA and ZWFLI slots for IsBeton mode.
		/// </summary>
		public delegate double delCalculateGW(double ZWAUN, double ZWSPT, double ZWRIS, ZWOBA ZWOBA, double ZWFLI, double[] wRIO, double[] wSUB, bool bRoundDigits);

		/// <summary>
		/// This delegate is static and shared by every instance. CalculateCondition invokes it
		/// without a null check, so it must be assigned before any value is calculated.
		/// </summary>
		public static delCalculateGW AP9ParameterCalculateGW;
		public static System.Func<Condition, bool> AP9ParameterTryRepair;

		/// <summary>
		/// These arrays are passed unchanged to AP9ParameterCalculateGW, and IsBeton decides which
		/// pair is passed.
		/// </summary>
		public static double[] TWRIO_Asphalt_Weights;
		public static double[] TWRIO_Beton_Weights;
		public static double[] TWSUB_Asphalt_Weights;
		public static double[] TWSUB_Beton_Weights;

		/// <summary>
		/// ClearValues starts every reading at -1 or null rather than the numeric default of 0.
		/// </summary>
		public Condition()
		{
			ClearValues();
		}

		private bool _isBeton = false;
		[System.Xml.Serialization.XmlIgnore()]
		public bool IsBeton { get { return _isBeton; } set { _isBeton = value; } }

		/// <summary>
		/// This value can only be written through the property, and only IsConsistent reads it,
		/// parsing it as an invariant-culture number.
		/// </summary>
		public string _oldConditionValue;
		public string OldConditionValue { set { _oldConditionValue = value; } }

		private bool _renovated = false;
		public bool Renovated { get { return _renovated; } set { _renovated = value; } }

		private double _zwaun;
		/// <summary>
		/// Zero is stored as -1, so it reads as missing. For example, setting ZWAUN = 0 makes
		/// CalculateCondition return -1.
		/// </summary>
		public double ZWAUN { get { return _zwaun; } set { _zwaun = (value == 0.0 ? -1 : value); } }

		private string _zwaun_text;
		public string ZWAUN_text { get { return _zwaun_text; } set { _zwaun_text = value; } }


		private double _zwspt;
		public double ZWSPT { get { return _zwspt; } set { _zwspt = (value == 0.0 ? -1 : value); } }

		/// <summary>
		/// Unlike the main readings, percent fields keep 0 as given, and only -1 means missing.
		/// </summary>
		private double _zwsptPercent = -1;
		public double ZWSPT_percent { get { return _zwsptPercent; } set { _zwsptPercent = value; } }


		private double _zwentw_l;
		public double ZWENTW_L { get { return _zwentw_l; } set { _zwentw_l = (value == 0.0 ? -1 : value); } }

		private double _zwentw_r;
		public double ZWENTW_R { get { return _zwentw_r; } set { _zwentw_r = (value == 0.0 ? -1 : value); } }


		private string _zwhsu;
		public string ZWHSU { get { return _zwhsu; } set { _zwhsu = value; } }

		/// <summary>
		/// Only the other mode's meter and percent fields are cleared; its main readings keep their
		/// values.
		/// </summary>
		private void SetIsBeton(bool bIsBeton)
		{
			IsBeton = bIsBeton;
			if (bIsBeton)
			{
				_zwfliPercent = -1;
				_zwobsPercent = -1;
				_zwrisPercent = -1;
			}
			else
			{
				_zwbteQMeter = -1;
				_zwbtePercent = -1;
				_zweksMeter = -1;
				_zweksPercent = -1;
				_zwlqrMeter = -1;
				_zwlqrPercent = -1;
			}
		}

		private double _zwris;
		/// <summary>
		/// A positive value that differs from the current one switches to non-IsBeton mode before
		/// it is stored. Setting 0 or -1 leaves the mode unchanged.
		/// </summary>
		public double ZWRIS { get { return _zwris; } set { if (value != _zwris && value > 0) SetIsBeton(false); _zwris = (value == 0.0 ? -1 : value); } }

		private double _zwrisPercent = -1;
		/// <summary>
		/// Any changed value other than -1 switches the mode, including 0.
		/// </summary>
		public double ZWRIS_percent { get { return _zwrisPercent; } set { if (value != _zwrisPercent && value != -1) SetIsBeton(false); _zwrisPercent = value; } }


		private double _zwfli;
		public double ZWFLI { get { return _zwfli; } set { if (value != _zwfli && value > 0) SetIsBeton(false); _zwfli = (value == 0.0 ? -1 : value); } }

		private double _zwfliPercent = -1;
		public double ZWFLI_percent { get { return _zwfliPercent; } set { if (value != _zwfliPercent && value != -1) SetIsBeton(false); _zwfliPercent = value; } }


		private ZWOBS _zwobs;
		/// <summary>
		/// The comparison and the zero mapping use only the d component, and d = 0 becomes new
		/// ZWOBS(-1).
		/// </summary>
		public ZWOBS ZWOBS { get { return _zwobs; } set { if (value.d != _zwobs.d && value.d > 0) SetIsBeton(false); _zwobs = (value.d == 0.0 ? new ZWOBS(-1) : value); } }

		/// <summary>
		/// The value is recomputed on each read: it adds 0.5 when ZWOBS_Ausbrueche is set and d is
		/// not negative, then caps the result at 5.0. For example, d = 3.0 gives 3.5, d = 4.8 gives
		/// 5.0, and a missing -1 passes through unchanged.
		/// </summary>
		public ZWOBA ZWOBA { get { var zwoba = this.ZWOBS.d; if (this.ZWOBS.d >= 0 && ZWOBS_Ausbrueche) { zwoba += 0.5;  zwoba = System.Math.Min(5.0, zwoba); } return new ZWOBA(zwoba); } }

		private bool _zwobs_Ausbrueche = false;
		public bool ZWOBS_Ausbrueche { get { return _zwobs_Ausbrueche; } set { _zwobs_Ausbrueche = value; } }

		private double _zwobsPercent = -1;
		public double ZWOBS_percent { get { return _zwobsPercent; } set { if (value != _zwobsPercent && value != -1) SetIsBeton(false); _zwobsPercent = value; } }



		private double _zwlqr;
		/// <summary>
		/// This follows the same positive-value rule as ZWRIS but switches into IsBeton mode.
		/// </summary>
		public double ZWLQR { get { return _zwlqr; } set { if (value != _zwlqr && value > 0) SetIsBeton(true); _zwlqr = (value == 0.0 ? -1 : value); } }

		private double _zwlqrMeter = -1;
		public double ZWLQR_meter { get { return _zwlqrMeter; } set { if (value != _zwlqrMeter && value != -1) SetIsBeton(true); _zwlqrMeter = value; } }

		private double _zwlqrPercent = -1;
		public double ZWLQR_percent { get { return _zwlqrPercent; } set { if (value != _zwlqrPercent && value != -1) SetIsBeton(true); _zwlqrPercent = value; } }

		private double _zweks;
		public double ZWEKS { get { return _zweks; } set { if (value != _zweks && value > 0) SetIsBeton(true); _zweks = (value == 0.0 ? -1 : value); } }

		private double _zweksMeter = -1;
		public double ZWEKS_meter { get { return _zweksMeter; } set { if (value != _zweksMeter && value != -1) SetIsBeton(true); _zweksMeter = value; } }

		private double _zweksPercent = -1;
		public double ZWEKS_percent { get { return _zweksPercent; } set { if (value != _zweksPercent && value != -1) SetIsBeton(true); _zweksPercent = value; } }

		private double _zwbte;
		public double ZWBTE { get { return _zwbte; } set { if (value != _zwbte && value > 0) SetIsBeton(true); _zwbte = (value == 0.0 ? -1 : value); } }

		private double _zwbteQMeter = -1;
		public double ZWBTE_qmeter { get { return _zwbteQMeter; } set { if (value != _zwbteQMeter && value != -1) SetIsBeton(true); _zwbteQMeter = value; } }

		private double _zwbtePercent = -1;
		public double ZWBTE_percent { get { return _zwbtePercent; } set { if (value != _zwbtePercent && value != -1) SetIsBeton(true); _zwbtePercent = value; } }

		/// <summary>
		/// When this is set, ConditionValue returns it without calculating, even if readings are
		/// missing.
		/// </summary>
		public double? ConditionValueOverwrite;
		public double ConditionValue { get { return ConditionValueOverwrite.HasValue ? ConditionValueOverwrite.Value : CalculateCondition(); } }



		/// <summary>
		/// The repair hook runs only when a reading needed by the current mode is -1, and nothing
		/// happens if the hook is unset.
		/// </summary>
		public void TryRepair()
		{
			if (IsBeton)
			{
				if (ZWAUN == -1 || ZWSPT == -1 || ZWLQR == -1 || ZWEKS == -1 || ZWBTE == -1)
				{
					if (AP9ParameterTryRepair != null)
						AP9ParameterTryRepair(this);
				}
			}
			else
			{
				if (ZWAUN == -1 || ZWSPT == -1 || ZWRIS == -1 || ZWOBS.d == -1 || ZWFLI == -1)
				{
					if (AP9ParameterTryRepair != null)
						AP9ParameterTryRepair(this);
				}
			}
		}

		public double CalculateCondition()
		{
			if (IsBeton)
			{
				if (ZWAUN == -1 || ZWSPT == -1 || ZWLQR == -1 || ZWEKS == -1 || ZWBTE == -1)
				{
					return -1;
				}
			}
			else
			{
				if (ZWAUN == -1 || ZWSPT == -1 || ZWRIS == -1 || ZWOBS.d == -1 || ZWFLI == -1)
				{
					return -1;
				}
			}

			var ok = 0.0;
			// ZWEKS is wrapped directly in a ZWOBA, so the ZWOBS_Ausbrueche adjustment in the
			// ZWOBA property does not apply in IsBeton mode.
			if (IsBeton)
				ok = AP9ParameterCalculateGW(ZWAUN, ZWSPT, ZWLQR, new ZWOBA(ZWEKS), ZWBTE, TWRIO_Beton_Weights, TWSUB_Beton_Weights, true);
			else
				ok = AP9ParameterCalculateGW(ZWAUN, ZWSPT, ZWRIS, ZWOBA, ZWFLI, TWRIO_Asphalt_Weights, TWSUB_Asphalt_Weights, true);

			return ok;
		}

		public Condition Clone()
		{
			// MemberwiseClone copies the fields shallowly, so reference-typed fields are shared
			// between the copies.
			return (Condition)MemberwiseClone();
		}

		/// <summary>
		/// Setting -1 through the public setters never switches the mode, because -1 is neither
		/// positive nor a changed non-(-1) percent. IsBeton, Renovated, ConditionValueOverwrite and
		/// _oldConditionValue are not reset here.
		/// </summary>
		public void ClearValues()
		{
			ZWAUN_text = null;

			ZWHSU = null;
			ZWENTW_L = ZWENTW_R = ZWSPT = ZWRIS = ZWFLI = ZWAUN = -1;

			ZWOBS_Ausbrueche = false;
			ZWOBS = new ZWOBS(-1);
			_zwobsPercent = _zwfliPercent = _zwrisPercent = _zwsptPercent = -1;

			ZWEKS = ZWBTE = ZWLQR = -1;
			_zwlqrMeter = _zweksMeter = _zwbteQMeter = -1;
			_zwlqrPercent = _zweksPercent = _zwbtePercent = -1;
		}

		/// <summary>
		///  Zustandswert der DB Näherung ist gewichtet gegen oben zu betrachten.
		///  Darf nicht nach unten nähern (nur beim Erneuern)
		/// </summary>
		public bool IsConsistent()
		{
			// A missing value counts as consistent.
			if (ConditionValue == -1)
				return true;

			// Renovated values may go down, and unparseable old text skips the check. For example,
			// an old value of "3.5" with a current value of 3.0 returns false when the object is
			// not renovated.
			if (!Renovated && _oldConditionValue != null)
			{
				double oldValue;
				if (double.TryParse(_oldConditionValue, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out oldValue))
				{
					if (ConditionValue < oldValue)
					{
						return false;
					}
				}
			}

			return true;
		}
	}
}
