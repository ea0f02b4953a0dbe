/*
 * Builds a single AppData, which sets up a new game, then drives its features one after another
 * and prints one numbered console line per step. Every step shares that object, so the order
 * matters. Save slot 46 is printed after each DeparturePort call. The bus made by CallBus() is
 * handed back to CallBus before its script is read. JudgementGenerator runs before
 * DispatchJudgement on the same judge.
 */
using System;
using kairo.unity.ui;
using main;
using main.data;
using main.game;

/// <summary>
/// Plays the part of the engine that is not here: starts a new game and calls each job once, printing what came
/// back.
/// </summary>
public class Program
{
	public static void Main()
	{
		AppData app = new AppData();
		Console.WriteLine("1 ship popularity of " + app.countryData_[0].name_ + ": " + app.GetShipPopularity(0));
		app.DeparturePort();
		Console.WriteLine("2 departure: " + LastPopup(app) + "; slot 46 " + app.save_.ints[46]);
		app.DeparturePort(true);
		Console.WriteLine("  dock: slot 46 " + app.save_.ints[46]);
		app.MoveNextSchedule();
		Console.WriteLine("3 schedule step " + app.save_.ints[48] + ", next port " + app.GetNextPort() + ", progress " + app.GetNextPortProgress()
			+ ", start port " + app.GetStartPort() + " (here: " + app.IsStartPort() + "), port in/out " + app.GetPortInLength() + "/" + app.GetPortOutLength());
		Human bus = app.CallBus();
		app.CallBus(bus);
		Console.Write("4 bus script:");
		// The cast to int[] relies on every script entry being a command array.
		for (int i = 0; i < bus.script_.Size(); i++)
		{
			Console.Write(" {" + string.Join(",", (int[])bus.script_.ElementAt(i)) + "}");
		}
		Console.WriteLine("; tour bus running: " + (app.GetExecTourBus() != null));
		Human human = app.CreateHuman(app.maps_[0], 1, 0);
		// The count includes the human that the constructor already placed on the port map.
		int count = app.allHumans_.Size();
		app.RemoveHuman(human);
		Console.WriteLine("5 humans: " + count + " after CreateHuman, " + app.allHumans_.Size() + " after RemoveHuman");
		Graphics g = new Graphics();
		app.DrawDancer(g, 0, 0, 10, 0, 0);
		app.DrawGadget(g, 0, 0, 1, 0, 0);
		app.DrawIcon(g, 0, 0, 3);
		app.DrawGadgetIcon(g, 20, 0, 2);
		app.DrawRankIcon(g, 40, 0, 6);
		Console.WriteLine("6 drawn:\n  " + string.Join("\n  ", g.drawn_));
		// Rectangles are {x, y, w, h}. For the short pair, x is -2, y is 0, and the right and
		// bottom edges are 4 and 5, which gives -2,0,6,5.
		Console.WriteLine("7 rectangle union: " + string.Join(",", app.CompositeRect(new int[] { 0, 0, 10, 10 }, new int[] { 5, 5, 10, 10 }))
			+ " and " + string.Join(",", app.CompositeRect(new short[] { 0, 0, 4, 4 }, new short[] { -2, 1, 4, 4 })));
		// The router is the engine's: a plain node map with costs growing away from the start and one blocked node.
		Map.RouteNode[][] nodeMap = new Map.RouteNode[5][];
		for (int yi = 0; yi < nodeMap.Length; yi++)
		{
			nodeMap[yi] = new Map.RouteNode[8];
			for (int xi = 0; xi < nodeMap[yi].Length; xi++)
			{
				nodeMap[yi][xi] = new Map.RouteNode();
				nodeMap[yi][xi].cost_ = (xi + yi) * 10;
				nodeMap[yi][xi].flag_ = (xi == 2 && yi == 2) ? 0 : 1;
			}
		}
		Console.Write("8 route dump:");
		// Start is 0,0 and goal is 3,4, the port's bus-stop cell. The output opens with a line
		// break, so the dump starts on its own line, and node 2,2 (flag 0) shows as blocked.
		AppData.PrintNodeMap(app.maps_[1], 0, nodeMap, 0, 0, 3, 4);
		Console.WriteLine("9 motion: " + app.RotaryMotion(30, 10) + ", rounded -2.5: " + app.RoundFloat(-2.5f));
		Console.WriteLine("10 weighted pick from {1,3}: " + app.RandomChoice(new int[] { 1, 3 }));
		Console.WriteLine("11 found countries " + app.GetTotalFindCountry() + ", found customers " + app.GetTotalFindCUstomer() + ", opened " + app.GetOpenedCountries());
		Console.WriteLine("12 theater visit id " + app.GetVisitModelTableId(AppData.CHIP_THEATER) + ", industry country " + app.GetIndustryCountry(new InvestData()).name_
			+ ", wall of frame 22 " + app.GetWallDirect(22) + ", dance 3 item " + app.GetDanceItem(3));
		Console.WriteLine("13 in talks: " + string.Join(",", app.DiplomaticRelations(app.countryData_[0]).list1_));
		app.CreateSeaImagePattern();
		app.RedrawSeaImagePattern();
		Console.WriteLine("14 sea: " + app.imgSeaPattern_.Length + " patterns of " + app.imgSeaPattern_[0].GetWidth() + "x" + app.imgSeaPattern_[0].GetHeight()
			+ ", colour " + app.GetSeaColor().ToString("x6") + ", time effect " + app.IsTimeEffectEnable());
		Character judge = app.characters_[AppData.CHARA_JUDGEMENTS];
		app.JudgementGenerator(0);
		app.DispatchJudgement(judge);
		Console.WriteLine("15 judge: " + LastPopup(app) + "; head " + judge.head_ + ", hometown " + judge.hometown_ + ", exam max " + string.Join(",", app.examMaxScore_));
		// greatestExamRank_ is still all zero here, the F rank, which EXAM_RANK_PARAM rates at no
		// stars.
		Console.WriteLine("16 stars " + app.GetTotalStar() + ", prize " + app.GetPrizeBonus());
	}

	private static object LastPopup(AppData app)
	{
		// Entries are {type, text}. With no popup queued, the index -1 makes ElementAt throw.
		return ((object[])app.popupMessages_.ElementAt(app.popupMessages_.Size() - 1))[1];
	}
}
