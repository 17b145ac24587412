/*
 * Turns an integer value into a single Uncompressed field taken from GetBit(1), with no entry for
 * index 0; Clone rebuilds a new instance from the stored integer.
 */
namespace SelveVia.ScavPI.ImageDetails
{
	#region namespace
	
	using SelveVia.ScavAPI.Collections;
	using SelveVia.ScavAPI.Data;
	using SelveVia.ScavAPI.Log;
		
  	#endregion

	#region class TiffT6Options
	internal class TiffT6Options : StructureBase
	{
		public TiffT6Options(int iT6Options)
			: base(iT6Options)
		{}

		#region	Overrides		
		protected override bool Parse()
		{
			if(m_objValue == null)
			{
				m_objValue = 0;
			}
			
			m_slFields.Add("Uncompressed", GetBit(1));
			
			return base.Parse();
		}

		public override object Clone()
		{
			return new TiffT6Options((int)m_objValue);
		}
		#endregion
	}
	#endregion
}
