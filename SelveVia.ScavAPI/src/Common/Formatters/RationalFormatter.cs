/*
 * Turns space-separated rational strings into numbers for display, and typed numbers back into
 * rationals. Each part is converted on its own, so several values keep their order. ToString
 * divides numerator by denominator and passes the quotient to Format, whose output follows
 * FormatMode, FloatCharacters and BaseRationalPart. FromString scales a decimal by a power of ten.
 * In both directions a part that does not parse is kept as it was.
 */
using System;
using System.Globalization;

namespace SelveVia.ScavAPI.Common.Formatters
{
	/// <summary>
	/// Shows rational values ("n/d", several separated by spaces) as numbers, and turns numbers typed
	/// by the user back into rationals.
	/// </summary>
	[Serializable()]
	public class RationalFormatter : FormatterBase
	{
		public enum Mode
		{
			/// <summary>The quotient, with up to FloatCharacters decimals.</summary>
			rational,
			/// <summary>Below BaseRationalPart a fraction "1/x", else the quotient with up to FloatCharacters decimals (all when 0).</summary>
			floatingpoint,
			/// <summary>The quotient with exactly FloatCharacters decimals.</summary>
			ASDECIMAL
		}

		private Mode m_Mode = Mode.rational;
		private int m_iFloatCharacters = 2;
		private double m_dBaseRationalPart = 0.0;

		public RationalFormatter()
			: base()
		{
		}

		public RationalFormatter(double dBaseRationalPart, Mode mode)
			: this()
		{
			m_dBaseRationalPart = dBaseRationalPart;
			m_Mode = mode;
		}

		public RationalFormatter(Mode mode, int iFloatCharacters)
			: this()
		{
			m_Mode = mode;
			m_iFloatCharacters = iFloatCharacters;
		}

		public Mode FormatMode
		{
			get { return m_Mode; }
			set { m_Mode = value; }
		}

		public int FloatCharacters
		{
			get { return m_iFloatCharacters; }
			set { m_iFloatCharacters = value; }
		}

		public double BaseRationalPart
		{
			get { return m_dBaseRationalPart; }
			set { m_dBaseRationalPart = value; }
		}

		public bool IsSigned { get; set; }

		public override string ToString(object objValue)
		{
			if (objValue == null)
				return base.ToString(objValue);
			string[] asParts = objValue.ToString().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < asParts.Length; i++)
			{
				// A part without a slash counts as a number over 1. A part with more than one
				// slash, or with a zero denominator, is left as typed, so "1/0" stays "1/0".
				string[] asFraction = asParts[i].Split('/');
				double dNumerator, dDenominator = 1;
				if (!double.TryParse(asFraction[0], NumberStyles.Float, CultureInfo.InvariantCulture, out dNumerator) ||
					(asFraction.Length == 2 && !double.TryParse(asFraction[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dDenominator)) ||
					asFraction.Length > 2 || dDenominator == 0)
					continue;
				asParts[i] = Format(dNumerator / dDenominator);
			}
			return string.Join(" ", asParts);
		}

		private string Format(double dValue)
		{
			if (m_Mode == Mode.ASDECIMAL)
				return dValue.ToString("F" + Math.Max(m_iFloatCharacters, 0), CultureInfo.InvariantCulture);
			// Zero is excluded, so there is no division by zero. With BaseRationalPart 0.5, a
			// value of 0.008 becomes 1/125, and -0.008 becomes -1/125.
			if (m_Mode == Mode.floatingpoint && dValue != 0 && Math.Abs(dValue) < m_dBaseRationalPart)
				return (dValue < 0 ? "-" : "") + "1/" + Math.Round(1 / Math.Abs(dValue)).ToString(CultureInfo.InvariantCulture);
			if (m_Mode == Mode.floatingpoint && m_iFloatCharacters <= 0)
				return dValue.ToString("R", CultureInfo.InvariantCulture);
			// Shows up to FloatCharacters decimals with trailing zeros dropped and at least one
			// place allowed, so 28/10 with 2 gives "2.8" and 4/1 gives "4".
			return dValue.ToString("0." + new string('#', Math.Max(m_iFloatCharacters, 1)), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// "2.8" becomes "28/10", "1/125" stays; anything that is not a number is left as it is.
		/// </summary>
		public override object FromString(string sValue)
		{
			if (sValue == null)
				return sValue;
			string[] asParts = sValue.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < asParts.Length; i++)
			{
				decimal dValue;
				if (asParts[i].IndexOf('/') != -1 || !decimal.TryParse(asParts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out dValue))
					continue;
				// Bits 16 to 23 of the decimal's flags word hold its scale, the count of decimal
				// places, capped here at 6. "2.8" has scale 1 and gives 28/10, "2.80" gives
				// 280/100, and "0.12345678" is rounded to 123457/1000000.
				int iDecimals = Math.Min((decimal.GetBits(dValue)[3] >> 16) & 0xFF, 6);
				decimal dDenominator = (decimal)Math.Pow(10, iDecimals);
				asParts[i] = decimal.Round(dValue * dDenominator).ToString(CultureInfo.InvariantCulture) + "/" + dDenominator.ToString(CultureInfo.InvariantCulture);
			}
			return string.Join(" ", asParts);
		}
	}
}
