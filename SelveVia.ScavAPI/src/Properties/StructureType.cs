namespace SelveVia.ScavAPI.Properties
{
	using SelveVia.ScavAPI.Collections;

	/// <summary>
	/// The properties of a structure's fields, by field name.
	/// </summary>
	public class StructureType : SonicNameValueCollectionBase
	{
		public CustomPropertyBase this[int iIndex]
		{
			get { return (CustomPropertyBase)m_alObjects[iIndex]; }
		}
	}
}
