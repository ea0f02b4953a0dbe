namespace main.form
{
	public class MyFormBase
	{
		/// <summary>
		/// Puts args[i] where &lt;i&gt; stands in text; no translation table ships, so the text stays as given.
		/// </summary>
		public static string LT(string text, params object[] args)
		{
			for (int i = 0; i < args.Length; i++)
			{
				text = text.Replace("<" + i + ">", args[i].ToString());
			}
			return text;
		}
	}
}
