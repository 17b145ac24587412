/*
 * Exposes one shared en-US CultureInfo, created once with the class, for formatting and parsing
 * that must not follow the machine's culture.
 */
namespace SelveVia.ScavAPI.Common
{
	using System.Globalization;

	/// <summary>
	/// Summary description for CultureInfoEx.
	/// </summary>
	public class CultureInfoEx
	{
		public static CultureInfo CultureInfo
		{
			get
			{ 
				return m_ci;
			}
		}

		static readonly CultureInfo m_ci = new CultureInfo("en-US");

		public CultureInfoEx()
		{
		}
	}
}
