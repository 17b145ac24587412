/*
 * Structure type whose only member passes the given value to StructureBase's constructor.
 */
namespace SelveVia.ScavPI.ImageDetails
{
	#region using Directives
	using SelveVia.ScavAPI.Data;
	using SelveVia.ScavAPI.Log;
	#endregion
	
	internal class CanonFlashBits : StructureBase
	{
		public CanonFlashBits (object objValue)
		:base (objValue)
		{
		}
	}
}
