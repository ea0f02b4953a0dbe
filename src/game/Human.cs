/*
 * Keeps one moving figure on a map: its type, its buildings, its current target chip and queue,
 * its group links, and a script of commands stored as int arrays. SetTarget turns a deck, column
 * and row into a MapChip and caches the model of that chip's building, and ReturnHome feeds
 * SetTarget from the home building's chip. Group links run both ways, with follow_ on each
 * follower and followers_ on the leader, so DissolveGroup and LeaveGroupMember update both sides
 * together. Dispose drops the script and the map.
 */
namespace main.game
{
	using java.util;

	public class Human
	{
		public Map map_;
		// 0 crew, 1 customer, 2 vehicle.
		public int type_;
		public int chara_;
		public int state_;
		public int deck_;
		public int flag_;
		public int workType_;
		public int customerType_;
		public Human vehicle_;
		public Human follow_;
		public Vector followers_;
		public Building home_;
		public Building workshop_;
		public Building visit_;
		public Building excursion_;
		public int x_;
		public int y_;
		public int z_;
		public MapChip target_;
		// -1 = none.
		public int targetType_ = -1;
		public ChipModel targetModel_;
		// -1 = none.
		public int queueType_ = -1;
		public int queueModelId_;
		// -1 = none.
		public int inviteInvest_ = -1;
		// Commands run in order: {0, x, y, z} move, {1, wait} dump passengers, {2, state} change state.
		public Vector script_ = new Vector();
		public int fukidashi_;
		public int fukidashiTime_;

		public Human(Map map, int type, int charaIndex)
		{
			map_ = map;
			type_ = type;
			chara_ = charaIndex;
		}

		public void ChangeState(int state)
		{
			state_ = state;
		}

		public void SetPosition(int x, int y, int z)
		{
			x_ = x;
			y_ = y;
			z_ = z;
		}

		public void SetTarget(Map map, int deck, int xi, int yi, int type)
		{
			// The grid is indexed [yi][xi], so the row comes first.
			target_ = map.deck_[deck].mapchips_[yi][xi];
			targetType_ = type;
			Building building = target_.GetBuilding();
			targetModel_ = (building != null) ? building.model_ : null;
		}

		public void ClearTarget()
		{
			target_ = null;
			targetType_ = -1;
			targetModel_ = null;
		}

		public void ClearQueue()
		{
			queueType_ = -1;
		}

		public void AddCommandMove(int x, int y, int z)
		{
			script_.AddElement(new int[] { 0, x, y, z });
		}

		public void AddCommandDumpPassenger(int wait)
		{
			script_.AddElement(new int[] { 1, wait });
		}

		public void AddCommandState(int state)
		{
			script_.AddElement(new int[] { 2, state });
		}

		public void ClearScript()
		{
			script_.RemoveAllElements();
		}

		public void SetFukidashi(int id, int time)
		{
			fukidashi_ = id;
			fukidashiTime_ = time;
		}

		public void DissolveGroup()
		{
			// followers_ stays null until a Vector is assigned, so this needs a human that leads a
			// group.
			for (int i = 0; i < followers_.Size(); i++)
			{
				((Human)followers_.ElementAt(i)).follow_ = null;
			}
			followers_.RemoveAllElements();
		}

		public void LeaveGroupMember()
		{
			// This needs a leader, and the leader's list drops this human by reference, since
			// Human does not override Equals.
			follow_.followers_.RemoveElement(this);
			follow_ = null;
		}

		/// <summary>
		/// Leaves its visit and queue and heads for its home's chip, when it has one.
		/// </summary>
		public void ReturnHome()
		{
			visit_ = null;
			ClearQueue();
			if (home_ != null)
			{
				MapChip chip = home_.mapchip_;
				SetTarget(chip.map_, chip.deck_, chip.xi_, chip.yi_, 0);
			}
		}

		public void InviteInvestFinish()
		{
			inviteInvest_ = -1;
		}

		public void Dispose()
		{
			// Any later call that touches script_ or map_ fails, for example SetTarget through
			// ReturnHome.
			script_ = null;
			map_ = null;
		}
	}
}
