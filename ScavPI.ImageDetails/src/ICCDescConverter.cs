/*
 * Decodes an ICC text description element, whose ASCII string comes first. In String text mode
 * only that ASCII text is returned. Otherwise a structure also carries the Unicode and ScriptCode
 * strings read from the fields that follow.
 */
using System;
using System.Text;

namespace SelveVia.ScavPI.ImageDetails
{
	public class ICCDescConverter : ICCValueConverterBase
	{
		public override object ConvertToValue(byte[] _bytes, int iIndex, out ScavAPI.Data.EType type)
		{
			UInt32 uiCount = GetUInt32(_bytes, iIndex);
			iIndex += 4;
			// The count includes the terminating null, so one byte fewer is decoded; with a count
			// of 5, four characters are read and iIndex then skips all 5.
			string strASCIIInvariantDescription = System.Text.Encoding.ASCII.GetString(_bytes, iIndex, (int)uiCount - 1);
			iIndex += (int)uiCount;

			if (m_TextMode == ICCTextMode.String)
			{
				type = ScavAPI.Data.EType.typeString;
				return strASCIIInvariantDescription;
			}
			else
			{
				type = ScavAPI.Data.EType.typeStructure;
				ScavAPI.Data.RawValueStructure structResult = new ScavAPI.Data.RawValueStructure();

				structResult.Add("ASCII", new ScavAPI.Data.RawValueEx(strASCIIInvariantDescription));

				UInt32 uiUnicodeLanguageCode = GetUInt32(_bytes, iIndex);
				iIndex += 4;
				uiCount = GetUInt32(_bytes, iIndex);
				iIndex += 4;
				System.Text.Encoding encoding = System.Text.Encoding.GetEncoding((int)uiUnicodeLanguageCode);
				// A Unicode count of 0 gives an empty string instead of a decode with length -1.
				if (uiCount != 0)
				{
					strASCIIInvariantDescription = encoding.GetString(_bytes, iIndex, (int)uiCount - 1);
				}
				else
				{
					strASCIIInvariantDescription = "";
				}
				iIndex += (int)uiCount;
				structResult.Add("Unicode", new ScavAPI.Data.RawValueEx(strASCIIInvariantDescription));

				UInt16 uiScriptCode = GetUInt16(_bytes, iIndex);
				iIndex += 2;
				Byte uiCount8 = _bytes[iIndex];
				iIndex++;
				// The ScriptCode length is a single byte after the 16-bit script code, and its
				// terminator is likewise not decoded.
				if (uiCount8 > 0)
				{
					strASCIIInvariantDescription = System.Text.Encoding.ASCII.GetString(_bytes, iIndex, uiCount8 - 1);
				}
				else
				{
					strASCIIInvariantDescription = "";
				}
				structResult.Add("ScriptCode", new ScavAPI.Data.RawValueEx(strASCIIInvariantDescription));

				return structResult;
			}
		}
	}
}
