/*
 * Turns an integer image-type value into two named fields, Preview from GetBit(0) and Page from
 * GetBit(1), before base.Parse runs.
 */
namespace SelveVia.ScavPI.ImageDetails
{
	#region namespace

	using SelveVia.ScavAPI.Collections;
	using SelveVia.ScavAPI.Data;
	using SelveVia.ScavAPI.Log;
		
	#endregion
	
	#region class ExifImageType
	internal class ExifImageType :StructureBase
	{
		public ExifImageType(int iImageType)
			:base(iImageType)
		{}
		
		#region	Overrides		
		protected override bool Parse()
		{
			// Null becomes 0, so Clone's int cast after Parse does not meet null.
			if(m_objValue == null)
			{
				m_objValue = 0;
			}
			
			m_slFields.Add("Preview",GetBit(0));
			m_slFields.Add("Page",GetBit(1));
			
			return base.Parse();
		}

		public override object Clone()
		{
			return new ExifImageType((int)m_objValue);
		}
		#endregion
	}
	#endregion
}
