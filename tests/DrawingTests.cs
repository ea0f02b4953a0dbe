using System;
using System.IO;
using kairo.unity.ui;
using main;
using main.game;
using Xunit;

public class DrawingTests
{
	private AppData app_ = new AppData();
	private Graphics g_ = new Graphics();

	[Fact]
	public void DrawDancerTakesTheColumnOffsetInXAndTheRowOffsetInY()
	{
		app_.DrawDancer(g_, 5, 6, 10, 0, 0);
		Assert.Equal(new string[] { "DrawImage 5,6 from 58,120 29x120" }, g_.drawn_);
	}
}
