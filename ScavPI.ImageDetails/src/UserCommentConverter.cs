/*
 * Converts three kinds of image metadata between stored text and editable values: comments with a
 * charset marker, UCS-2 text held as space-separated decimal byte values, and GPS times held as
 * three rational numbers. For comments, GetConvertionDirection picks from the input whether
 * Convert extracts readable text or builds the stored form.
 */
namespace SelveVia.ScavPI.ImageDetails
{
	public class UserCommentConverter : ConverterBase
	{
		/// <summary>
		/// Text beginning with charset= counts as stored and is extracted; any other string is new
		/// text to encode.
		/// </summary>
		protected override ConvertDirection GetConvertionDirection(object objValue)
		{
			if (objValue is string)
			{
				string sValue = (string)objValue;
				sValue.TrimStart();
				if (sValue.StartsWith("charset="))
				{
					return ConvertDirection.Extract;
				}
				else
				{
					return ConvertDirection.Update;
				}
			}
			else
			{
				return ConvertDirection.Extract;
			}
		}

		protected override object Convert(object objValue, out ScavAPI.Data.EType type, ConvertDirection _direction)
		{
			type = ScavAPI.Data.EType.typeString;
			if(objValue == null)
				return "";
			if (objValue is string)
			{
				string sValue = (string)objValue;
				sValue.TrimStart();
				
				if(_direction == ConvertDirection.Extract)
				{
					if(sValue.StartsWith("charset="))
					{
						int iIndex = sValue.IndexOf('"');

						int iIndex2 = sValue.IndexOf('"',iIndex+1);

						// Takes the name between the first two double quotes, then skips the
						// closing quote and the space Update writes after it.
						string sCharSetMode = sValue.Substring(iIndex+1,iIndex2-iIndex-1);

						sValue = sValue.Substring(iIndex2+2);
						if(sCharSetMode == "Unicode")
						{
							byte[] bytes = new byte[sValue.Length];
							// Update wrote each UTF-16 byte as a character, zero bytes as spaces.
							// A space turns back into zero unless the byte before it is already
							// zero, which keeps a real space (20 00). "Hi" stored as "H i " gives
							// bytes 48 00 69 00 and decodes back to "Hi".
							for(int i1 = 0 ; i1 < sValue.Length ; ++i1)
							{
								bytes[i1] = (byte)sValue[i1];
								if(bytes[i1] == ' ' && i1 > 0 && bytes[i1-1] != '\0')
									bytes[i1] = 0;
							}
							sValue = System.Text.Encoding.Unicode.GetString(bytes);
						}
					}
					return sValue;
				}
				else if(_direction == ConvertDirection.Update)
				{
					// Each UTF-16 little-endian byte becomes one character, zeros as spaces, after
					// the marker that GetConvertionDirection later detects.
					byte[] bytes = System.Text.Encoding.Unicode.GetBytes(sValue);
					sValue = "charset=\"Unicode\" ";
					foreach(byte b in bytes)
						sValue += (b == 0) ? (char)32 : (char)b;
					return sValue;
				}
			}
			return Convert(objValue,out type);
		}
	}

	public class UCS2StringConverter : ConverterBase
	{
		protected override object Convert(object objValue, out ScavAPI.Data.EType type, ConvertDirection _direction)
		{
			type = ScavAPI.Data.EType.typeString;

			if(objValue == null)
				return "";

			// Digit-and-space input is read as decimal bytes and decoded as UTF-16, and an empty
			// string gives an empty string. Any other character or a parse failure takes the
			// encoding path below.
			bool bSuccess = true;

			try
			{
				string sStringValue = (string)objValue;
				System.Collections.Generic.List<byte> bytes = new System.Collections.Generic.List<byte>();

				string sValidChars = "0123456789 ";
				string sValue = "";

				for(int i1 = 0 ; i1 < sStringValue.Length ; ++i1)
				{
					if(sValidChars.IndexOf(sStringValue[i1]) == -1)
					{
						bSuccess = false;
						break;
					}

					if(sStringValue[i1] == ' ')
					{
						bytes.Add(byte.Parse(sValue));
						sValue = "";
					}
					else
						sValue += sStringValue[i1];
				}

				if(bSuccess)
				{
					sStringValue = System.Text.Encoding.Unicode.GetString(bytes.ToArray());
					return sStringValue;
				}
			}
			catch
			{
				bSuccess = false;
			}

			// Writes the UTF-16 bytes as spaced decimal numbers ending with "0 0", a zero 16-bit
			// terminator: "A" becomes "65 0 0 0".
			if(!bSuccess)
			{
				string sStringValue = (string)objValue;
				string sValue = "";
				byte[] bytes = System.Text.Encoding.Unicode.GetBytes(sStringValue);

				for(int i1 = 0 ; i1 < bytes.Length ; ++i1)
				{
					if(sValue != "")
						sValue += ' ';
					sValue += bytes[i1];
				}
				if(sValue != "")
					sValue += ' ';
				sValue += "0 0";
				return sValue;
			}
			return Convert(objValue,out type);
		}
	}

	public class GPSTimeStampConverter : ConverterBase
	{
		protected override object Convert(object objValue, out ScavAPI.Data.EType type, ConvertDirection _direction)
		{
			type = ScavAPI.Data.EType.typeDateTime;
			string sDefault = "00:00:00";
			string sValidChars = "0123456789 /";

			if(objValue is ScavAPI.Common.DateTimeEx)
			{
				System.DateTime dt = ((ScavAPI.Common.DateTimeEx)objValue).DateTime;
				type = ScavAPI.Data.EType.typeString;
				return dt.Hour + "/1 " + dt.Minute + "/1 " + dt.Second + "/1";
			}

			if(objValue is string)
			{
				try
				{
					System.Collections.Generic.List<string> _params = new System.Collections.Generic.List<string>();

					string sStringValue = (string)objValue;
					string sValue = "";

					// The appended space flushes the last token, and runs of spaces add no empty
					// tokens.
					sStringValue = sStringValue.Trim() + ' ';
					for(int i1 = 0 ; i1 < sStringValue.Length ; ++i1)
					{
						if(sValidChars.IndexOf(sStringValue[i1]) == -1)
						{
							return new ScavAPI.Common.DateTimeEx(sDefault);
						}

						if(sStringValue[i1] == ' ')
						{
							if(sValue != "")
							{
								_params.Add(sValue);
								sValue = "";
							}
						}
						else
							sValue += sStringValue[i1];
					}

					if(sValue != "")
						_params.Add(sValue);

					// Missing parts count as zero, so "12/1" alone gives 12:00:00.
					while(_params.Count < 3)
						_params.Add("0/1");

					sStringValue = "";
					foreach(string s1 in _params)
					{
						sValue = s1;

						int iIndex = sValue.IndexOf('/');
						if(iIndex == -1)
							return new ScavAPI.Common.DateTimeEx(sDefault);

						string sTemp1 = sValue.Substring(0,iIndex);
						string sTemp2 = sValue.Substring(iIndex+1,sValue.Length - iIndex - 1);

						// A zero denominator is taken as 1, and each quotient is floored and
						// padded to two digits: 4599/100 gives 45. A part without a slash returns
						// the default time, and a number that fails to parse is logged and also
						// yields the default.
						double dblParam1 = System.UInt32.Parse(sTemp1);
						double dblParam2 = System.UInt32.Parse(sTemp2);

						if(dblParam2 == 0)
							dblParam2 = 1;

						double dblRes = dblParam1/dblParam2;
	
						if(sStringValue != "")
							sStringValue += ':';
						sStringValue += System.Math.Floor(dblRes).ToString("00");
					}

					return new ScavAPI.Common.DateTimeEx(sStringValue);
				}
				catch(System.Exception ex)
				{
                    ScavAPI.Log.Log.FMLog.WriteLogException(ex);
				}
			}

			return new ScavAPI.Common.DateTimeEx(sDefault);
		}
	}
}
