/*
 * Holds one map: a set of decks, each a grid of MapChips addressed [yi][xi], plus gangway slots,
 * the humans on it split by type, and the buildings listed per model id. The constructor creates
 * every chip up front with its back links, so every in-range cell already has a chip. Build places
 * a Building on one chip and files it under its model id. GetTypeMapChips and GetGangwayChip read
 * those lists back in build order.
 */
namespace main.game
{
	using java.util;

	public class Map
	{
		public class RouteNode
		{
			public int cost_;
			public int flag_;
		}

		public class Deck
		{
			// [yi][xi]
			public MapChip[][] mapchips_;
		}

		public Deck[] deck_;
		public int[][] gangway_;
		public Vector allHumans_ = new Vector();
		// One list for each human type: 0 crew, 1 customer, 2 vehicle.
		public Vector[] humans_ = { new Vector(), new Vector(), new Vector() };
		// The buildings of each model id.
		public Vector[] modelTable_;

		public Map(int decks, int width, int height, int gangways, int models)
		{
			deck_ = new Deck[decks];
			for (int d = 0; d < decks; d++)
			{
				deck_[d] = new Deck();
				deck_[d].mapchips_ = new MapChip[height][];
				for (int yi = 0; yi < height; yi++)
				{
					deck_[d].mapchips_[yi] = new MapChip[width];
					for (int xi = 0; xi < width; xi++)
					{
						MapChip chip = new MapChip();
						chip.map_ = this;
						chip.deck_ = d;
						chip.xi_ = xi;
						chip.yi_ = yi;
						deck_[d].mapchips_[yi][xi] = chip;
					}
				}
			}
			gangway_ = new int[gangways][];
			for (int i = 0; i < gangways; i++)
			{
				gangway_[i] = new int[8];
			}
			modelTable_ = new Vector[models];
			for (int i = 0; i < models; i++)
			{
				modelTable_[i] = new Vector();
			}
		}

		/// <summary>
		/// The model id must be below the model count given to the constructor, or modelTable_ has
		/// no list for it.
		/// </summary>
		public Building Build(ChipModel model, int deck, int xi, int yi)
		{
			Building building = new Building();
			building.model_ = model;
			building.mapchip_ = deck_[deck].mapchips_[yi][xi];
			building.mapchip_.building_ = building;
			modelTable_[model.id_].AddElement(building);
			return building;
		}

		/// <summary>
		/// The buildings whose model is of the given type.
		/// </summary>
		public Building[] GetTypeMapChips(int type)
		{
			Vector vector = new Vector();
			// Walks the model ids in ascending order, so the results come grouped by model and in
			// build order within each model.
			for (int i = 0; i < modelTable_.Length; i++)
			{
				for (int j = 0; j < modelTable_[i].Size(); j++)
				{
					Building building = (Building)modelTable_[i].ElementAt(j);
					if (building.model_.type_ == type)
					{
						vector.AddElement(building);
					}
				}
			}
			Building[] result = new Building[vector.Size()];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = (Building)vector.ElementAt(i);
			}
			return result;
		}

		/// <summary>
		/// The chip of the n-th building of the model, or null.
		/// </summary>
		public MapChip GetGangwayChip(int modelId, int n)
		{
			// Only an n past the end gives null.
			if (n >= modelTable_[modelId].Size())
			{
				return null;
			}
			return ((Building)modelTable_[modelId].ElementAt(n)).mapchip_;
		}

		/// <summary>
		/// The n-th crew member, or null.
		/// </summary>
		public Human GetWorker(int n)
		{
			// humans_[0] holds the crew.
			if (n >= humans_[0].Size())
			{
				return null;
			}
			return (Human)humans_[0].ElementAt(n);
		}
	}
}
