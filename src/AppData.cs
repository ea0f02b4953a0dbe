/*
 * Helpers for the cruise ship's port cycle, its people and its drawing. save_.ints[48] is the
 * schedule counter: MoveNextSchedule advances it, and GetNextPort and the departure code read it
 * against cruisePlan_. CreateHuman and RemoveHuman keep three human lists in step: the global
 * list, each map's list and the per-type lists. The rectangle, icon, sprite and sea-pattern
 * helpers draw through resource sheets whose sprite rows hold the image index at [1], the source
 * position at [2..3], the size at [4..5] and the destination offset at [6..7]. The remaining
 * methods cover weighted random picks, counts over countries and characters, and setting up exam
 * judges.
 */
using System;
using java;
using kairo;
using kairo.common.cfg;
using kairo.unity;
using kairo.unity.m3d4;
using kairo.unity.m3d4.util3d;
using kairo.unity.ui;
using kairo.unity.util;

namespace main
{
	using data;
	using form;
	using game;
	using java.util;
	using java.lang;

	public partial class AppData
	{
		/// <summary>
		/// Scores each person in the country's people_ list who passes CheckNormalCustomer, has a
		/// nonzero state_ and a positive fan_. The fan value pays a rising cost of 0, 3, 6 and so
		/// on for each point. For fan_ 10 the steps are 10→10 (1), 10→7 (2), 7→1 (3), and then 1
		/// &gt; 9 fails, so it gives 3 points.
		/// </summary>
		public int GetShipPopularity(int countryId)
		{
			int result = 0;
			CountryData countryData = countryData_[countryId];
			for (int i = 0; i < countryData.people_.Length; i++)
			{
				Character character = characters_[countryData.people_[i]];
				if (character.CheckNormalCustomer() && character.state_ != 0 && character.fan_ > 0)
				{
					int j = character.fan_;
					for (int k = 0; j > k; k += 3)
					{
						j -= k;
						result++;
					}
				}
			}
			return result;
		}

		public void DeparturePort()
		{
			DeparturePort(false);
		}

		/// <summary>
		/// The two passes over all maps' gangways end with slot 0 of each row holding the largest
		/// slot-6 value minus that row's own slot 6. With slot-6 values of 5 and 9, the rows get 4
		/// and 0.
		/// </summary>
		public void DeparturePort(bool dock)
		{
			int num = 0;
			for (int i = 0; i < maps_.Length; i++)
			{
				for (int j = 0; j < maps_[i].gangway_.Length; j++)
				{
					maps_[i].gangway_[j][0] = maps_[i].gangway_[j][maps_[i].gangway_[j].Length - 1];
					if (num < maps_[i].gangway_[j][6])
					{
						num = maps_[i].gangway_[j][6];
					}
				}
			}
			for (int k = 0; k < maps_.Length; k++)
			{
				for (int l = 0; l < maps_[k].gangway_.Length; l++)
				{
					maps_[k].gangway_[l][0] = num - maps_[k].gangway_[l][6];
				}
			}
			// Clears reserve_ on every type-0 chip of map 0 so it can be claimed again after
			// departure.
			Map map = maps_[0];
			Building[] typeMapChips = map.GetTypeMapChips(0);
			for (int m = 0; m < typeMapChips.Length; m++)
			{
				typeMapChips[m].reserve_ = false;
			}
			save_.ints[46] = 0;
			save_.ints[45] = 4;
			// In dock mode only slot 46 changes, to 80. The departure message and the gangway
			// worker are skipped.
			if (dock)
			{
				save_.ints[46] = 80;
			}
			else
			{
				DepartureSignal();
				// Worker 0 of map 1 is sent to the gangway chip only when both the chip and the
				// worker exist.
				MapChip gangwayChip = maps_[1].GetGangwayChip(137, 1);
				if (gangwayChip != null)
				{
					Human worker = maps_[1].GetWorker(0);
					if (worker != null)
					{
						worker.visit_ = null;
						worker.ChangeState(0);
						worker.SetTarget(gangwayChip.map_, gangwayChip.deck_, gangwayChip.xi_, gangwayChip.yi_, 0);
					}
				}
			}
			// In map 0, a type-0 human with workType 1 who leads followers has its group dissolved
			// and its queue, script and target cleared. Type-1 humans drop their excursion. Those
			// visiting, targeting or queued for CHIP_EXCURSION are sent home.
			for (int n = 0; n < maps_[0].allHumans_.Size(); n++)
			{
				Human human = (Human)maps_[0].allHumans_.ElementAt(n);
				if (human.type_ == 0 && human.workType_ == 1 && human.followers_ != null && human.followers_.Size() > 0)
				{
					human.DissolveGroup();
					human.ClearQueue();
					human.ClearScript();
					human.ClearTarget();
					human.SetFukidashi(38, 20);
				}
				if (human.type_ != 1)
				{
					continue;
				}
				if (human.excursion_ != null)
				{
					human.excursion_ = null;
				}
				if (human.visit_ != null && human.visit_.model_.id_ == CHIP_EXCURSION)
				{
					human.ReturnHome();
				}
				else if (human.targetType_ != -1 && human.targetModel_ != null && human.targetModel_.id_ == CHIP_EXCURSION)
				{
					human.ReturnHome();
				}
				else
				{
					if (human.queueType_ == -1 || human.queueModelId_ != CHIP_EXCURSION)
					{
						continue;
					}
					human.ReturnHome();
				}
			}
			frmGame_.ResetOffscreen();
		}

		public void DepartureSignal()
		{
			// Slot 65 works as a latch: further calls add no message while it stays 1.
			if (save_.ints[65] != 1)
			{
				int nextPort = GetNextPort();
				CountryData countryData = countryData_[nextPort];
				AddPopupMessage(0, MyFormBase.LT("<co=000080><0></co>へ向けて出港します", countryData.name_));
				save_.ints[65] = 1;
			}
		}

		public int GetPortInLength()
		{
			return 880;
		}

		public int GetPortOutLength()
		{
			return 770;
		}

		public Human CallBus()
		{
			return CallBus(null);
		}

		/// <summary>
		/// The garage is the first building of model 144. A passed-in bus is reused from the garage
		/// cell. A reused bus is ordered to drop passengers with 10, while a new one is given state
		/// command 9. `reused` is read before `bus` may be replaced.
		/// </summary>
		public Human CallBus(Human bus)
		{
			Building garage = (Building)maps_[1].modelTable_[144].FirstElement();
			Building roadwayExit = (Building)maps_[1].modelTable_[CHIP_ROADWAY_EXIT].FirstElement();
			Building busStop = (Building)maps_[1].modelTable_[CHIP_BUS_STOP].FirstElement();
			bool reused = bus != null;
			int[] cellCenter = GetCellCenter(garage.mapchip_.xi_, garage.mapchip_.yi_);
			if (bus == null)
			{
				bus = CreateHuman(maps_[1], 2, 3);
			}
			bus.deck_ = garage.mapchip_.deck_;
			bus.SetPosition(cellCenter[0], cellCenter[1], 2);
			bus.ChangeState(0);
			cellCenter = GetCellCenter(busStop.mapchip_.xi_, busStop.mapchip_.yi_);
			bus.AddCommandMove(cellCenter[0], cellCenter[1], 0);
			if (reused)
			{
				bus.AddCommandDumpPassenger(10);
			}
			else
			{
				bus.AddCommandState(9);
			}
			return bus;
		}

		/// <summary>
		/// The type value indexes map.humans_, so it must be a valid index there. RemoveHuman
		/// undoes all three registrations.
		/// </summary>
		public Human CreateHuman(Map map, int type, int charaIndex)
		{
			Human human = new Human(map, type, charaIndex);
			allHumans_.AddElement(human);
			map.allHumans_.AddElement(human);
			map.humans_[type].AddElement(human);
			return human;
		}

		/// <summary>
		/// Unhooks the human from investment, camera focus, drag-catch, its group, home and
		/// workshop, and then from every list before Dispose. Failures in the investment, group and
		/// follower steps are caught so teardown goes on. Any other exception ends the method and
		/// is logged only when Config.PRINT is set.
		/// </summary>
		public void RemoveHuman(Human human)
		{
			if (human == null)
			{
				return;
			}
			try
			{
				if (human.inviteInvest_ != -1)
				{
					try
					{
						human.InviteInvestFinish();
					}
					catch (System.Exception)
					{
						human.inviteInvest_ = -1;
					}
				}
				if (frmGame_.focus_ == human)
				{
					frmGame_.focus_ = null;
					frmGame_.trackingFocus_ = false;
				}
				if (frmGame_.catchHuman_ == human)
				{
					frmGame_.catchHuman_ = null;
					frmGame_.ChangeState(0);
				}
				if (human.follow_ != null)
				{
					try
					{
						human.LeaveGroupMember();
					}
					catch (System.Exception)
					{
						human.follow_ = null;
					}
				}
				if (human.followers_ != null && human.followers_.Size() > 0)
				{
					// Walks from the end so that earlier indexes stay valid if a recursive removal
					// shrinks the list.
					for (int i = human.followers_.Size() - 1; i >= 0; i--)
					{
						try
						{
							Human follower = (Human)human.followers_.ElementAt(i);
							RemoveHuman(follower);
						}
						catch (System.Exception)
						{
						}
					}
					human.followers_.RemoveAllElements();
				}
				if (human.home_ != null && human.home_.humans_ != null)
				{
					human.home_.humans_.RemoveElement(human);
				}
				if (human.workshop_ != null && human.workshop_.humans_ != null)
				{
					human.workshop_.humans_.RemoveElement(human);
				}
				allHumans_.RemoveElement(human);
				if (human.map_ != null)
				{
					human.map_.allHumans_.RemoveElement(human);
					human.map_.humans_[human.type_].RemoveElement(human);
				}
				human.Dispose();
			}
			catch (System.Exception e)
			{
				if (Config.PRINT)
				{
					Log.Info(e);
				}
			}
		}

		/// <summary>
		/// The counter runs over twice the plan length. Even values point at cruisePlan_[value/2],
		/// and an even value whose entry is -1 is stepped past twice. With plan {3,-1,5} and the
		/// counter at 1, it goes 2 (entry -1), 3, 4 and stops at 4.
		/// </summary>
		public void MoveNextSchedule()
		{
			int num = cruisePlan_.Length * 2;
			while (true)
			{
				save_.ints[48] = (save_.ints[48] + 1) % num;
				if (save_.ints[48] % 2 == 0 && cruisePlan_[save_.ints[48] / 2] == -1)
				{
					save_.ints[48] = (save_.ints[48] + 1) % num;
					continue;
				}
				break;
			}
			// After moving on, every model-64 building on map 0 runs ChangeTree, and slot 53 is
			// reset.
			for (int i = 0; i < maps_[0].modelTable_[64].Size(); i++)
			{
				Building building = (Building)maps_[0].modelTable_[64].ElementAt(i);
				building.ChangeTree();
			}
			save_.ints[53] = 0;
		}

		public void DrawDancer(Graphics g, int x, int y, int id, int sebNo, int frame)
		{
			DrawDancer(g, x, y, id, sebNo, frame, false);
		}

		/// <summary>
		/// id picks a cell in a sheet grid eight cells wide, with columns 29 px apart and rows 120
		/// px apart. For example, id 10 gives offset (58, 120). Sprites with a negative image index
		/// are skipped.
		/// </summary>
		public void DrawDancer(Graphics g, int x, int y, int id, int sebNo, int frame, bool reverse)
		{
			int offsetX = id % 8 * 29;
			int offsetY = id / 8 * 120;
			Seb seb = resGame_.seb[sebNo];
			foreach (int[] item in seb.GetSprites(frame))
			{
				if (item[1] >= 0)
				{
					g.DrawImage(resGame_.img[item[1]], x + item[6], y + item[7], offsetX + item[2], offsetY + item[3], item[4], item[5]);
				}
			}
		}

		/// <summary>
		/// Draws every sprite from image `id`, whatever its own image index. That index is only
		/// checked for being non-negative.
		/// </summary>
		public void DrawGadget(Graphics g, int x, int y, int id, int sebNo, int frame)
		{
			Seb seb = resGadget_.seb[sebNo];
			foreach (int[] item in seb.GetSprites(frame))
			{
				if (item[1] >= 0)
				{
					g.DrawImage(resGadget_.img[id], x + item[6], y + item[7], item[2], item[3], item[4], item[5]);
				}
			}
		}

		/// <summary>
		/// If one rectangle is null the other is returned unchanged, so two nulls give null.
		/// </summary>
		public int[] CompositeRect(int[] rc1, int[] rc2)
		{
			if (rc1 == null)
			{
				return rc2;
			}
			if (rc2 == null)
			{
				return rc1;
			}
			return CompositeRect(rc1[0], rc1[1], rc1[2], rc1[3], rc2[0], rc2[1], rc2[2], rc2[3]);
		}

		/// <summary>
		/// Returns the bounding box of both rectangles in the shared compositeRect_ buffer. The
		/// next call overwrites it, so callers that keep a result must copy it. Example:
		/// (0,0,10,10) and (5,-2,10,4) give left 0, top -2, right 15 and bottom 10, so the result
		/// is (0,-2,15,12).
		/// </summary>
		public int[] CompositeRect(int x1, int y1, int w1, int h1, int x2, int y2, int w2, int h2)
		{
			int left = x1;
			int top = y1;
			int right = x1 + w1;
			int bottom = y1 + h1;
			if (x2 < left)
			{
				left = x2;
			}
			if (y2 < top)
			{
				top = y2;
			}
			if (right < x2 + w2)
			{
				right = x2 + w2;
			}
			if (bottom < y2 + h2)
			{
				bottom = y2 + h2;
			}
			compositeRect_[0] = left;
			compositeRect_[1] = top;
			compositeRect_[2] = right - left;
			compositeRect_[3] = bottom - top;
			return compositeRect_;
		}

		public short[] CompositeRect(short[] rc1, short[] rc2)
		{
			if (rc1 == null)
			{
				return rc2;
			}
			if (rc2 == null)
			{
				return rc1;
			}
			return CompositeRect(rc1[0], rc1[1], rc1[2], rc1[3], rc2[0], rc2[1], rc2[2], rc2[3]);
		}

		/// <summary>
		/// Works in int and casts back into the shared compositeRectShort_ buffer, so results
		/// beyond the short range wrap.
		/// </summary>
		public short[] CompositeRect(short x1, short y1, short w1, short h1, short x2, short y2, short w2, short h2)
		{
			int left = x1;
			int top = y1;
			int right = x1 + w1;
			int bottom = y1 + h1;
			if (x2 < left)
			{
				left = x2;
			}
			if (y2 < top)
			{
				top = y2;
			}
			if (right < x2 + w2)
			{
				right = x2 + w2;
			}
			if (bottom < y2 + h2)
			{
				bottom = y2 + h2;
			}
			compositeRectShort_[0] = (short)left;
			compositeRectShort_[1] = (short)top;
			compositeRectShort_[2] = (short)(right - left);
			compositeRectShort_[3] = (short)(bottom - top);
			return compositeRectShort_;
		}

		/// <summary>
		/// Icons below 100 come from sheet 15, or from sheet 129 when sysSave_.ints[13] is nonzero.
		/// Icons from 100 upward are gadgets, so 105 draws gadget 5.
		/// </summary>
		public void DrawIcon(Graphics g, int x, int y, int icon)
		{
			if (icon < 100)
			{
				resCom_.DrawSeb(g, x, y, sysSave_.ints[13] == 0 ? 15 : 129, icon);
			}
			else
			{
				DrawGadgetIcon(g, x, y, icon % 100);
			}
		}

		public void DrawGadgetIcon(Graphics g, int x, int y, int gadget)
		{
			resCom_.DrawSeb(g, x, y, (sysSave_.ints[13] != 0) ? 129 : 15, 27);
			// The gadget is clipped to a 12×12 area set 2 px inside the frame. PopClip must follow
			// so the clip does not leak into later drawing.
			g.ClipRect(x + 2, y + 2, 12f, 12f, true);
			DrawGadget(g, x + 9, y + 12, gadget, 0, 0);
			g.PopClip();
		}

		/// <summary>
		/// Logs the route grid one row per line. The start mark wins over the target mark, then the
		/// target building, then blocked cells. Blocked means maximum cost or flag bit 1 unset.
		/// Other cells print cost/10 padded to four characters. A toXi of -1 turns off
		/// target-building marking.
		/// </summary>
		public static void PrintNodeMap(Map map, int deck, Map.RouteNode[][] nodeMap, int fromXi, int fromYi, int toXi, int toYi)
		{
			Building building = null;
			if (toXi != -1)
			{
				building = map.deck_[deck].mapchips_[toYi][toXi].GetBuilding();
			}
			Log.Info("");
			Log.Info("nodeMap:" + fromXi + "," + fromYi + " -> " + toXi + "," + toYi);
			for (int i = 0; i < nodeMap.Length; i++)
			{
				string text = "";
				for (int j = 0; j < nodeMap[i].Length; j++)
				{
					Map.RouteNode routeNode = nodeMap[i][j];
					MapChip mapChip = map.deck_[deck].mapchips_[i][j];
					if (j == fromXi && i == fromYi)
					{
						text += "  ☆";
					}
					else if (j == toXi && i == toYi)
					{
						text += "  ◎";
					}
					else if (building != null && mapChip != null && building == mapChip.GetBuilding())
					{
						text += "  ○";
					}
					else if (routeNode.cost_ == int.MaxValue || !BitUtil.Check(routeNode.flag_, 1))
					{
						text += "  ■";
					}
					else
					{
						text += StringUtil.FormatString(JString.ValueOf(routeNode.cost_ / 10), 4);
					}
				}
				Log.Info(text);
			}
			Log.Info("");
		}

		/// <summary>
		/// Rounds sin(angle)·scale half away from zero, so 2.5 becomes 3 and -2.5 becomes -3.
		/// </summary>
		public int RotaryMotion(int angle, int scale)
		{
			float swing = FastMath.Sin(angle) * scale;
			if (swing == 0f)
			{
				return 0;
			}
			float abs = FastMath.Abs(swing);
			int sign = (swing >= 0f) ? 1 : -1;
			return (int)(abs + 0.5f) * sign;
		}

		/// <summary>
		/// Uses the same rounding: -2.5 becomes -3 and 2.4 becomes 2.
		/// </summary>
		public int RoundFloat(float value)
		{
			float abs = FastMath.Abs(value);
			int sign = (value >= 0f) ? 1 : -1;
			return (int)(abs + 0.5f) * sign;
		}

		/// <summary>
		/// Looks at the plan entry after the current half-counter, wrapping, and skips -1 entries.
		/// With plan {3,-1,5} and slot 48 at 0, it tries index 1 (-1) and returns 5.
		/// </summary>
		public int GetNextPort()
		{
			int i = save_.ints[48] / 2 + 1;
			if (i >= cruisePlan_.Length)
			{
				i = 0;
			}
			for (; cruisePlan_[i] == -1; i = (i + 1) % cruisePlan_.Length)
			{
			}
			return cruisePlan_[i];
		}

		/// <summary>
		/// Returns progress in per-mille on a day of 86400. A departure time in slot 52 before
		/// 57600 is moved to the next day. Departure 64800 gives a leg of 18000+21600=39600, so
		/// 7200 elapsed returns 181. A current time earlier than the departure is treated as after
		/// midnight.
		/// </summary>
		public int GetNextPortProgress()
		{
			int time = save_.ints[52];
			if (time < 57600)
			{
				time += 86400;
			}
			int legLength = 18000 + (86400 - time);
			time = GetTime();
			if (time < save_.ints[52])
			{
				time += 86400;
			}
			int elapsed = time - save_.ints[52];
			return elapsed * 1000 / legLength;
		}

		public int RandomChoice(int[] ratio)
		{
			if (ratio == null || ratio.Length == 0)
			{
				return -1;
			}
			int num = 0;
			for (int i = 0; i < ratio.Length; i++)
			{
				num += ratio[i];
			}
			return RandomChoice(ratio, num);
		}

		/// <summary>
		/// Weighted pick. Weights {2,5,3} total 10: draws 0–1 give 0, 2–6 give 1 and 7–9 give 2. A
		/// null or empty array, or a zero total, gives -1, as does a draw that reaches no running
		/// sum.
		/// </summary>
		public int RandomChoice(int[] ratio, int ratioTotal)
		{
			if (ratio == null || ratio.Length == 0 || ratioTotal == 0)
			{
				return -1;
			}
			int draw = Random(ratioTotal);
			int sum = 0;
			for (int i = 0; i < ratio.Length; i++)
			{
				sum += ratio[i];
				if (draw < sum)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Counts countries whose state_ is 2.
		/// </summary>
		public int GetTotalFindCountry()
		{
			int num = 0;
			for (int i = 0; i < countryData_.Length; i++)
			{
				if (countryData_[i].state_ == 2)
				{
					num++;
				}
			}
			return num;
		}

		/// <summary>
		/// Counts characters that pass Check(1) with state_ 2.
		/// </summary>
		public int GetTotalFindCUstomer()
		{
			int num = 0;
			for (int i = 0; i < characters_.Length; i++)
			{
				if (characters_[i].Check(1) && characters_[i].state_ == 2)
				{
					num++;
				}
			}
			return num;
		}

		/// <summary>
		/// Ranks 0–6 map to full-width F through S, drawn over icon 27. A rank outside that range
		/// throws.
		/// </summary>
		public void DrawRankIcon(Graphics g, int x, int y, int rank)
		{
			string[] array = new string[7]
			{
				"Ｆ",
				"Ｅ",
				"Ｄ",
				"Ｃ",
				"Ｂ",
				"Ａ",
				"Ｓ"
			};
			DrawIcon(g, x, y, 27);
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
			g.DrawStringBold(array[rank], x + 2, y + 2 + 1, Graphics.GetColorOfRGB(128, 128, 32));
		}

		/// <summary>
		/// Returns -1 for model ids outside the reverse table.
		/// </summary>
		public int GetVisitModelTableId(int modelId)
		{
			if (modelId < 0 || visitModelReverseTable_.Length <= modelId)
			{
				return -1;
			}
			return visitModelReverseTable_[modelId];
		}

		/// <summary>
		/// Investment ids 0 and 1 resolve to the countries stored in slots 59 and 60. Any other id
		/// gives null.
		/// </summary>
		public CountryData GetIndustryCountry(InvestData invest)
		{
			if (invest.id_ == 0)
			{
				return countryData_[save_.ints[59]];
			}
			if (invest.id_ == 1)
			{
				return countryData_[save_.ints[60]];
			}
			return null;
		}

		public int GetOpenedCountries()
		{
			int num = 0;
			for (int i = 0; i < countryData_.Length; i++)
			{
				if (countryData_[i].state_ == 2)
				{
					num++;
				}
			}
			return num;
		}

		/// <summary>
		/// Returns the first type-2 human on map 1 in state 11, or null.
		/// </summary>
		public Human GetExecTourBus()
		{
			Vector vector = maps_[1].humans_[2];
			for (int i = 0; i < vector.Size(); i++)
			{
				Human human = (Human)vector.ElementAt(i);
				if (human.state_ == 11)
				{
					return human;
				}
			}
			return null;
		}

		public int GetStartPort()
		{
			return cruisePlan_[0];
		}

		public bool IsStartPort()
		{
			return cruisePlan_[0] == save_.ints[42];
		}

		/// <summary>
		/// Starts with the countries already at state 1. While fewer than two are in talks, it
		/// walks relation levels 1 to 9 in order and randomly moves state-0 countries at that level
		/// to state 1. If two or more are already in talks, none are opened. The list of all of
		/// them is then shown in SubForm 48.
		/// </summary>
		public SubForm DiplomaticRelations(CountryData country)
		{
			Vector inTalks = new Vector();
			for (int i = 0; i < countryData_.Length; i++)
			{
				if (countryData_[i].state_ == 1)
				{
					inTalks.AddElement(new JInteger(i));
				}
			}
			for (int j = 1; j < 10 && inTalks.Size() < 2; j++)
			{
				Vector candidates = new Vector();
				for (int k = 0; k < country.diplomaticRelations_.Length; k++)
				{
					if (country.diplomaticRelations_[k] == j && countryData_[k].state_ == 0)
					{
						candidates.AddElement(new JInteger(k));
					}
				}
				while (candidates.Size() > 0 && inTalks.Size() < 2)
				{
					int index = Random(candidates.Size());
					int countryId = ((JInteger)candidates.ElementAt(index)).IntValue();
					countryData_[countryId].ChangeState(1);
					inTalks.AddElement(new JInteger(countryId));
					candidates.RemoveElementAt(index);
				}
			}
			SubForm subForm = new SubForm(48);
			subForm.list1_ = IntegerVectorToIntAry(inTalks);
			Push(subForm);
			return subForm;
		}

		public bool IsTimeEffectEnable()
		{
			return save_.ints[68] == 1;
		}

		/// <summary>
		/// Makes three fresh 176×154 images on every call and then fills them.
		/// </summary>
		public void CreateSeaImagePattern()
		{
			if (imgSeaPattern_ == null)
			{
				imgSeaPattern_ = new Image[3];
			}
			for (int i = 0; i < imgSeaPattern_.Length; i++)
			{
				imgSeaPattern_[i] = Image.CreateImage(176, 154, (Image.Format)3, (Image.Filter)(-1));
			}
			RedrawSeaImagePattern();
		}

		/// <summary>
		/// Uses frame 1 only at night with time effects on. Linear filtering is turned off while
		/// pixels are read and restored in finally, even if drawing throws.
		/// </summary>
		public void RedrawSeaImagePattern()
		{
			if (imgSeaPattern_ != null && imgSeaPattern_[0] != null)
			{
				int frame = 0;
				if (save_.ints[68] == 1 && CheckNightTime())
				{
					frame = 1;
				}
				bool linearFilterEnable = canvas_.IsLinearFilterEnable();
				canvas_.SetLinearFilterEnable(false);
				try
				{
					int width = imgSeaPattern_[0].GetWidth();
					int height = imgSeaPattern_[0].GetHeight();
					UnityEngine.Color[] pix = new UnityEngine.Color[width * height];
					for (int i = 0; i < imgSeaPattern_.Length; i++)
					{
						Image image = imgSeaPattern_[i];
						int startX = 0;
						// Tiles rows 11 px apart starting at -10, with tiles 44 px apart. Every
						// other row starts at -22, which staggers the pattern. Image i takes its
						// source from i sprite-widths to the right.
						for (int j = -10; j < image.GetHeight(); j += 11)
						{
							for (int k = startX; k < image.GetWidth(); k += 44)
							{
								Seb seb = resChip_.seb[chipModels_[5].seb_];
								foreach (int[] sprite in seb.GetSprites(frame))
								{
									Image sheet = resChip_.img[sprite[1]];
									int dx = k + sprite[6];
									int dy = j + sprite[7];
									int sx = sprite[2] + i * sprite[4];
									int sy = sprite[3];
									int w = sprite[4];
									int h = sprite[5];
									// Clips each tile to the image. For dx -22 and w 44, w becomes
									// 22, sx moves 22 px right and dx becomes 0. Only pixels with
									// alpha above zero are copied.
									if (dx + w > image.GetWidth())
									{
										w = image.GetWidth() - dx;
									}
									if (dx < 0)
									{
										w += dx;
										sx -= dx;
										dx = 0;
									}
									if (dy + h > image.GetHeight())
									{
										h = image.GetHeight() - dy;
									}
									if (dy < 0)
									{
										h += dy;
										sy -= dy;
										dy = 0;
									}
									for (int l = 0; l < h; l++)
									{
										for (int m = 0; m < w; m++)
										{
											UnityEngine.Color pixel = sheet.GetPixel(sx + m, sy + l);
											if (pixel.a > 0f)
											{
												pix[(dy + l) * width + (dx + m)] = pixel;
											}
										}
									}
								}
							}
							if (startX == 0)
							{
								startX = -22;
							}
							else
							{
								startX = 0;
							}
						}
						image.SetPixels(0, 0, width, height, pix, 0);
					}
				}
				finally
				{
					canvas_.SetLinearFilterEnable(linearFilterEnable);
				}
			}
		}

		public int GetSeaColor()
		{
			if (CheckNightTime() && IsTimeEffectEnable())
			{
				return Graphics.GetColorOfRGB(14, 57, 80);
			}
			return Graphics.GetColorOfRGB(59, 210, 253);
		}

		/// <summary>
		/// Maps wall frames to one of four directions. Unlisted frames give -1.
		/// </summary>
		public int GetWallDirect(int frame)
		{
			if (frame == 0 || frame == 1 || frame == 2 || frame == 3 || frame == 22)
			{
				return 3;
			}
			if (frame == 8 || frame == 9 || frame == 23 || frame == 24)
			{
				return 0;
			}
			if (frame == 4 || frame == 5 || frame == 6 || frame == 7)
			{
				return 1;
			}
			if (frame == 10 || frame == 11)
			{
				return 2;
			}
			return -1;
		}

		/// <summary>
		/// Returns the first item whose special facility is CHIP_THEATER and whose data_[0][0]
		/// equals the dance, or -1.
		/// </summary>
		public int GetDanceItem(int dance)
		{
			for (int i = 0; i < itemData_.Length; i++)
			{
				if (itemData_[i].specialSettingFacility_ == CHIP_THEATER && itemData_[i].data_[0][0] == dance)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Must run before scoring: it zeroes scores and votes, loads the section's maximums from
		/// EXAM_SCORE_MAX, and replaces every log record.
		/// </summary>
		public void InitExamData(Character chara, int section)
		{
			examChara_ = chara.id_;
			examSection_ = section;
			for (int i = 0; i < examScore_.Length; i++)
			{
				examScore_[i] = 0;
				examMaxScore_[i] = EXAM_SCORE_MAX[examSection_][i];
			}
			for (int j = 0; j < examVoteCount_.Length; j++)
			{
				examVoteCount_[j] = 0;
			}
			for (int k = 0; k < examLog_.Length; k++)
			{
				examLog_[k] = new ExamLogRecord();
			}
		}

		/// <summary>
		/// The section is the character id minus CHARA_JUDGEMENTS. A new bus runs from the garage
		/// to five cells below the bus stop and drops passengers with 10. The judge rides it in
		/// state 10 as its only follower.
		/// </summary>
		public void DispatchJudgement(Character chara)
		{
			InitExamData(chara, chara.id_ - CHARA_JUDGEMENTS);
			Map map = maps_[1];
			Human bus = CreateHuman(map, 2, 8);
			Building garage = (Building)map.modelTable_[144].FirstElement();
			Building busStop = (Building)map.modelTable_[CHIP_BUS_STOP].FirstElement();
			int[] cellCenter = GetCellCenter(garage.mapchip_.xi_, garage.mapchip_.yi_);
			bus.deck_ = garage.mapchip_.deck_;
			bus.SetPosition(cellCenter[0], cellCenter[1], 2);
			bus.ChangeState(0);
			cellCenter = GetCellCenter(busStop.mapchip_.xi_, busStop.mapchip_.yi_ + 5);
			bus.AddCommandMove(cellCenter[0], cellCenter[1], 0);
			bus.AddCommandDumpPassenger(10);
			Human rider = CreateHuman(map, 1, chara.id_);
			rider.customerType_ = 0;
			rider.vehicle_ = bus;
			rider.deck_ = bus.deck_;
			rider.flag_ |= FLAG_EXPL_BUILD;
			rider.ChangeState(10);
			bus.followers_ = new Vector();
			bus.followers_.AddElement(rider);
			AddPopupMessage(0, MyFormBase.LT("<co=000080><0></co>さんが向かっています", chara.name_));
		}

		/// <summary>
		/// Picks a random gender and age. It gathers one character per distinct head among
		/// same-age, same-gender characters that pass FLAG_EXPL_CUSTOMER_FOLLOW. It also gathers
		/// one per distinct body_[0] among same-gender characters that pass flag 2048 and come from
		/// a country in state 2, excluding cruisePlan_[1] for section 3. If either list is empty it
		/// redraws. The head and sunglasses come from one donor, and the body and hometown from
		/// another.
		/// </summary>
		public void JudgementGenerator(int section)
		{
			Character judge = characters_[CHARA_JUDGEMENTS + section];
			while (true)
			{
				judge.gender_ = Random(2);
				judge.age_ = Random(3);
				Vector headDonors = new Vector();
				for (int j = 0; j < characters_.Length; j++)
				{
					Character headDonor = characters_[j];
					if (headDonor.age_ != judge.age_ || headDonor.gender_ != judge.gender_)
					{
						continue;
					}
					if (!headDonor.Check(FLAG_EXPL_CUSTOMER_FOLLOW))
					{
						continue;
					}
					bool newHead = true;
					for (int k = 0; k < headDonors.Size() && newHead; k++)
					{
						int other = ((JInteger)headDonors.ElementAt(k)).IntValue();
						if (headDonor.head_ == characters_[other].head_)
						{
							newHead = false;
						}
					}
					if (newHead)
					{
						headDonors.AddElement(new JInteger(j));
					}
				}
				Vector bodyDonors = new Vector();
				for (int l = 0; l < characters_.Length; l++)
				{
					Character bodyDonor = characters_[l];
					if (bodyDonor.gender_ != judge.gender_)
					{
						continue;
					}
					if (!bodyDonor.Check(2048))
					{
						continue;
					}
					if (bodyDonor.hometown_ == -1 || countryData_[bodyDonor.hometown_].state_ != 2)
					{
						continue;
					}
					if (section == 3 && bodyDonor.hometown_ == cruisePlan_[1])
					{
						continue;
					}
					bool newBody = true;
					for (int m = 0; m < bodyDonors.Size() && newBody; m++)
					{
						int other = ((JInteger)bodyDonors.ElementAt(m)).IntValue();
						if (bodyDonor.body_[0] == characters_[other].body_[0])
						{
							newBody = false;
						}
					}
					if (newBody)
					{
						bodyDonors.AddElement(new JInteger(l));
					}
				}
				if (headDonors.Size() == 0 || bodyDonors.Size() == 0)
				{
					continue;
				}
				int index = Random(headDonors.Size());
				index = ((JInteger)headDonors.ElementAt(index)).IntValue();
				judge.head_ = characters_[index].head_;
				judge.sunglasses_ = characters_[index].sunglasses_;
				index = Random(bodyDonors.Size());
				index = ((JInteger)bodyDonors.ElementAt(index)).IntValue();
				for (int n = 0; n < judge.body_.Length; n++)
				{
					judge.body_[n] = characters_[index].body_[n];
				}
				judge.hometown_ = characters_[index].hometown_;
				if (judge.hometown_ < 0)
				{
					judge.hometown_ = 0;
				}
				break;
			}
		}

		/// <summary>
		/// Sums column 0 of EXAM_RANK_PARAM for each best exam rank. GetPrizeBonus pays 10000 per
		/// star, so 7 stars pay 70000.
		/// </summary>
		public int GetTotalStar()
		{
			int num = 0;
			for (int i = 0; i < greatestExamRank_.Length; i++)
			{
				num += EXAM_RANK_PARAM[greatestExamRank_[i]][0];
			}
			return num;
		}

		public int GetPrizeBonus()
		{
			return GetTotalStar() * 10000;
		}
	}
}
