namespace main.game
{
	using java.util;

	public class Building
	{
		public ChipModel model_;
		public MapChip mapchip_;
		public Vector humans_ = new Vector();
		public bool reserve_;
		// Which of its two looks a tree shows.
		public int look_;

		public void ChangeTree()
		{
			look_ = (look_ + 1) % 2;
		}
	}
}
