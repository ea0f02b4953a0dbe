/*
 * Checks what the drawing helpers of a fresh AppData send to a recording Graphics, whose drawn_
 * list holds one text line per call. Also checks the route dump and the sea patterns. xUnit makes
 * a new instance per test, so each test starts from its own game.
 */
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
		// The placeholder sheet has 8 columns of 29x120 cells. Cell 10 sits at column 10 % 8 = 2
		// and row 10 / 8 = 1, which gives the source 58,120.
		Assert.Equal(new string[] { "DrawImage 5,6 from 58,120 29x120" }, g_.drawn_);
	}

	[Fact]
	public void GadgetIconsDrawTheFrameThenTheGadgetInsideAClip()
	{
		app_.DrawIcon(g_, 0, 0, 102);
		// The expected order is the frame, a 12x12 clip 2 pixels inside it, the gadget sprite, and
		// then the clip popped again.
		Assert.Equal(new string[] { "DrawImage 0,0 from 112,32 16x16", "ClipRect 2,2 12x12", "DrawImage 9,12 from 0,0 16x16", "PopClip" }, g_.drawn_);
	}

	[Fact]
	public void CommonIconsAndRankLettersComeFromTheCommonSheet()
	{
		app_.DrawIcon(g_, 0, 0, 3);
		app_.DrawRankIcon(g_, 10, 20, 6);
		Assert.Equal(new string[] { "DrawImage 0,0 from 48,0 16x16", "DrawImage 10,20 from 112,32 16x16", "DrawStringBold Ｓ 12,23 ffff00/808020" }, g_.drawn_);
	}

	[Fact]
	public void PrintNodeMapMarksStartGoalGoalBuildingBlockedNodesAndCosts()
	{
		Map port = app_.maps_[1];
		// Chip 0,1 now shares the building of the goal chip 0,0, so it prints as ○.
		port.deck_[0].mapchips_[0][1].building_ = port.deck_[0].mapchips_[0][0].GetBuilding();
		Map.RouteNode[][] nodes = new Map.RouteNode[2][];
		for (int i = 0; i < nodes.Length; i++)
		{
			nodes[i] = new Map.RouteNode[] { new Map.RouteNode(), new Map.RouteNode(), new Map.RouteNode() };
		}
		// A flagged node at int.MaxValue prints as blocked, like the unflagged default nodes. A
		// cost of 123 prints as 12.
		nodes[1][1].cost_ = int.MaxValue;
		nodes[1][1].flag_ = 1;
		nodes[1][2].cost_ = 123;
		nodes[1][2].flag_ = 1;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		AppData.PrintNodeMap(port, 0, nodes, 0, 1, 0, 0);
		Assert.Equal(string.Join(Environment.NewLine, "", "nodeMap:0,1 -> 0,0", "  ◎  ○  ■", "  ☆  ■  12", "", ""), output.ToString());
	}

	[Fact]
	public void SeaPatternsTakeTheDayOrNightFrameShiftedOneSpriteWidthEachInStaggeredRows()
	{
		// An opaque pixel at the top left of the night frame's cell; odd rows start half a chip left, so it
		// lands at x 22 of row 1.
		app_.resChip_.img[0].SetPixels(44, 0, 1, 1, new UnityEngine.Color[] { new UnityEngine.Color { a = 1 } }, 0);
		// At noon the day cell 0 is used. Pattern 1, shifted one 44-pixel sprite width, reaches
		// into cell 1 and shows the marked pixel.
		app_.save_.ints[50] = 12 * 3600;
		app_.CreateSeaImagePattern();
		Assert.Equal(3, app_.imgSeaPattern_.Length);
		Assert.Equal(0f, app_.imgSeaPattern_[0].GetPixel(22, 1).a);
		Assert.Equal(1f, app_.imgSeaPattern_[1].GetPixel(22, 1).a);
		app_.save_.ints[50] = 20 * 3600;
		// Slot 68 turns the time effect on, so at 20:00 pattern 0 takes the night cell itself.
		app_.save_.ints[68] = 1;
		app_.RedrawSeaImagePattern();
		Assert.Equal(1f, app_.imgSeaPattern_[0].GetPixel(22, 1).a);
		Assert.Equal(0f, app_.imgSeaPattern_[0].GetPixel(0, 1).a);
		Assert.True(app_.canvas_.IsLinearFilterEnable());
	}

	[Fact]
	public void TheSeaDarkensAtNightOnlyWithTheTimeEffect()
	{
		// 20:00 falls in the night range (18:00 onward), yet the day colour holds until slot 68
		// enables the time effect.
		app_.save_.ints[50] = 20 * 3600;
		Assert.Equal(0x3bd2fd, app_.GetSeaColor());
		app_.save_.ints[68] = 1;
		Assert.True(app_.IsTimeEffectEnable());
		Assert.Equal(0x0e3950, app_.GetSeaColor());
		app_.save_.ints[50] = 12 * 3600;
		Assert.Equal(0x3bd2fd, app_.GetSeaColor());
	}
}
