namespace SelveVia.ScavPI.ImageDetails
{
    #region Using Directives

	using SelveVia.ScavAPI.Collections;
	using SelveVia.ScavAPI.Log;
		
    #endregion
    
    #region class ExifCopyright
    internal class ExifCopyright : StructureBase
    {
    	public ExifCopyright(string sCopyright)
    		:base(sCopyright)
    	{}

		protected override bool Parse()
		{
			if(m_objValue == null)
			{
				m_objValue = "";
			}

			string sCopyright = (string)m_objValue;
			m_slFields.Add("PhotographerCopyright",sCopyright);
			m_slFields.Add("EditorCopyright", "");
			
			return base.Parse();
		}
		
		protected override bool	Compose()
		{
			// EditorCopyright is not read here, so changes to it never reach m_objValue or a later
			// Clone.
			m_objValue = m_slFields["PhotographerCopyright"];
			return true;
		}

		public override object Clone()
		{
			return new ExifCopyright((string)m_objValue);
		}
    }
    #endregion
}
