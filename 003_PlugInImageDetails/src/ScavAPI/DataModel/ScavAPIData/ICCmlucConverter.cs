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
			return System.Text.Encoding.ASCII.GetString(_bytes, iIndex, _bytes.Length - 1 - iIndex);
		}
	}
}
