/*
 * Checks the people side of AppData on fresh games: removing a grouped human, sending a judge to
 * the port by bus, and building a judge's looks. In this setup one human already stands on the
 * port map, customer i has gender i % 2, age i / 2 and hometown i % 5, and only country 0 is
 * opened.
 */
using main;
using main.data;
using main.game;
using Xunit;

public class PeopleTests
{
	private AppData app_ = new AppData();

	[Fact]
	public void RemoveHumanTakesALeaderAndEveryFollowerOutOfAllLists()
	{
		Map map = app_.maps_[0];
		Human leader = app_.CreateHuman(map, 1, 0);
		leader.followers_ = new java.util.Vector();
		for (int i = 0; i < 3; i++)
		{
			Human follower = app_.CreateHuman(map, 1, i + 1);
			follower.follow_ = leader;
			leader.followers_.AddElement(follower);
		}
		app_.frmGame_.focus_ = leader;
		app_.frmGame_.trackingFocus_ = true;
		app_.RemoveHuman(leader);
		// The one human left is the constructor's human on the port. Focus tracking on the removed
		// leader is cleared as well.
		Assert.Equal(1, app_.allHumans_.Size());
		Assert.Equal(0, map.allHumans_.Size());
		Assert.Equal(0, map.humans_[1].Size());
		Assert.Null(app_.frmGame_.focus_);
		Assert.False(app_.frmGame_.trackingFocus_);
		Assert.Null(leader.map_);
	}

	[Fact]
	public void DispatchJudgementStartsTheExamAndSendsTheJudgeByBusToBelowTheStop()
	{
		Character judge = app_.characters_[AppData.CHARA_JUDGEMENTS + 2];
		app_.examScore_[0] = 5;
		app_.examVoteCount_[0] = 3;
		app_.DispatchJudgement(judge);
		Assert.Equal(judge.id_, app_.examChara_);
		// Judge index 2 (id 8) gives section 2, so the maximum scores are row 2 of EXAM_SCORE_MAX.
		Assert.Equal(2, app_.examSection_);
		Assert.Equal(new int[] { 30, 40, 50 }, app_.examMaxScore_);
		Assert.Equal(0, app_.examScore_[0]);
		Assert.Equal(0, app_.examVoteCount_[0]);
		Assert.NotNull(app_.examLog_[9]);
		Human bus = (Human)app_.maps_[1].humans_[2].FirstElement();
		Assert.Equal(new int[] { 0, 176, 110, 0 }, (int[])bus.script_.ElementAt(0));
		Assert.Equal(new int[] { 1, 10 }, (int[])bus.script_.ElementAt(1));
		Human rider = (Human)bus.followers_.FirstElement();
		Assert.Same(bus, rider.vehicle_);
		Assert.Equal(10, rider.state_);
		// The rider rides the bus as a follower in state 10, with the FLAG_EXPL_BUILD bit set.
		Assert.Equal(AppData.FLAG_EXPL_BUILD, rider.flag_ & AppData.FLAG_EXPL_BUILD);
		Assert.Equal("<co=000080>Judge 2</co>さんが向かっています", ((object[])app_.popupMessages_.ElementAt(0))[1]);
	}

	[Fact]
	public void JudgementGeneratorTakesHeadAndBodyFromDonorsOfTheJudgesGenderAndAge()
	{
		Character judge = app_.characters_[AppData.CHARA_JUDGEMENTS];
		app_.JudgementGenerator(0);
		// Customer i has gender i % 2 and age i / 2; only country 0 (customers 0 and 5) is opened.
		Assert.Equal(judge.age_ * 2 + judge.gender_, judge.head_);
		// Country 0 holds customers 0 and 5, so the body comes from customer 0 for gender 0 and
		// from customer 5 for gender 1.
		Assert.Equal((judge.gender_ == 0) ? 0 : 5, judge.body_[0]);
		Assert.Equal(0, judge.hometown_);
	}

	[Fact]
	public void JudgementGeneratorInSectionThreeTakesNoBodyFromTheSecondPortOfThePlan()
	{
		// Plan port 1 is country 2, whose only customer is 2. Forty random draws in section 3 must
		// never give that hometown.
		app_.countryData_[app_.cruisePlan_[1]].ChangeState(2);
		Character judge = app_.characters_[AppData.CHARA_JUDGEMENTS + 3];
		for (int i = 0; i < 40; i++)
		{
			app_.JudgementGenerator(3);
			Assert.NotEqual(app_.cruisePlan_[1], judge.hometown_);
		}
	}
}
