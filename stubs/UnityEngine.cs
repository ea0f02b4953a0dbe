// Stand-in for the Unity engine, which is not here: only the colour struct the game uses.
namespace UnityEngine
{
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;
	}
}
