/*
 * Turns an integer value into three named option fields from GetBit indices 0, 1 and 2, then lets
 * base.Parse finish; Clone copies the stored integer into a new instance, with null first replaced
 * by 0.
 */
namespace SelveVia.ScavPI.ImageDetails
{
	#region namespace
		using SelveVia.ScavAPI.Collections;
		using SelveVia.ScavAPI.Data;
		using SelveVia.ScavAPI.Log;

  	#endregion

	#region class TiffT4Options
	internal class TiffT4Options : StructureBase
	{
		public TiffT4Options(int iT4Options)
			: base(iT4Options)
		{}
		
   		#region	Overrides		
		protected override bool Parse()
		{
			if(m_objValue == null)
			{
				m_objValue = 0;
			}
			
			m_slFields.Add("Two-Dimensional encoding",GetBit(0));
			m_slFields.Add("Uncompressed", GetBit(1));
			m_slFields.Add("Fill bits added", GetBit(2));
					
			return base.Parse();
		}

		public override object Clone()
		{
			return new TiffT4Options((int)m_objValue);
		}
		#endregion
	}
	#endregion
}
