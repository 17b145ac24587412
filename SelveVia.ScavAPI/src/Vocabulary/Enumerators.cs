using System;
namespace SelveVia.ScavAPI.Vocabulary
{
	/// <summary>
	/// Item type enumeration. Item type for User's custom tags.
	/// </summary>
	public enum ItemType : int
	{
		/// <summary>
		/// Signed 32 bit integer type in .NET Framework. Named 'Int'
		/// </summary>
		Int=1,
		/// <summary>
		/// String type in .NET Framework. Named 'String'
		/// </summary>
		String=2,
		/// <summary>
		/// Unsigned 32 bit integer in .NET FWk. Named 'UInt'
		/// </summary>
		UInt=3
	};
}
