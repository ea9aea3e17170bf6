/*
 * Pairs a display name with a provider object of any type.
 */
namespace SYMELOR.Desktop
{
	public class  MapProviderPair
	{
		public object Provider;
		public string ProviderName;

		public MapProviderPair(string name, object obj)
		{
			Provider = obj;
			ProviderName = name;
		}
	}
}
