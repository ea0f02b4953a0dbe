/*
 * Holds one person's data, and the constructor uses the id as the head and as both body parts.
 * Flags are bit masks tested through BitUtil. Judges also carry bit 1, so CheckNormalCustomer
 * leaves out the judge ids 6 to 9 by id rather than by flag.
 */
namespace main.data
{
	using kairo.unity.util;

	public class Character
	{
		public int id_;
		public string name_;
		public int flag_;
		// 2 = found.
		public int state_;
		public int fan_;
		public int gender_;
		public int age_;
		public int head_;
		public int sunglasses_;
		public int[] body_;
		// -1 = none.
		public int hometown_;

		public Character(int id, string name, int flag, int gender, int age, int hometown)
		{
			id_ = id;
			name_ = name;
			flag_ = flag;
			gender_ = gender;
			age_ = age;
			head_ = id;
			body_ = new int[] { id, id };
			hometown_ = hometown;
		}

		public bool Check(int flag)
		{
			return BitUtil.Check(flag_, flag);
		}

		/// <summary>
		/// A customer (bit 1) who is not one of the four judges.
		/// </summary>
		public bool CheckNormalCustomer()
		{
			return Check(1) && (id_ < AppData.CHARA_JUDGEMENTS || id_ >= AppData.CHARA_JUDGEMENTS + 4);
		}
	}
}
