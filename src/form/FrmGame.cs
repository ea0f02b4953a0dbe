namespace main.form
{
	using game;

	public class FrmGame : MyFormBase
	{
		public int state_;
		public Human focus_;
		public bool trackingFocus_;
		public Human catchHuman_;
		// Set when the offscreen picture must be drawn again.
		public bool resetOffscreen_;

		public void ChangeState(int state)
		{
			state_ = state;
		}

		public void ResetOffscreen()
		{
			resetOffscreen_ = true;
		}
	}
}
