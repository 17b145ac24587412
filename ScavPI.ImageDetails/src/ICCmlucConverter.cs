using System;
using System.Text;

namespace SelveVia.ScavPI.ImageDetails
{
	public class ICCmlucConverter : ICCValueConverterBase
	{
		public override object ConvertToValue(byte[] _bytes, int iIndex, out ScavAPI.Data.EType type)
		{
			iIndex += 4;
			type = ScavAPI.Data.EType.typeString;
			// the first record's UTF-16 text: its length, and its offset from the element's type signature
			return System.Text.Encoding.BigEndianUnicode.GetString(_bytes, (int)GetUInt32(_bytes, iIndex + 12) - 4, (int)GetUInt32(_bytes, iIndex + 8));
		}
	}
}
