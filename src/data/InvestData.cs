/*
 * Carries only an id, which GetIndustryCountry maps to a country.
 */
namespace main.data
{
	public class InvestData
	{
		public int id_;
	}
}
