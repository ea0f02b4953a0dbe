namespace main.data
{
	public class ItemData
	{
		// Model id of the facility the item is set in.
		public int specialSettingFacility_;
		public int[][] data_;
	}
}
