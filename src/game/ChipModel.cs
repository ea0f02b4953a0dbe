/*
 * Its id indexes Map.modelTable_, and GetTypeMapChips filters on its type.
 */
namespace main.game
{
	public class ChipModel
	{
		public int id_;
		public int type_;
		public int seb_;

		public ChipModel(int id, int type, int seb)
		{
			id_ = id;
			type_ = type;
			seb_ = seb;
		}
	}
}
