/*
 * Pins down the arithmetic helpers: the union of {x, y, w, h} rectangles, the rounding of sine
 * motion and floats, and index picks from a weight list.
 */
using main;
using Xunit;

public class MotionAndRectTests
{
	private AppData app_ = new AppData();

	[Fact]
	public void CompositeRectIsTheBoundingBoxAndANullSideGivesTheOther()
	{
		// The union of 2..12 × 0..20 and 5..30 × -5..5 is 2..30 × -5..20, which gives width 28 and
		// height 25.
		Assert.Equal(new int[] { 2, -5, 28, 25 }, app_.CompositeRect(new int[] { 2, 0, 10, 20 }, new int[] { 5, -5, 25, 10 }));
		Assert.Equal(new short[] { -3, 1, 8, 5 }, app_.CompositeRect(new short[] { -3, 4, 2, 2 }, new short[] { 1, 1, 4, 1 }));
		int[] rect = { 1, 2, 3, 4 };
		// A null side gives back the other array itself, not a copy.
		Assert.Same(rect, app_.CompositeRect(null, rect));
		Assert.Same(rect, app_.CompositeRect(rect, null));
	}

	[Fact]
	public void RotaryMotionAndRoundFloatRoundHalfAwayFromZero()
	{
		// This fits 5 × sin 30° = 2.5 rounded away from zero to 3, with 210° mirroring it to -3.
		Assert.Equal(3, app_.RotaryMotion(30, 5));
		Assert.Equal(-3, app_.RotaryMotion(210, 5));
		Assert.Equal(0, app_.RotaryMotion(0, 5));
		Assert.Equal(3, app_.RoundFloat(2.5f));
		Assert.Equal(-3, app_.RoundFloat(-2.5f));
		Assert.Equal(-2, app_.RoundFloat(-2.4f));
	}

	[Fact]
	public void RandomChoicePicksByWeight()
	{
		Assert.Equal(1, app_.RandomChoice(new int[] { 0, 1, 0 }));
	}

	[Fact]
	public void RandomChoiceGivesMinusOneWhenNothingCanBePicked()
	{
		Assert.Equal(-1, app_.RandomChoice(null));
		Assert.Equal(-1, app_.RandomChoice(new int[0]));
		Assert.Equal(-1, app_.RandomChoice(new int[] { 0, 0 }));
		// A total past the real sum lets every draw land past the last weight.
		Assert.Equal(-1, app_.RandomChoice(new int[] { 0 }, 3));
	}
}
