/*
 * Decodes an ICC viewing conditions element into a structure. It holds the illuminant and surround
 * as XYZ values, then a 32-bit illuminant type shown through named standard illuminants. The fixed
 * layout spans 28 bytes from the start index.
 */
using System;

namespace SelveVia.ScavPI.ImageDetails
{
	public class ICCViewConverter : ICCValueConverterBase
	{
		public override object ConvertToValue(byte[] _bytes, int iIndex, out ScavAPI.Data.EType type)
		{
			type = ScavAPI.Data.EType.typeStructure;

			ScavAPI.Data.RawValueStructure structValue = new ScavAPI.Data.RawValueStructure();

			structValue.Add("Illuminant", new ScavAPI.Data.RawValueEx(GetXYZNumber(_bytes, iIndex)));
			// Each XYZ number is three 4-byte values, hence the 12-byte steps.
			iIndex += 12;
			structValue.Add("Surround", new ScavAPI.Data.RawValueEx(GetXYZNumber(_bytes, iIndex)));
			iIndex += 12;

			UInt32 uiIluminantType = GetUInt32(_bytes, iIndex);
			ScavAPI.Data.AlternateDesc descIluminantType = new ScavAPI.Data.AlternateDesc();
			descIluminantType.Values.Add(new ScavAPI.Data.RawValueEx("unknown", (object)(UInt32)0));
			descIluminantType.Values.Add(new ScavAPI.Data.RawValueEx("D50", (UInt32)1));
			descIluminantType.Values.Add(new ScavAPI.Data.RawValueEx("D65", (UInt32)2));
			descIluminantType.Values.Add(new ScavAPI.Data.RawValueEx("D93", (UInt32)3));
			descIluminantType.Values.Add(new ScavAPI.Data.RawValueEx("F2", (UInt32)4));
			descIluminantType.Values.Add(new ScavAPI.Data.RawValueEx("D55", (UInt32)5));
            descIluminantType.Values.Add(new ScavAPI.Data.RawValueEx("A", (UInt32)6));
            descIluminantType.Values.Add(new ScavAPI.Data.RawValueEx("Equi-Power (E)", (UInt32)7));
			descIluminantType.Values.Add(new ScavAPI.Data.RawValueEx("F8", (UInt32)8));
			// The raw type is stored as the default whatever its value, and only codes 0 to 8 get
			// names. iIndex is not advanced afterwards because nothing else is read.
			descIluminantType.DefaultValue = new ScavAPI.Data.RawValueEx(uiIluminantType);
			structValue.Add("IlluminantType", new ScavAPI.Data.RawValueEx(descIluminantType));

			return structValue;
		}
	}
}
