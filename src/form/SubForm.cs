/*
 * A form record with an id and one int list, queued by AppData.Push.
 */
namespace main.form
{
	public class SubForm
	{
		public int id_;
		public int[] list1_;

		public SubForm(int id)
		{
			id_ = id;
		}
	}
}
