/*
 * Decodes the body of an ICC chromaticity element into a structure. The body holds a 16-bit
 * channel count, then a 16-bit colorant type shown through a list of named values, then one X/Y
 * pair per channel as unsigned 16.16 fixed-point numbers. iIndex is advanced by hand, so each step
 * must add exactly the width it consumed.
 */
using System;

namespace SelveVia.ScavPI.ImageDetails
{
	public class ICCChrmConverter : ICCValueConverterBase
	{
		public override object ConvertToValue(byte[] _bytes, int iIndex, out ScavAPI.Data.EType type)
		{
			type = ScavAPI.Data.EType.typeStructure;

			ScavAPI.Data.RawValueStructure structValue = new ScavAPI.Data.RawValueStructure();

			// The channel count also drives the loop below; with 0 channels the
			// ChannelsCoordinates member is left out entirely.
			UInt16 uiChannels = GetUInt16(_bytes, iIndex);
			structValue.Add("Channels", new ScavAPI.Data.RawValueEx(uiChannels));
			iIndex += 2;

			UInt16 uiColorantType = GetUInt16(_bytes, iIndex);
			ScavAPI.Data.AlternateDesc descColor = new ScavAPI.Data.AlternateDesc();
			descColor.Values.Add(new ScavAPI.Data.RawValueEx("Unknown",(object)(UInt16)0));
			descColor.Values.Add(new ScavAPI.Data.RawValueEx("ITU-R BT.709",(UInt16)1));
			descColor.Values.Add(new ScavAPI.Data.RawValueEx("SMPTE RP145-1994",(UInt16)2));
			descColor.Values.Add(new ScavAPI.Data.RawValueEx("EBU Tech.3213-E",(UInt16)3));
			descColor.Values.Add(new ScavAPI.Data.RawValueEx("P22",(UInt16)4));
			// The raw code is stored as the default value whatever it is; the list only supplies
			// names for codes 0 to 4.
			descColor.DefaultValue=new ScavAPI.Data.RawValueEx(uiColorantType);
			structValue.Add("ColorantType", new ScavAPI.Data.RawValueEx(descColor));
			iIndex += 2;

			if (uiChannels > 0)
			{
				ScavAPI.Data.RawValueCollection arrCoordinates = new ScavAPI.Data.RawValueCollection();
				arrCoordinates.CurrentType = ScavAPI.Data.EType.typeStructure;
				// Each channel takes 8 bytes, so 3 channels read 24 bytes after the 4-byte header,
				// 28 bytes in all from the start index.
				for (UInt16 i = 0; i < uiChannels; i++)
				{
					ScavAPI.Data.RawValueStructure xy = new ScavAPI.Data.RawValueStructure();
					xy.Add("X", new ScavAPI.Data.RawValueEx(GetU16Fixed16Number(_bytes, iIndex)));
					iIndex += 4;
					xy.Add("Y", new ScavAPI.Data.RawValueEx(GetU16Fixed16Number(_bytes, iIndex)));
					iIndex += 4;
					arrCoordinates.Add(new ScavAPI.Data.RawValueEx(xy));
				}
				structValue.Add("ChannelsCoordinates", new ScavAPI.Data.RawValueEx(arrCoordinates));
			}

			return structValue;
		}
	}
}
