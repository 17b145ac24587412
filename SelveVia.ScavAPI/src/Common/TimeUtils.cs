/*
 * Holds an offset from GMT as a sign plus unsigned hours (0–12) and minutes (0–59), and formats it
 * as "Z" or "+hh:mm"/"-hh:mm". The constructors take explicit parts, a signed hour, or a
 * TimeZone's offset at the current moment. The Hour and Minute getters report 0 whenever the sign
 * is Utc, even if other values are stored.
 */
namespace SelveVia.ScavAPI.Common
{
	using System;

	
	public class UTC
	{
		// UTC hour offset: GMT + this offset is local time (hours)
		public ushort	Hour
		{
			set
			{
				// A value above 12 is ignored, and the old hours are kept.
				if(value <= 12)
					m_usTZHours = value;
			}
			get
			{
				if(Sign == UTCSign.Utc)
					return 0;
				
				return m_usTZHours;
			}
		}

		// UTC minutes offset: GMT + this offset is local time (minutes)
		public ushort	Minute
		{
			set
			{
				if(value < 60)
					m_usTZMinutes = value;
			}
			get
			{
				if(Sign == UTCSign.Utc)
					return 0;
				
				return m_usTZMinutes;
			}
		}

		// Local time sign %  GMT 	(west is negative, east is positive, 0 is no difference
		// or Coordinated Unversial Time should be selected)
		public UTCSign	Sign
		{
			set
			{
				m_Sign = value;
			}
			get
			{
				return m_Sign;
			}
		}

		public UTC() {}

		public UTC(ushort _hour, ushort _minute, UTCSign _sign)
		{
			m_Sign = _sign;
		
			
			m_usTZHours = (ushort)Math.Abs(_hour);
			// Out-of-range hours or minutes are reset to 0, not clamped.
			if  (m_usTZHours > 12) {m_usTZHours = 0;}

			m_usTZMinutes = _minute;
			if (!(m_usTZMinutes < 60)) {m_usTZMinutes = 0;}
		}

		public UTC(int _hour, ushort _minute)
		{
			if(_hour == 0 && _minute == 0)
			{
				m_Sign = UTCSign.Utc;
			}
			else
			{
				// For example, (-5, 30) gives West, 5 hours, 30 minutes; the minutes carry no sign
				// of their own.
				m_Sign = (_hour < 0) ? UTCSign.West : UTCSign.East;

				m_usTZHours = (ushort)Math.Abs(_hour);
				if  (m_usTZHours > 12) {m_usTZHours = 0;}

				m_usTZMinutes = _minute;
				if (!(m_usTZMinutes < 60)) {m_usTZMinutes = 0;}
			}
		}

		public UTC(TimeZone _zone)
		{
			// The offset is taken at the current time, so it reflects whatever daylight saving is
			// in effect now.
			TimeSpan	zoneOffset = _zone.GetUtcOffset(DateTime.Now);
			if(zoneOffset.Hours == 0 && zoneOffset.Minutes == 0)
			{
				m_Sign = UTCSign.Utc;
			}
			else
			{
				// Both parts of a negative TimeSpan are zero or negative; for example, -3:30 has
				// Hours -3 and Minutes -30.
				if(zoneOffset.Hours < 0 || zoneOffset.Minutes < 0)
				{
					m_Sign = UTCSign.West;
				}
				else
				{
					m_Sign = UTCSign.East;
				}
			}

			// Only absolute values are stored, so the direction lives in m_Sign alone; an offset
			// of +13 or +14 stores 0 hours.
			m_usTZHours = (ushort)Math.Abs(zoneOffset.Hours);
			if  (m_usTZHours > 12) {m_usTZHours = 0;}

			m_usTZMinutes = (ushort)Math.Abs(zoneOffset.Minutes);
			if (!(m_usTZMinutes < 60)) {m_usTZMinutes = 0;}
		}


		public override string ToString()
		{
			// A zero offset prints "Z" whatever the sign; for example, West with 5 hours and 30
			// minutes prints "-05:30".
			if(m_Sign == UTCSign.Utc)
				return "Z";
			else if(m_usTZHours == 0 && m_usTZMinutes == 0)
				return "Z";

			return 
					((m_Sign==UTCSign.East) ? "+" : "-") +
					m_usTZHours.ToString("00") + ":" +
					m_usTZMinutes.ToString("00");
		}



		static public UTC	Local
		{
			get
			{
				// A new instance is built on each read, so it follows the current zone and
				// daylight-saving state.
				return new UTC(TimeZone.CurrentTimeZone);
			}
		}
		
		
		protected UTCSign m_Sign = UTCSign.Utc;
		protected ushort m_usTZHours = 0;
		protected ushort m_usTZMinutes = 0;
	}
}
