/*
 * Declares a class that adds no members, so all its behaviour comes from ICCValueConverterBase.
 */
namespace SelveVia.ScavPI.ImageDetails
{
	public class ICCPseqConverter : ICCValueConverterBase
	{
	}
}
