/*
 * Checks voyage behaviour of `AppData`: ship popularity, leaving port, stepping the schedule, leg
 * progress, bus calls and diplomatic talks. Each test sets `save_.ints` slots, characters, maps or
 * countries directly, calls one or two `AppData` methods, then asserts on the changed state.
 * `Customer` builds customers on the first map tied to a home building, so the departure tests can
 * check where those customers are sent back to.
 */
using java.util;
using main;
using main.data;
using main.form;
using main.game;
using Xunit;

public class VoyageTests
{
	/// <summary>
	/// xUnit builds a new instance for each Fact, so every test starts from a fresh `AppData` and
	/// no change carries over to another test.
	/// </summary>
	private AppData app_ = new AppData();

	[Fact]
	public void ShipPopularityCountsOnlyFoundNormalCustomers()
	{
		// fan_ 10 gives 3 and fan_ 30 gives 4; customer 2 is not met yet, and a judge is no normal customer.
		app_.characters_[0].state_ = 2;
		app_.characters_[0].fan_ = 10;
		app_.characters_[5].state_ = 1;
		app_.characters_[5].fan_ = 30;
		app_.characters_[2].fan_ = 10;
		// The judge is found and has the same `fan_` as customer 0, so counting judges would push
		// the total above 7.
		Character judge = app_.characters_[AppData.CHARA_JUDGEMENTS];
		judge.state_ = 2;
		judge.fan_ = 10;
		app_.countryData_[0].people_ = new int[] { 0, 5, 2, judge.id_ };
		Assert.Equal(7, app_.GetShipPopularity(0));
	}

	[Fact]
	public void DepartureAnnouncesTheNextPortOnceAndSendsExcursionCustomersHome()
	{
		Building home = (Building)app_.maps_[0].modelTable_[1].FirstElement();
		Building excursion = app_.maps_[1].Build(app_.chipModels_[AppData.CHIP_EXCURSION], 0, 6, 6);
		Human visiting = Customer(home);
		visiting.visit_ = excursion;
		Human heading = Customer(home);
		heading.SetTarget(app_.maps_[1], 0, 6, 6, 0);
		Human queued = Customer(home);
		queued.queueType_ = 0;
		queued.queueModelId_ = AppData.CHIP_EXCURSION;
		Human atTheater = Customer(home);
		atTheater.queueType_ = 0;
		atTheater.queueModelId_ = AppData.CHIP_THEATER;
		// A nonzero start value lets the test see departure clear slot 46; calling
		// `DeparturePort(true)` later leaves 80 there instead.
		app_.save_.ints[46] = 5;
		app_.DeparturePort();
		app_.DepartureSignal();
		// Both `DeparturePort` and `DepartureSignal` run, yet only one popup may exist, so the
		// next-port announcement is not queued twice.
		Assert.Equal(1, app_.popupMessages_.Size());
		Assert.Equal("<co=000080>Cira</co>へ向けて出港します", ((object[])app_.popupMessages_.ElementAt(0))[1]);
		Assert.Equal(0, app_.save_.ints[46]);
		Assert.Null(visiting.visit_);
		Assert.Same(home.model_, visiting.targetModel_);
		Assert.Same(home.model_, heading.targetModel_);
		// Only the excursion queue is dropped to -1; the theater queue of `atTheater` keeps its
		// type 0.
		Assert.Equal(-1, queued.queueType_);
		Assert.Equal(0, atTheater.queueType_);
		app_.DeparturePort(true);
		Assert.Equal(80, app_.save_.ints[46]);
	}

	private Human Customer(Building home)
	{
		Human human = app_.CreateHuman(app_.maps_[0], 1, 0);
		human.home_ = home;
		return human;
	}

	[Fact]
	public void DepartureEvensGangwaysFreesRoomsSendsTheWorkerToTheSecondGangwayAndBreaksUpGuidedGroups()
	{
		Map ship = app_.maps_[0];
		// Nonzero counts at index 6 of both gangway rows make the later index-0 checks show that
		// departure rewrote these rows.
		ship.gangway_[0][6] = 3;
		ship.gangway_[1][6] = 5;
		Building room = (Building)ship.modelTable_[1].FirstElement();
		room.reserve_ = true;
		Human guide = app_.CreateHuman(ship, 0, 0);
		guide.workType_ = 1;
		guide.followers_ = new Vector();
		Human member = app_.CreateHuman(ship, 1, 1);
		member.follow_ = guide;
		guide.followers_.AddElement(member);
		app_.DeparturePort();
		Assert.Equal(2, ship.gangway_[0][0]);
		Assert.Equal(0, ship.gangway_[1][0]);
		Assert.False(room.reserve_);
		// The worker of the second map must aim at deck chip [10][5], which is reached by
		// reference through `mapchips_`.
		Assert.Same(app_.maps_[1].deck_[0].mapchips_[10][5], app_.maps_[1].GetWorker(0).target_);
		Assert.Equal(0, guide.followers_.Size());
		Assert.Null(member.follow_);
		// Besides emptying the group, departure must set this speech-bubble value on the guide.
		Assert.Equal(38, guide.fukidashi_);
		Assert.True(app_.frmGame_.resetOffscreen_);
	}

	[Fact]
	public void ScheduleStepsOverTheEmptyPlanEntryAndWrapsToTheStartPort()
	{
		Building tree = (Building)app_.maps_[0].modelTable_[64].FirstElement();
		// The first step from a fresh save moves slot 48 to 1, and it also changes the look of the
		// first building in table 64.
		app_.MoveNextSchedule();
		Assert.Equal(1, app_.save_.ints[48]);
		Assert.Equal(2, app_.GetNextPort());
		Assert.Equal(1, tree.look_);
		app_.save_.ints[48] = 5;
		app_.save_.ints[53] = 7;
		// From the leg after entry 2, the stay at the -1 entry and the leg after it are both stepped over.
		app_.MoveNextSchedule();
		Assert.Equal(0, app_.save_.ints[48]);
		Assert.Equal(0, app_.save_.ints[53]);
		app_.save_.ints[48] = 4;
		Assert.Equal(0, app_.GetNextPort());
		Assert.Equal(0, app_.GetStartPort());
		Assert.True(app_.IsStartPort());
		// Slot 42 at 2 makes `IsStartPort` false, and the port-in and port-out lengths are read in
		// that same state.
		app_.save_.ints[42] = 2;
		Assert.False(app_.IsStartPort());
		Assert.Equal(880, app_.GetPortInLength());
		Assert.Equal(770, app_.GetPortOutLength());
	}

	[Fact]
	public void NextPortProgressCountsThousandthsOfTheLegAcrossMidnight()
	{
		app_.save_.ints[52] = 64800;
		app_.save_.ints[50] = 72000;
		Assert.Equal(181, app_.GetNextPortProgress());
		// This reading is smaller than the start value 64800, yet progress rises from 181 to 636,
		// so the elapsed time is counted across the wrap and does not go negative.
		app_.save_.ints[50] = 3600;
		Assert.Equal(636, app_.GetNextPortProgress());
	}

	[Fact]
	public void ANewBusEndsOnStateNineAndAReusedOneUnloadsAtTheStop()
	{
		// A new bus goes to the third human list of the second map at 22,11,2, and script entry 1
		// holds the step {2, 9}.
		Human bus = app_.CallBus();
		Assert.Same(bus, app_.maps_[1].humans_[2].FirstElement());
		Assert.Equal(new int[] { 22, 11, 2 }, new int[] { bus.x_, bus.y_, bus.z_ });
		Assert.Equal(new int[] { 2, 9 }, (int[])bus.script_.ElementAt(1));
		// Passing the existing bus returns that same object and adds the unloading steps, and the
		// human list still holds one entry.
		Assert.Same(bus, app_.CallBus(bus));
		Assert.Equal(new int[] { 0, 154, 55, 0 }, (int[])bus.script_.ElementAt(2));
		Assert.Equal(new int[] { 1, 10 }, (int[])bus.script_.ElementAt(3));
		Assert.Equal(1, app_.maps_[1].humans_[2].Size());
		// `GetExecTourBus` finds the bus only once it is in state 11.
		Assert.Null(app_.GetExecTourBus());
		bus.ChangeState(11);
		Assert.Same(bus, app_.GetExecTourBus());
	}

	[Fact]
	public void DiplomaticRelationsBringsTheTwoNearestClosedCountriesIntoTalks()
	{
		// With no country in talks, country 0 opens talks with countries 1 and 2; country 3 stays
		// at state 0.
		SubForm form = app_.DiplomaticRelations(app_.countryData_[0]);
		Assert.Equal(48, form.id_);
		Assert.Equal(new int[] { 1, 2 }, form.list1_);
		Assert.Equal(1, app_.countryData_[2].state_);
		Assert.Equal(0, app_.countryData_[3].state_);
		Assert.Same(form, app_.subForms_.ElementAt(0));
	}

	[Fact]
	public void DiplomaticRelationsOnlyTopsUpToTwoCountriesInTalks()
	{
		// Country 4 is already in talks, so only one more country is added to bring the list up to
		// two, with 4 first.
		app_.countryData_[4].ChangeState(1);
		app_.countryData_[0].diplomaticRelations_ = new int[] { 0, 1, 1, 1, 1 };
		int[] talks = app_.DiplomaticRelations(app_.countryData_[0]).list1_;
		Assert.Equal(2, talks.Length);
		Assert.Equal(4, talks[0]);
		Assert.Equal(1, app_.countryData_[talks[1]].state_);
	}
}
