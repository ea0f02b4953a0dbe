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

		/// <summary>
		/// Starts a new game at the first port of the plan.
		/// </summary>
		public AppData()
		{
			save_ = new SaveData(69);
			sysSave_ = new SaveData(14);
			cruisePlan_ = new int[] { 0, 2, 3, -1 };
			save_.ints[42] = cruisePlan_[0];
			string[] names = { "Alba", "Bora", "Cira", "Dora", "Elia" };
			characters_ = new Character[CHARA_JUDGEMENTS + 4];
			// The customers cover every gender and age, each one a head and a body donor.
			for (int i = 0; i < CHARA_JUDGEMENTS; i++)
			{
				characters_[i] = new Character(i, "Guest " + i, 1 | FLAG_EXPL_CUSTOMER_FOLLOW | 2048, i % 2, i / 2, i % names.Length);
			}
			for (int i = CHARA_JUDGEMENTS; i < characters_.Length; i++)
			{
				characters_[i] = new Character(i, "Judge " + (i - CHARA_JUDGEMENTS), 1, 0, 0, -1);
			}
			countryData_ = new CountryData[names.Length];
			for (int c = 0; c < names.Length; c++)
			{
				countryData_[c] = new CountryData();
				countryData_[c].name_ = names[c];
				Vector people = new Vector();
				for (int i = 0; i < CHARA_JUDGEMENTS; i++)
				{
					if (characters_[i].hometown_ == c)
					{
						people.AddElement(new JInteger(i));
					}
				}
				countryData_[c].people_ = IntegerVectorToIntAry(people);
				// Each next country along the list is one relation level further.
				countryData_[c].diplomaticRelations_ = new int[names.Length];
				for (int k = 0; k < names.Length; k++)
				{
					countryData_[c].diplomaticRelations_[k] = (k - c + names.Length) % names.Length;
				}
			}
			countryData_[cruisePlan_[0]].ChangeState(2);
			chipModels_ = new ChipModel[150];
			visitModelReverseTable_ = new int[chipModels_.Length];
			for (int i = 0; i < chipModels_.Length; i++)
			{
				// Model 1 is the guest room (type 0); every other model is a facility (type 1).
				chipModels_[i] = new ChipModel(i, (i == 1) ? 0 : 1, i);
				visitModelReverseTable_[i] = -1;
			}
			visitModelReverseTable_[CHIP_THEATER] = 0;
			visitModelReverseTable_[CHIP_EXCURSION] = 1;
			// Item 0 belongs in a guest room; items 1 and 2 are the theater's dances 2 and 3.
			itemData_ = new ItemData[3];
			for (int i = 0; i < itemData_.Length; i++)
			{
				itemData_[i] = new ItemData();
				itemData_[i].specialSettingFacility_ = (i == 0) ? 1 : CHIP_THEATER;
				itemData_[i].data_ = new int[][] { new int[] { i + 1 } };
			}
			// Map 0 is the ship, map 1 the port.
			maps_ = new Map[] { new Map(2, 8, 16, 2, chipModels_.Length), new Map(1, 8, 16, 0, chipModels_.Length) };
			maps_[0].Build(chipModels_[1], 0, 1, 1);
			maps_[0].Build(chipModels_[64], 1, 2, 2);
			maps_[1].Build(chipModels_[144], 0, 0, 0);
			maps_[1].Build(chipModels_[CHIP_ROADWAY_EXIT], 0, 7, 0);
			maps_[1].Build(chipModels_[CHIP_BUS_STOP], 0, 3, 4);
			maps_[1].Build(chipModels_[137], 0, 1, 10);
			maps_[1].Build(chipModels_[137], 0, 5, 10);
			CreateHuman(maps_[1], 0, 0);
			resGame_ = new Res(1, 16, 1, 29, 120, 8);
			resGadget_ = new Res(1, 1, 8, 16, 16, 1);
			resCom_ = new Res(130, 100, 1, 16, 16, 10);
			resChip_ = new Res(chipModels_.Length, 2, 1, 44, 22, 5);
			frmGame_ = new FrmGame();
			canvas_ = new Canvas();
		}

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
