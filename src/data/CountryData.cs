namespace main.data
{
	public class CountryData
	{
		public string name_;
		// 0 closed, 1 in talks, 2 opened.
		public int state_;
		public int[] people_;
		// Relation level 1..9 to each country (0 to itself).
		public int[] diplomaticRelations_;

		public void ChangeState(int state)
		{
			state_ = state;
		}
	}
}
