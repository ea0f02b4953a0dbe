/*
 * A deck cell that knows its map, deck and grid place, and Map.Build sets its building.
 */
namespace main.game
{
	public class MapChip
	{
		public Map map_;
		public int deck_;
		public int xi_;
		public int yi_;
		public Building building_;

		public Building GetBuilding()
		{
			return building_;
		}
	}
}
