/*
 * Structure type that only hands its constructor value to StructureBase.
 */
namespace SelveVia.ScavPI.ImageDetails
{
	#region using Directives
	using SelveVia.ScavAPI.Data;
	using SelveVia.ScavAPI.Log;
	#endregion
	
	internal class CanonCategories : StructureBase
	{
		public CanonCategories (object objValue)
			: base (objValue)
		{
		}
	}
}
