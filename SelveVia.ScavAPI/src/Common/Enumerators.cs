/*
 * Bit-flag enumerations, each backed by ushort so every combination fits in 16 bits, plus a signed
 * UTC direction. Composite members are plain ORs of the single bits, so callers test them with a
 * bitwise AND rather than with equality.
 */
using System;

namespace SelveVia.ScavAPI.Common
{
	#region Enumerators

	/// <summary>
	/// File type enumeration. 
	/// StillImage - metadata source is image
	/// Text - 
	/// Sound -
	/// MovingImage
	/// Software
	/// Collection
	/// All - all supported metadata types
	/// </summary>
	[FlagsAttribute]
	public enum EFileType : ushort
	{
		Null = 0,
		StillImage		= 0x1,
		Text			= 0x2,
		Sound			= 0x4,
		MovingImage		= 0x8,
		Software		= 0x10,
		Collection		= 0x20,
		/// <summary>
		/// All is 0x3F, the OR of the six single bits; Null (0) matches no type under a bitwise
		/// test.
		/// </summary>
		All = (StillImage | Text | Sound | MovingImage | Software | Collection)
	}
	
	[Flags]
	public enum EPluginOptions:ushort
	{
		None = 0,
		Default = 0x1,
		/// <summary>
		/// AllowModify is an alias of Default, both 0x1, so the two names cannot be told apart at
		/// run time.
		/// </summary>
		AllowModify = Default,
		AllowAddValue = 0x2,
		AllowRemoveValues = 0x4,
		AllowEditReadOnlyValues = 0x8,
		/// <summary>
		/// FullEdition is 0x7, DebugEdition is 0x9 and DebugFullEdition is 0xF, which sets all four
		/// option bits.
		/// </summary>
		FullEdition = (Default | AllowAddValue | AllowRemoveValues),
		DebugEdition = (Default | AllowEditReadOnlyValues),
		DebugFullEdition=(Default | AllowAddValue | AllowRemoveValues | AllowEditReadOnlyValues)
	}
	[Flags]
	public enum DisplayOptions : ushort
	{
		Auto=0,
		CoverMask=0x1,
		CoverFormat=0x2
	}

	[Flags]
	public enum DateTimeMode:ushort
	{
		None        = 0x0,
		Year        = 0x1,
		Month       = 0x2,
		Day         = 0x4,
		Hour        = 0x8,
		Minute      = 0x10,
		Seconds     = 0x20,
		SubSeconds  = 0x40,
		TimeZone    = 0x80,
		/// <summary>
		/// The Fmt presets pick components; for example, FmtFullDateAndTime is 0xFF, every bit from
		/// Year to TimeZone.
		/// </summary>
		FmtDate     = (Year|Month|Day),
		FmtTime     = (Hour|Minute|Seconds),
		FmtShortTime= (Hour|Minute),
		FmtZoneDate = (Year|Month|Day|TimeZone),
		FmtZoneTime = (Hour|Minute|Seconds|TimeZone),
		FmtFullTime = (Hour|Minute|Seconds|SubSeconds|TimeZone),
		FmtDateAndTime = (Year|Month|Day|Hour|Minute|Seconds),
		FmtFullDateAndTime = (Year | Month | Day | Hour | Minute | Seconds | SubSeconds | TimeZone)		
	}
	
	/// <summary>
	/// Unlike the enums above, this is not a flags enum, and its short backing type lets West be
	/// -1.
	/// </summary>
	public enum UTCSign : short
	{
		West	= -1,
		Utc		= 0,
		East	= 1
	}
	
	#endregion
}
