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
		Assert.Equal(1, app_.allHumans_.Size());
		Assert.Equal(0, map.allHumans_.Size());
		Assert.Equal(0, map.humans_[1].Size());
		Assert.Null(app_.frmGame_.focus_);
		Assert.False(app_.frmGame_.trackingFocus_);
		Assert.Null(leader.map_);
	}
}
