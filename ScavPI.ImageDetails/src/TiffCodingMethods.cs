/*
 * Turns an integer value into seven named coding-method fields, one for each GetBit index from 0
 * through 6, then lets base.Parse finish; Clone rebuilds a new instance from the stored integer.
 */
namespace SelveVia.ScavPI.ImageDetails
{
	#region namespace

	using SelveVia.ScavAPI.Collections;
	using SelveVia.ScavAPI.Data;
	using SelveVia.ScavAPI.Log;
	
  	#endregion

	#region class TiffCodingMethods
	internal class TiffCodingMethods : StructureBase
	{
		public TiffCodingMethods(int iCodingMethods)
			:base(iCodingMethods)
		{}

		#region	Overrides		
		protected override bool Parse()
		{
			// A null value is set to 0 first, so Clone's cast to int after Parse finds a number
			// rather than null.
			if(m_objValue == null)
			{
				m_objValue = 0;
			}
			m_slFields.Add("Unspecified compression", GetBit(0));
			m_slFields.Add("Modified Huffman", GetBit(1));
			m_slFields.Add("Modified Read", GetBit(2));
			m_slFields.Add("Modified MR", GetBit(3));
			m_slFields.Add("JBIG", GetBit(4));
			m_slFields.Add("Baseline JPEG", GetBit(5));
			m_slFields.Add("JBIG color", GetBit(6));
			
			return base.Parse();
		}

		public override object Clone()
		{
			return new TiffCodingMethods((int)m_objValue);
		}
		#endregion
	}
	#endregion
}
