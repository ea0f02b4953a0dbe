/*
 * Checks counts and table look-ups on a fresh game, where only country 0 is opened and no customer
 * is found yet.
 */
using main;
using main.data;
using Xunit;

public class TableTests
{
	private AppData app_ = new AppData();

	[Fact]
	public void CountsTakeOnlyOpenedCountriesAndFoundCustomers()
	{
		app_.countryData_[3].ChangeState(2);
		app_.countryData_[4].ChangeState(1);
		app_.characters_[1].state_ = 2;
		app_.characters_[2].state_ = 1;
		// Countries 0 and 3 count. Country 4 is only in talks, and customer 2, at state 1, is not
		// found.
		Assert.Equal(2, app_.GetTotalFindCountry());
		Assert.Equal(2, app_.GetOpenedCountries());
		Assert.Equal(1, app_.GetTotalFindCUstomer());
	}

	[Fact]
	public void LookUpsGiveMinusOneOrNullOutsideTheirTables()
	{
		Assert.Equal(0, app_.GetVisitModelTableId(AppData.CHIP_THEATER));
		Assert.Equal(-1, app_.GetVisitModelTableId(5));
		Assert.Equal(-1, app_.GetVisitModelTableId(-1));
		Assert.Equal(-1, app_.GetVisitModelTableId(app_.chipModels_.Length));
		app_.save_.ints[59] = 3;
		app_.save_.ints[60] = 4;
		// Investment ids 0 and 1 read their country index from save slots 59 and 60, and id 2
		// gives null.
		Assert.Same(app_.countryData_[3], app_.GetIndustryCountry(new InvestData { id_ = 0 }));
		Assert.Same(app_.countryData_[4], app_.GetIndustryCountry(new InvestData { id_ = 1 }));
		Assert.Null(app_.GetIndustryCountry(new InvestData { id_ = 2 }));
		// Wall frames 22, 24, 7 and 10 give directions 3, 0, 1 and 2, and frame 12 has none.
		Assert.Equal(new int[] { 3, 0, 1, 2, -1 }, new int[] { app_.GetWallDirect(22), app_.GetWallDirect(24), app_.GetWallDirect(7), app_.GetWallDirect(10), app_.GetWallDirect(12) });
		Assert.Equal(2, app_.GetDanceItem(3));
		// Item 0 holds 1 too, but is no theater item.
		Assert.Equal(-1, app_.GetDanceItem(1));
	}

	[Fact]
	public void StarsAddUpTheBestRankOfEachSectionAndPayTenThousandEach()
	{
		app_.greatestExamRank_ = new int[] { 6, 4, 2, 0 };
		// Ranks 6, 4, 2 and 0 give 3 + 2 + 1 + 0 = 6 stars from EXAM_RANK_PARAM, paid at 10000
		// each.
		Assert.Equal(6, app_.GetTotalStar());
		Assert.Equal(60000, app_.GetPrizeBonus());
	}
}
