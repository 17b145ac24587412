/*
 * Declares an options type with no state and only an empty public constructor.
 */
namespace SelveVia.ScavAPI.Common
{
	public class SourceOptions
	{
		public SourceOptions()
		{
		}
	}
}
