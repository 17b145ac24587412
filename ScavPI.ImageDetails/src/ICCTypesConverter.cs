/*
 * Dispatches ICC tag data by its 4-character type signature to a converter registered in a static
 * table that all instances share. Data whose signature has no converter is returned as raw binary.
 */
using System;
using System.Text;
using SelveVia.ScavAPI.Collections;

namespace SelveVia.ScavPI.ImageDetails
{
	public class ICCTypesConverter : ICCValueConverterBase
	{
        protected static SonicStringKeyCollection m_aConverters = new SonicStringKeyCollection();

        public static int Add(string sSignature, ICCValueConverterBase _converter)
        {
            // A signature that is already registered keeps its first converter, and the current
            // count is returned instead.
            if (!m_aConverters.IsExists(sSignature))
            {
                return m_aConverters.Add(sSignature, _converter);
            }
            
            return m_aConverters.Count;
        }

        public static ICCValueConverterBase Get(string sSignature)
        {
            return (ICCValueConverterBase)m_aConverters[sSignature];
        }

		protected override object Convert(object objValue, out ScavAPI.Data.EType type, ConvertDirection _direction)
		{
			if (objValue is string)
			{
				byte[] arrBytes = GetByteArray((string)objValue);
				string strType = GetString(arrBytes, 0, 4);

				ICCValueConverterBase converter = Get(strType);
				if (converter != null)
				{
                    // Decoding starts at the converter's own Padding offset within the bytes
                    // GetBytes returns for offset 4, past the signature.
                    return converter.ConvertToValue(GetBytes(arrBytes, 4), converter.Padding, out type);
				}
				else
				{
					type = ScavAPI.Data.EType.typeBinary;
					return new ScavAPI.Data.RawValueBinary(arrBytes);
				}
			}
            return base.Convert(objValue, out type); 
		}
	}
}
