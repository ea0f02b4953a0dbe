using kairo.unity.ui;
using kairo.unity.util;

namespace main
{
	using data;
	using form;
	using game;
	using java.util;
	using java.lang;

	public partial class AppData
	{
		public const int CHIP_THEATER = 40;
		public const int CHIP_EXCURSION = 41;
		public const int CHIP_ROADWAY_EXIT = 145;
		public const int CHIP_BUS_STOP = 146;
		// The four judges stand in characters_ from this index on.
		public const int CHARA_JUDGEMENTS = 6;
		public const int FLAG_EXPL_BUILD = 4;
		public const int FLAG_EXPL_CUSTOMER_FOLLOW = 8;
		// [section 0..3][category]
		public static readonly int[][] EXAM_SCORE_MAX = { new int[] { 10, 20, 30 }, new int[] { 20, 30, 40 }, new int[] { 30, 40, 50 }, new int[] { 40, 50, 60 } };
		// [rank F..S][0 = stars]
		public static readonly int[][] EXAM_RANK_PARAM = { new int[] { 0 }, new int[] { 0 }, new int[] { 1 }, new int[] { 1 }, new int[] { 2 }, new int[] { 2 }, new int[] { 3 } };

		public SaveData save_;
		public SaveData sysSave_;
		public CountryData[] countryData_;
		public Character[] characters_;
		public ChipModel[] chipModels_;
		public ItemData[] itemData_;
		public int[] visitModelReverseTable_;
		public Map[] maps_;
		public int[] cruisePlan_;
		public Vector allHumans_ = new Vector();
		public FrmGame frmGame_;
		public Canvas canvas_;
		public Res resGame_;
		public Res resGadget_;
		public Res resCom_;
		public Res resChip_;
		public Image[] imgSeaPattern_;
		public int[] compositeRect_ = new int[4];
		public short[] compositeRectShort_ = new short[4];
		public int examChara_;
		public int examSection_;
		public int[] examScore_ = new int[3];
		public int[] examMaxScore_ = new int[3];
		public int[] examVoteCount_ = new int[5];
		public ExamLogRecord[] examLog_ = new ExamLogRecord[10];
		// The best rank won in each of the four sections.
		public int[] greatestExamRank_ = new int[4];
		// Each entry is {type, text}, in the order they were added.
		public Vector popupMessages_ = new Vector();
		public Vector subForms_ = new Vector();
		private System.Random random_ = new System.Random();

		public int Random(int n)
		{
			return random_.Next(n);
		}

		/// <summary>
		/// Pixel centre of a cell on the staggered diamond grid of 44 x 22 chips: odd rows sit half a chip right.
		/// </summary>
		public int[] GetCellCenter(int xi, int yi)
		{
			return new int[] { xi * 44 + (yi % 2) * 22 + 22, yi * 11 + 11 };
		}

		/// <summary>
		/// Time of day in seconds.
		/// </summary>
		public int GetTime()
		{
			return save_.ints[50];
		}

		public bool CheckNightTime()
		{
			int time = GetTime();
			return time < 6 * 3600 || time >= 18 * 3600;
		}

		public void AddPopupMessage(int type, string text)
		{
			popupMessages_.AddElement(new object[] { type, text });
		}

		public void Push(SubForm subForm)
		{
			subForms_.AddElement(subForm);
		}

		public int[] IntegerVectorToIntAry(Vector vector)
		{
			int[] result = new int[vector.Size()];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = ((JInteger)vector.ElementAt(i)).IntValue();
			}
			return result;
		}
	}
}
