/*
 * Decodes an ICC screening element. It reads a 32-bit flag word split into two named flags, then a
 * 32-bit channel count. One 12-byte record follows per channel, holding frequency and angle as
 * signed 15.16 fixed-point numbers and a spot shape code. The result is a structure with
 * ScreeningFlag, Channels and, when channels exist, ScreeningChannels.
 */
using System;

namespace SelveVia.ScavPI.ImageDetails
{
	public class ICCScrnConverter : ICCValueConverterBase
	{
		public override object ConvertToValue(byte[] _bytes, int iIndex, out ScavAPI.Data.EType type)
		{
			type = ScavAPI.Data.EType.typeStructure;

			ScavAPI.Data.RawValueStructure structValue = new ScavAPI.Data.RawValueStructure();

			UInt32 uiFlags = GetUInt32(_bytes, iIndex);
			ScavAPI.Data.RawValueStructure structFlags = new ScavAPI.Data.RawValueStructure();
			// Bit 0 of the flags becomes a boolean and bit 1 picks the frequency unit below; for
			// flags 0x3 both are set, meaning printer default screens and lines per inch.
			structFlags.Add("Use Printer Default Screens", new ScavAPI.Data.RawValueEx((uiFlags & 0x01) == 0x01));
			ScavAPI.Data.AlternateDesc descFreq = new ScavAPI.Data.AlternateDesc();
			descFreq.Values.Add(new ScavAPI.Data.RawValueEx("Lines/cm", (object)(UInt32)0));
			descFreq.Values.Add(new ScavAPI.Data.RawValueEx("Lines/inch", (UInt32)1));
			// Shifting right by one and masking with 1 keeps only bit 1, so the stored value is 0
			// or 1, matching the two named entries.
			descFreq.DefaultValue = new ScavAPI.Data.RawValueEx((uiFlags >> 1) & 0x01);
			structFlags.Add("Frequency units in", new ScavAPI.Data.RawValueEx(descFreq));
			structValue.Add("ScreeningFlag", new ScavAPI.Data.RawValueEx(structFlags));
			iIndex += 4;

			UInt32 uiChannels = GetUInt32(_bytes, iIndex);
			structValue.Add("Channels", new ScavAPI.Data.RawValueEx(uiChannels));
			iIndex += 4;

			if (uiChannels != 0)
			{
				ScavAPI.Data.RawValueCollection arrScreening = new ScavAPI.Data.RawValueCollection();
				arrScreening.CurrentType = ScavAPI.Data.EType.typeStructure;
				// Each channel consumes 4 + 4 + 4 bytes, so two channels read 24 bytes after the
				// 8-byte header, 32 bytes in all from the start index.
				for (UInt16 i = 0; i < uiChannels; i++)
				{
					ScavAPI.Data.RawValueStructure structChannel = new ScavAPI.Data.RawValueStructure();
					structChannel.Add("Frequency", new ScavAPI.Data.RawValueEx(GetS15Fixed16Number(_bytes, iIndex)));
					iIndex += 4;
					structChannel.Add("Angle", new ScavAPI.Data.RawValueEx(GetS15Fixed16Number(_bytes, iIndex)));
					iIndex += 4;
					UInt32 uiShape = GetUInt32(_bytes, iIndex);
					ScavAPI.Data.AlternateDesc descShape = new ScavAPI.Data.AlternateDesc();
					descShape.Values.Add(new ScavAPI.Data.RawValueEx("Unknown", (object)(UInt32)0));
					descShape.Values.Add(new ScavAPI.Data.RawValueEx("Printer default", (UInt32)1));
					descShape.Values.Add(new ScavAPI.Data.RawValueEx("Round", (UInt32)2));
					descShape.Values.Add(new ScavAPI.Data.RawValueEx("Diamond", (UInt32)3));
					descShape.Values.Add(new ScavAPI.Data.RawValueEx("Ellipse", (UInt32)4));
					descShape.Values.Add(new ScavAPI.Data.RawValueEx("Line", (UInt32)5));
					descShape.Values.Add(new ScavAPI.Data.RawValueEx("Square", (UInt32)6));
					descShape.Values.Add(new ScavAPI.Data.RawValueEx("Cross", (UInt32)7));
					// Shape codes 0 to 7 have names; any other code is still stored as the default
					// value.
					descShape.DefaultValue = new ScavAPI.Data.RawValueEx(uiShape);
					structChannel.Add("SpotShape", new ScavAPI.Data.RawValueEx(descShape));
					iIndex += 4;
					arrScreening.Add(new ScavAPI.Data.RawValueEx(structChannel));
				}
				structValue.Add("ScreeningChannels", new ScavAPI.Data.RawValueEx(arrScreening));
			}

			return structValue;
		}
	}
}
