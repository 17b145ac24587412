/*
 * Decodes ICC colour-profile tag data into typed raw values for display. Each converter takes
 * either a byte array or a string of space-separated decimal byte values. The base Convert turns a
 * string into bytes and hands both forms to the virtual ConvertToValue at offset zero, which the
 * tag-specific subclasses override to read their own layout; other subclasses override Convert
 * itself and never reach ConvertToValue. Multi-byte numbers are read big-endian through shared
 * helpers for integers, fixed-point numbers, dates and XYZ triples. TextMode is static, so a
 * change to it reaches every converter at once.
 */
namespace SelveVia.ScavPI.ImageDetails
{
	public class ICCValueConverterBase : ConverterBase
	{
		protected int m_iPadding = 4;

		protected static ICCTextMode m_TextMode = ICCTextMode.String;

		public static ICCTextMode TextMode
		{
			get
			{
				return m_TextMode;
			}
			set
			{
				m_TextMode = value;
			}
		}
		public int Padding
		{
			get
			{
				return m_iPadding;
			}
			set
			{
				m_iPadding = value;
			}
		}

		/// <summary>
		/// Turns text such as "12 0 255 " into the bytes {12, 0, 255}. Characters other than digits
		/// and spaces are skipped, so "1a2 " gives 12. A number is stored only when a space follows
		/// it, so digits after the last space are not kept. Two spaces in a row make byte.Parse see
		/// an empty string and throw, as does any number above 255.
		/// </summary>
		protected byte[] GetByteArray(string sValue)
		{
			System.Collections.Generic.List<byte> bytes = new System.Collections.Generic.List<byte>();

			string sValidChars = "0123456789 ";
			string sNumber = "";

			for(int i1 = 0 ; i1 < sValue.Length ; ++i1)
			{
				if(sValidChars.IndexOf(sValue[i1]) != -1)
				{
					if(sValue[i1] == ' ')
					{
						bytes.Add(byte.Parse(sNumber));
						sNumber = "";
					}
					else
						sNumber += sValue[i1];
				}
			}

			return bytes.ToArray();
		}

		/// <summary>
		/// Returns iLength bytes from iIndex in reverse order. The integer readers pass the result
		/// to BitConverter, which reads in host byte order, so on a little-endian host this decodes
		/// a big-endian field: bytes 01 02 become 02 01 and read as 0x0102 = 258.
		/// </summary>
		protected byte[] Reverse(byte[] _bytes, int iIndex, int iLength)
		{
			byte[] _value = new byte[iLength];

			for(int i1 = 0 ; i1 < iLength ; ++i1)
			{
				_value[i1] = _bytes[iIndex+iLength-i1-1];
			}

			return _value;
		}

		protected byte[] GetBytes(byte[] _bytes, int iIndex)
		{
			return GetBytes(_bytes, iIndex, _bytes.Length-iIndex);
		}

		/// <summary>
		/// Copies iCount bytes from iIndex into a new array, and the two-argument form copies to
		/// the end; a range past the array throws IndexOutOfRangeException.
		/// </summary>
		protected byte[] GetBytes(byte[] _bytes, int iIndex, int iCount)
		{
			byte[] _value = new byte[iCount];

			for(int i1 = 0 ; i1 < iCount ; ++i1)
			{
				_value[i1] = _bytes[iIndex+i1];
			}

			return _value;
		}

		protected string GetString(byte[] _bytes)
		{
			return GetString(_bytes, 0);
		}

		protected string GetString(byte[] _bytes, int iIndex)
		{
			return GetString(_bytes, iIndex, _bytes.Length - iIndex);
		}

		/// <summary>
		/// Encoding.Default depends on the runtime and system, so non-ASCII bytes may decode
		/// differently between machines.
		/// </summary>
		protected string GetString(byte[] _bytes, int iIndex, int iCount)
		{
			return System.Text.Encoding.Default.GetString(_bytes,iIndex,iCount);
		}

		/// <summary>
		/// Rounds to iCount decimals by formatting and reparsing: with iCount 5 the format is
		/// ".00000", so 1.2345678 becomes the text "1.23457" and then 1.23457. Both steps use the
		/// current culture, so the decimal separator matches.
		/// </summary>
		protected double FixDouble(double dValue, int iCount)
		{
			string sFormatValue = "";

			for(int i1 = 0 ; i1 < iCount ; ++i1)
				sFormatValue += "0";

			sFormatValue = '.' + sFormatValue;
			string sValue = dValue.ToString(sFormatValue);

			return double.Parse(sValue);
		}

		protected short GetInt16(byte[] _bytes, int iIndex)
		{
			byte[] bytes = Reverse(_bytes,iIndex,2);
			return System.BitConverter.ToInt16(bytes,0);
		}


		protected ushort GetUInt16(byte[] _bytes, int iIndex)
		{
			byte[] bytes = Reverse(_bytes,iIndex,2);
			return System.BitConverter.ToUInt16(bytes,0);
		}


		protected int GetInt32(byte[] _bytes, int iIndex)
		{
			byte[] bytes = Reverse(_bytes,iIndex,4);
			return System.BitConverter.ToInt32(bytes,0);
		}


		protected uint GetUInt32(byte[] _bytes, int iIndex)
		{
			byte[] bytes = Reverse(_bytes,iIndex,4);
			return System.BitConverter.ToUInt32(bytes,0);
		}

		/// <summary>
		/// Signed 16.16 fixed point: a signed big-endian integer part plus an unsigned fraction
		/// over 65536, rounded to five decimals. Bytes 00 01 80 00 give 1 + 32768/65536 = 1.5; FF
		/// FF 80 00 give -1 + 0.5 = -0.5.
		/// </summary>
		protected double GetS15Fixed16Number(byte[] _bytes, int iIndex)
		{
			short _intpart = GetInt16(_bytes, iIndex);
			ushort _fractpart = GetUInt16(_bytes, iIndex+2);
			return FixDouble(_intpart + _fractpart/65536.0,5);
		}

		/// <summary>
		/// The integer part is unsigned here, so FF FF 00 00 gives 65535 rather than -1.
		/// </summary>
		protected double GetU16Fixed16Number(byte[] _bytes, int iIndex)
		{
			ushort _intpart = GetUInt16(_bytes, iIndex);
			ushort _fractpart = GetUInt16(_bytes, iIndex+2);
			return FixDouble(_intpart + _fractpart/65536.0,5);
		}

		/// <summary>
		/// Reads six big-endian 16-bit fields, 12 bytes in all, in the order year, month, day,
		/// hour, minute, second. System.DateTime throws ArgumentOutOfRangeException for impossible
		/// values such as month zero, which ICCDateTimeConverter catches.
		/// </summary>
		protected ScavAPI.Common.DateTimeEx GetDateTime(byte[] _bytes, int iIndex)
		{
			ushort Year         = GetUInt16(_bytes, iIndex);
			ushort Month        = GetUInt16(_bytes, iIndex+2);
			ushort Day          = GetUInt16(_bytes, iIndex+4);
			ushort Hour         = GetUInt16(_bytes, iIndex+6);
			ushort Minute       = GetUInt16(_bytes, iIndex+8);
			ushort Second       = GetUInt16(_bytes, iIndex+10);
            return new ScavAPI.Common.DateTimeEx(new System.DateTime(Year, Month, Day, Hour, Minute, Second));
		}

		/// <summary>
		/// Three signed 16.16 numbers at offsets 0, 4 and 8 fill a structure keyed X, Y and Z.
		/// </summary>
		protected ScavAPI.Data.RawValueStructure GetXYZNumber(byte[] _bytes, int iIndex)
		{
			ScavAPI.Data.RawValueStructure _values = new ScavAPI.Data.RawValueStructure();

			_values.Add("X",new ScavAPI.Data.RawValueEx(GetS15Fixed16Number(_bytes, iIndex)));
			_values.Add("Y",new ScavAPI.Data.RawValueEx(GetS15Fixed16Number(_bytes, iIndex+4)));
			_values.Add("Z",new ScavAPI.Data.RawValueEx(GetS15Fixed16Number(_bytes, iIndex+8)));

			return _values;
		}

		/// <summary>
		/// Without a count, every whole 4-byte group from iIndex to the end is read; integer
		/// division drops leftover bytes, so 10 bytes give two values.
		/// </summary>
		protected ScavAPI.Data.RawValueCollection GetS15Fixed16Array(byte[] _bytes, int iIndex)
		{
			return GetS15Fixed16Array(_bytes,iIndex,(_bytes.Length - iIndex) / 4);
		}

		protected ScavAPI.Data.RawValueCollection GetS15Fixed16Array(byte[] _bytes, int iIndex, int iCount)
		{
			ScavAPI.Data.RawValueCollection _values = new ScavAPI.Data.RawValueCollection();
			_values.CurrentType = ScavAPI.Data.EType.typeNumeric;

			for(uint iLoop1 = (uint)iCount, _offset = 0; _offset < iLoop1 ; ++_offset)
			{
				_values.Add(new ScavAPI.Data.RawValueEx(GetS15Fixed16Number(_bytes, iIndex)));
				iIndex += 4;
			}

			return _values;
		}

		protected ScavAPI.Data.RawValueCollection GetU16Fixed16Array(byte[] _bytes, int iIndex)
		{
			return GetU16Fixed16Array(_bytes,iIndex,(_bytes.Length - iIndex) / 4);
		}

		protected ScavAPI.Data.RawValueCollection GetU16Fixed16Array(byte[] _bytes, int iIndex, int iCount)
		{
			ScavAPI.Data.RawValueCollection _values = new ScavAPI.Data.RawValueCollection();
			_values.CurrentType = ScavAPI.Data.EType.typeNumeric;

			for(uint iLoop1 = (uint)iCount, _offset = 0; _offset < iLoop1 ; ++_offset)
			{
				_values.Add(new ScavAPI.Data.RawValueEx(GetU16Fixed16Number(_bytes, iIndex)));
				iIndex += 4;
			}

			return _values;
		}

		/// <summary>
		/// Strings and byte arrays both reach ConvertToValue from offset zero. Any other object is
		/// returned unchanged and reported as a string type, and the direction is not consulted.
		/// </summary>
		protected override object Convert(object objValue, out ScavAPI.Data.EType type, ConvertDirection _direction)
		{
			type = ScavAPI.Data.EType.typeString;
			byte[] bytes;

			if(objValue is string)
			{
				bytes = GetByteArray(objValue as string);
				return ConvertToValue(bytes,0,out type);
			}
			else if(objValue is byte[])
			{
				bytes = (byte[])objValue;
				return ConvertToValue(bytes,0,out type);
			}
			return objValue;
		}

		/// <summary>
		/// Subclasses override this to decode their layout from iIndex; this default defers to the
		/// two-argument Convert inherited from ConverterBase.
		/// </summary>
		public virtual object ConvertToValue(byte[] _bytes, int iIndex, out ScavAPI.Data.EType type)
		{
		    return Convert(_bytes,out type);
		}
	}

	public class BinaryValueConverter : ICCValueConverterBase
	{
		protected override object Convert(object objValue, out ScavAPI.Data.EType type, ConvertDirection _direction)
		{
			byte[] bytes;

			if(objValue is string)
			{
				bytes = GetByteArray(objValue as string);
				type = ScavAPI.Data.EType.typeBinary;
				return new ScavAPI.Data.RawValueBinary(bytes);
			}
			else if(objValue is byte[])
			{
				bytes = (byte[])objValue;
				type = ScavAPI.Data.EType.typeBinary;
				return new ScavAPI.Data.RawValueBinary(bytes);
			}
			else
			{
				type = ScavAPI.Data.EType.typeString;
				return objValue;
			}
		}
	}

	public class StringValueConverter : ICCValueConverterBase
	{
		/// <summary>
		/// Input that is neither a string nor a byte array yields an empty string instead of an
		/// exception.
		/// </summary>
		protected override object Convert(object objValue, out ScavAPI.Data.EType type, ConvertDirection _direction)
		{
			byte[] bytes = null;

			if(objValue is string)
			{
				bytes = GetByteArray(objValue as string);
			}

			if(objValue is byte[])
			{
				bytes = (byte[])objValue;
			}

			type = ScavAPI.Data.EType.typeString;
			return (bytes != null) ? GetString(bytes) : "";
		}
	}

	public class BooleanValueConverter : ICCValueConverterBase
	{
		protected override object Convert(object objValue, out ScavAPI.Data.EType type, ConvertDirection _direction)
		{
			byte[] bytes = null;

			if(objValue is string)
			{
				bytes = GetByteArray(objValue as string);
			}

			if(objValue is byte[])
			{
				bytes = (byte[])objValue;
			}

			type = ScavAPI.Data.EType.typeBool;
			// True only when the first byte is exactly 1; an empty array, another input type or a
			// first byte of 2 all give false.
			return (bytes != null && bytes.Length > 0 && bytes[0] == 1);
		}
	}

	public class ICCProfileFlagsConverter : ICCValueConverterBase
	{
		protected override object Convert(object objValue, out ScavAPI.Data.EType type, ConvertDirection _direction)
		{
			// Unlike the other converters, this one takes the flags as a number or numeric string,
			// not as bytes. A value of 3 sets both entries below to true; 2 sets only the second.
			uint _flags = System.Convert.ToUInt32(objValue);

			type = ScavAPI.Data.EType.typeStructure;
			ScavAPI.Data.RawValueStructure _values = new ScavAPI.Data.RawValueStructure();

			// 1st bit on embedded profile
			_values.Add("Embedded Profile",new ScavAPI.Data.RawValueEx(((_flags & 0x0001) == 0x0001)));

			// 2nd bit if embedded profile can be used independently from embedded color data
			_values.Add("Profile cannot be used independently from the embedded colour data",new ScavAPI.Data.RawValueEx(((_flags >> 1) & 0x0001) == 0x0001));

			return _values;
		}
	}

	public class ICCDeviceAttributesConverter : ICCValueConverterBase
	{
		protected override object Convert(object objValue, out ScavAPI.Data.EType type, ConvertDirection _direction)
		{
			byte[] bytes = null;

			if(objValue is string)
			{
				bytes = GetByteArray(objValue as string);
			}

			if(objValue is byte[])
			{
				bytes = (byte[])objValue;
			}

			// Reads the first two bytes big-endian, so the input must be a string or byte array
			// holding at least two bytes. Each of the four lowest bits becomes a two-choice
			// description whose default is that bit: bytes 00 05 give Transparency, Glossy,
			// Negative and Color for keys 1 to 4.
			ushort _attributes = GetUInt16(bytes,0);
			type = ScavAPI.Data.EType.typeStructure;

			ScavAPI.Data.RawValueStructure _profileAttributes = new ScavAPI.Data.RawValueStructure();

			ScavAPI.Data.AlternateDesc _attributeType = new ScavAPI.Data.AlternateDesc();

			_attributeType.Values.Add(new ScavAPI.Data.RawValueEx("Reflective",(object)(ushort)0));
			_attributeType.Values.Add(new ScavAPI.Data.RawValueEx("Transparency", (ushort)1));
			_attributeType.DefaultValue = new ScavAPI.Data.RawValueEx((ushort)((_attributes >> 0) & 0x0001));
			_profileAttributes.Add("1",new ScavAPI.Data.RawValueEx(_attributeType));

			_attributeType = new ScavAPI.Data.AlternateDesc();
			_attributeType.Values.Add(new ScavAPI.Data.RawValueEx("Glossy",(object)(ushort)0));
			_attributeType.Values.Add(new ScavAPI.Data.RawValueEx("Matte", (ushort)1));
			_attributeType.DefaultValue = new ScavAPI.Data.RawValueEx((ushort)((_attributes >> 1) & 0x0001));
			_profileAttributes.Add("2",new ScavAPI.Data.RawValueEx(_attributeType));

			_attributeType = new ScavAPI.Data.AlternateDesc();
			_attributeType.Values.Add(new ScavAPI.Data.RawValueEx("Positive",(object)(ushort)0));
			_attributeType.Values.Add(new ScavAPI.Data.RawValueEx("Negative", (ushort)1));
			_attributeType.DefaultValue = new ScavAPI.Data.RawValueEx((ushort)((_attributes >> 2) & 0x0001));
			_profileAttributes.Add("3",new ScavAPI.Data.RawValueEx(_attributeType));

			_attributeType = new ScavAPI.Data.AlternateDesc();
			_attributeType.Values.Add(new ScavAPI.Data.RawValueEx("Color",(object)(ushort)0));
			_attributeType.Values.Add(new ScavAPI.Data.RawValueEx("Black & White", (ushort)1));
			_attributeType.DefaultValue = new ScavAPI.Data.RawValueEx((ushort)((_attributes >> 3) & 0x0001));
			_profileAttributes.Add("4",new ScavAPI.Data.RawValueEx(_attributeType));

			return _profileAttributes;
		}
	}

	public class ICCDateTimeConverter : ICCValueConverterBase
	{
		/// <summary>
		/// If the bytes are too short or hold an impossible date, the exception is logged and the
		/// whole input array is returned as binary instead.
		/// </summary>
		public override object ConvertToValue(byte[] _bytes, int iIndex, out ScavAPI.Data.EType type)
		{
            try
            {
                type = ScavAPI.Data.EType.typeDateTime;
                return GetDateTime(_bytes, iIndex);
            }
            catch (System.Exception ex)
            {
                ScavAPI.Log.Log.FMLog.WriteLogException(ex);
            }
            type = ScavAPI.Data.EType.typeBinary;
            return _bytes;
		}
	}

	public class ICCTextConverter : ICCValueConverterBase
	{
		public override object ConvertToValue(byte[] _bytes, int iIndex, out ScavAPI.Data.EType type)
		{
            type = ScavAPI.Data.EType.typeString;
			// Stops before the array's last byte, so a trailing zero terminator is left out: bytes
			// 61 62 00 from index 0 give "ab".
			return System.Text.Encoding.ASCII.GetString(_bytes,iIndex,_bytes.Length-1-iIndex);
		}
	}

	public class ICCSigConverter : ICCValueConverterBase
	{
		public override object ConvertToValue(byte[] _bytes, int iIndex, out ScavAPI.Data.EType type)
		{
            type = ScavAPI.Data.EType.typeString;
			return GetString(_bytes,iIndex,_bytes.Length-iIndex);
		}
	}

	public class ICCDataConverter : ICCValueConverterBase
	{
		public override object ConvertToValue(byte[] _bytes, int iIndex, out ScavAPI.Data.EType type)
		{
			// A leading big-endian 16-bit flag chooses the form of the rest: zero means text,
			// anything else raw binary. Marshal.SizeOf of ushort is 2, so bytes 00 00 41 42 give
			// the text "AB".
			ushort _flags = GetUInt16(_bytes,iIndex);
			iIndex += System.Runtime.InteropServices.Marshal.SizeOf(_flags.GetType());

			if(_flags == 0)
			{
                type = ScavAPI.Data.EType.typeString;
				return GetString(_bytes,iIndex,_bytes.Length-iIndex);
			}
			else
			{
                type = ScavAPI.Data.EType.typeBinary;
				return new ScavAPI.Data.RawValueBinary(GetBytes(_bytes,iIndex));
			}
		}
	}

	public class ICCXYZConverter : ICCValueConverterBase
	{
		public override object ConvertToValue(byte[] _bytes, int iIndex, out ScavAPI.Data.EType type)
		{
            type = ScavAPI.Data.EType.typeStructure;
			return GetXYZNumber(_bytes,iIndex);
		}
	}

	public class ICCCurvConverter : ICCValueConverterBase
	{
		public override object ConvertToValue(byte[] _bytes, int iIndex, out ScavAPI.Data.EType type)
		{
			// The leading 32-bit field is skipped; the entry count comes from the remaining
			// length, one big-endian 16-bit value per two bytes. Four header bytes plus six more
			// give three entries, and an odd last byte is ignored.
			uint _flags = GetUInt32(_bytes,iIndex);
			iIndex += 4;

            type = ScavAPI.Data.EType.typeArray;
			ScavAPI.Data.RawValueCollection _values = new ScavAPI.Data.RawValueCollection();
			_values.CurrentType = ScavAPI.Data.EType.typeFloating;

			for(uint iLoop1 = (uint)(_bytes.Length-iIndex) / 2, _offset = 0; _offset < iLoop1 ; ++_offset)
			{
				_values.Add(new ScavAPI.Data.RawValueEx(GetUInt16(_bytes, iIndex)));
				iIndex += 2;
			}
			return _values;
		}
	}

	public class ICCsf32Converter : ICCValueConverterBase
	{
		public override object ConvertToValue(byte[] _bytes, int iIndex, out ScavAPI.Data.EType type)
		{
            type = ScavAPI.Data.EType.typeArray;
			return GetS15Fixed16Array(_bytes,iIndex);
		}
	}

	public class ICCMeasConverter : ICCValueConverterBase
	{
		public override object ConvertToValue(byte[] _bytes, int iIndex, out ScavAPI.Data.EType type)
		{
            // Reads a fixed 28-byte layout from iIndex: observer (4 bytes), backing XYZ (12),
            // geometry (4), flare (4) and illuminant (4). Each index step below must match its
            // field size, or every later field shifts.
            type = ScavAPI.Data.EType.typeStructure;
			ScavAPI.Data.RawValueStructure _values = new ScavAPI.Data.RawValueStructure();

			uint iEnum = GetUInt32(_bytes, iIndex);
			ScavAPI.Data.AlternateDesc _altDesc = new ScavAPI.Data.AlternateDesc();
			_altDesc.Values.Add(new ScavAPI.Data.RawValueEx("Unknown",(object)(uint)0));
			_altDesc.Values.Add(new ScavAPI.Data.RawValueEx("CIE 1931", (uint)1));
			_altDesc.Values.Add(new ScavAPI.Data.RawValueEx("CIE 1964", (uint)2));
			_altDesc.DefaultValue = new ScavAPI.Data.RawValueEx(iEnum);
			_values.Add("Observer",new ScavAPI.Data.RawValueEx(_altDesc));
			iIndex += 4;

			_values.Add("Backing",new ScavAPI.Data.RawValueEx(GetXYZNumber(_bytes,iIndex)));
			iIndex += 12;

			iEnum = GetUInt32(_bytes, iIndex);
			_altDesc = new ScavAPI.Data.AlternateDesc();
			_altDesc.Values.Add(new ScavAPI.Data.RawValueEx("Unknown",(object)(uint)0));
			_altDesc.Values.Add(new ScavAPI.Data.RawValueEx("0/45 or 45/0",(uint)1));
			_altDesc.Values.Add(new ScavAPI.Data.RawValueEx("0/d or d/0",(uint)2));
			_altDesc.DefaultValue = new ScavAPI.Data.RawValueEx(iEnum);
			_values.Add("Geometry",new ScavAPI.Data.RawValueEx(_altDesc));
			iIndex += 4;

			// Flare is scaled by 100 and rounded to three decimals: raw 00 00 80 00 is 0.5 and is
			// stored as 50.
			double fl = GetS15Fixed16Number(_bytes,iIndex);
			fl *= 100;
			fl = FixDouble(fl,3);
			_values.Add("Flare",new ScavAPI.Data.RawValueEx(fl));
			iIndex += 4;

			iEnum = GetUInt32(_bytes, iIndex);
			_altDesc = new ScavAPI.Data.AlternateDesc();
			_altDesc.Values.Add(new ScavAPI.Data.RawValueEx("unknown",(object)(uint)0));
			_altDesc.Values.Add(new ScavAPI.Data.RawValueEx("D50",(uint)1));
			_altDesc.Values.Add(new ScavAPI.Data.RawValueEx("D65",(uint)2));
			_altDesc.Values.Add(new ScavAPI.Data.RawValueEx("D93",(uint)3));
			_altDesc.Values.Add(new ScavAPI.Data.RawValueEx("F2",(uint)4));
			_altDesc.Values.Add(new ScavAPI.Data.RawValueEx("D55",(uint)5));
			_altDesc.Values.Add(new ScavAPI.Data.RawValueEx("A",(uint)6));
			_altDesc.Values.Add(new ScavAPI.Data.RawValueEx("Equi-Power (E)",(uint)7));
			_altDesc.Values.Add(new ScavAPI.Data.RawValueEx("F8",(uint)8));
			_altDesc.DefaultValue = new ScavAPI.Data.RawValueEx(iEnum);
			_values.Add("Illuminant",new ScavAPI.Data.RawValueEx(_altDesc));
			return _values;
		}
	}
}
