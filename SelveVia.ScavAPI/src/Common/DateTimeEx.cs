using System;
using System.Globalization;
using SelveVia.ScavAPI.Collections;

namespace SelveVia.ScavAPI.Common
{
	/// <summary>
	/// A date and/or time as metadata holds it: the parts it has (Mode), its time zone,
	/// and the display mask it is shown with (W3C style, e.g. YYYY-MM-DDThh:mm:ss or hh:mm:ssTZD).
	/// </summary>
	public class DateTimeEx
	{
		// Exif, IPTC (date, time with zone), XMP/ISO 8601 forms; CustomFormats are tried first.
		private static readonly string[] g_asFormats = new string[] {
			"yyyy:MM:dd HH:mm:ss", "yyyy:MM:dd HH:mm", "yyyy:MM:dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFFzzz", "yyyy-MM-ddTHH:mm:sszzz",
			"yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mmzzz", "yyyy-MM-ddTHH:mm", "yyyy-MM-dd HH:mm:ss",
			"yyyy-MM-dd", "yyyyMMdd", "yyyy-MM", "yyyy", "HH:mm:sszzz", "HH:mm:ss", "HHmmsszzz", "HHmmss", "HH:mm" };
		private static readonly SonicStringsCollection g_CustomFormats = new SonicStringsCollection();

		private DateTime m_DateTime;
		private DateTimeMode m_Mode;
		private UTC m_UTC;
		private string m_sMask = "";

		public DateTimeEx(DateTime dateTime)
			: this(dateTime, DateTimeMode.FmtDateAndTime, new UTC())
		{
		}

		public DateTimeEx(DateTime dateTime, DateTimeMode mode, UTC utc)
		{
			m_DateTime = dateTime;
			m_Mode = mode;
			m_UTC = utc;
		}

		/// <summary>
		/// Parses one of the known forms; throws FormatException for anything else.
		/// </summary>
		public DateTimeEx(string sValue)
		{
			if (!TryParse(sValue, null))
				throw new FormatException("Not a date or time: " + sValue);
		}

		/// <summary>
		/// Formats tried before the built-in ones.
		/// </summary>
		public static SonicStringsCollection CustomFormats
		{
			get { return g_CustomFormats; }
		}

		public DateTime DateTime
		{
			get { return m_DateTime; }
			set { m_DateTime = value; }
		}

		public string Mask
		{
			get { return m_sMask; }
			set { m_sMask = value == null ? "" : value; }
		}

		/// <summary>
		/// The DateTimeEx a string holds, or null.
		/// </summary>
		public static object Parse(string sValue)
		{
			return Parse(sValue, null);
		}

		/// <summary>
		/// The DateTimeEx a value holds, trying the mask first, or null.
		/// </summary>
		public static object Parse(object objValue, string sMask)
		{
			if (objValue is DateTimeEx)
				return objValue;
			if (objValue is DateTime)
				return new DateTimeEx((DateTime)objValue);
			DateTimeEx dateTimeEx = new DateTimeEx(DateTime.MinValue);
			if (objValue == null || !dateTimeEx.TryParse(objValue.ToString(), sMask))
				return null;
			dateTimeEx.Mask = sMask;
			return dateTimeEx;
		}

		private bool TryParse(string sValue, string sMask)
		{
			string[] asFormats = new string[g_CustomFormats.Count + g_asFormats.Length + 1];
			asFormats[0] = sMask == null ? null : NetFormat(sMask).Replace("TZD", "K");
			for (int i = 0; i < g_CustomFormats.Count; i++)
				asFormats[i + 1] = g_CustomFormats[i];
			g_asFormats.CopyTo(asFormats, g_CustomFormats.Count + 1);
			foreach (string sFormat in asFormats)
			{
				DateTimeOffset dto;
				if (sFormat == null || sFormat == "" || !DateTimeOffset.TryParseExact(sValue.Trim(), sFormat,
					CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out dto))
					continue;
				m_DateTime = dto.DateTime;
				m_Mode = DateTimeMode.None;
				if (sFormat.Contains("y")) m_Mode |= DateTimeMode.Year;
				if (sFormat.Contains("M")) m_Mode |= DateTimeMode.Month;
				if (sFormat.Contains("d")) m_Mode |= DateTimeMode.Day;
				if (sFormat.Contains("H")) m_Mode |= DateTimeMode.Hour;
				if (sFormat.Contains("m")) m_Mode |= DateTimeMode.Minute;
				if (sFormat.Contains("s")) m_Mode |= DateTimeMode.Seconds;
				if (sFormat.Contains("F") || sFormat.Contains("f")) m_Mode |= DateTimeMode.SubSeconds;
				if (sFormat.Contains("z") || sFormat.Contains("K")) m_Mode |= DateTimeMode.TimeZone;
				m_UTC = new UTC(dto.Offset.Hours, (ushort)Math.Abs(dto.Offset.Minutes));
				return true;
			}
			return false;
		}

		/// <summary>
		/// ISO 8601 form with the parts the value has, e.g. 2010-05-01T10:20:30+02:00.
		/// </summary>
		public string ToRawString()
		{
			string sFormat = "";
			if ((m_Mode & DateTimeMode.Year) != 0) sFormat = "yyyy";
			if ((m_Mode & DateTimeMode.Month) != 0) sFormat += "-MM";
			if ((m_Mode & DateTimeMode.Day) != 0) sFormat += "-dd";
			if ((m_Mode & DateTimeMode.Hour) != 0) sFormat += (sFormat != "" ? "T" : "") + "HH";
			if ((m_Mode & DateTimeMode.Minute) != 0) sFormat += ":mm";
			if ((m_Mode & DateTimeMode.Seconds) != 0) sFormat += ":ss";
			if ((m_Mode & DateTimeMode.SubSeconds) != 0) sFormat += ".FFF";
			string sRet = m_DateTime.ToString(sFormat, CultureInfo.InvariantCulture);
			if ((m_Mode & DateTimeMode.TimeZone) != 0 && m_UTC != null)
				sRet += m_UTC.ToString();
			return sRet;
		}

		/// <summary>
		/// The value through its mask, or its raw form when it has none.
		/// </summary>
		public override string ToString()
		{
			if (m_sMask == "")
				return ToRawString();
			string sRet = m_DateTime.ToString(NetFormat(m_sMask).Replace("TZD", ""), CultureInfo.InvariantCulture);
			return m_sMask.Contains("TZD") && m_UTC != null ? sRet + m_UTC.ToString() : sRet;
		}

		// the .NET format of a W3C-style mask; TZD (the time zone) is left for the caller
		private static string NetFormat(string sMask)
		{
			return sMask.Replace("YYYY", "yyyy").Replace("DD", "dd").Replace("hh", "HH");
		}
	}
}
