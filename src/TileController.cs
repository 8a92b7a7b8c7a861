/*
 * Clears enclosed regions of the shared tile map with flood fills and, for each cell it clears,
 * collects the enemies, items, stars, flags and traps within gainDistance cells, adding to score,
 * combo and achievement counters. FillDrawArea recurses over any cell outside its stop set,
 * FillDrawArea2 walks connected forg cells with a queue through fillPoint, and CheckFillDrawArea
 * measures two candidate regions on the _mapData copy without touching tiles. State lives on
 * GameSystemMgr (gridMap, checkShadowAreaMap, pickup lists) and in this component's counters,
 * which nothing here resets. Start must run first to allocate the arrays and spawnPoints.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class TileController : MonoBehaviour {
	public Grid _grid;
	public GameSystemMgr gameSystemMgr;
	public int[,] mapData;
	/// <summary>
	/// Working copy that CheckFillDrawArea reads and overwrites, writing emptyImageNumber into each
	/// visited cell. Start leaves every entry at 0.
	/// </summary>
	public int[,] _mapData;
	/// <summary>
	/// Per-cell outline marks. CheckFillDrawArea writes 1 at stop cells whose gridMap value is
	/// block, hole or empty, and both fill routines write 0 at such cells when they reach them.
	/// </summary>
	public int[,] outLineData;

	/// <summary>
	/// Cell counts of the two regions measured by CheckFillDrawArea: area true counts into One and
	/// false into Two. Nothing here resets them, so each measurement adds to the earlier totals.
	/// </summary>
	public int checkFillAreaOne;
	public int checkFillAreaTwo;

	/// <summary>
	/// Set when CheckFillDrawArea meets a block cell while measuring area one or area two. Like the
	/// counts, they are only ever set to true here.
	/// </summary>
	public bool checkBlockAreaOne = false;
	public bool checkBlockAreaTwo = false;

	public EnemyMG enemyMG;

	/// <summary>
	/// Spawn cell chosen by CheckFillDrawArea. It is the latest cell of area one, and it moves to
	/// area two's cells once area two has counted more cells than area one.
	/// </summary>
	public int tempSpawnPointX;
	public int tempSpawnPointY;

	/// <summary>
	/// Every cell cleared by FillDrawArea or fillPoint is appended here, whether or not any object
	/// is near it. The list is created empty in Start and grows across fills.
	/// </summary>
	public List<GameSystemMgr.gridLine> spawnPoints;

	/// <summary>
	/// Accumulated by the fill routines. plusScore gains enemy resultScore, 2 per item, 1 or 10 per
	/// star and 3 per trap. starScore counts stars taken and drives the star bonus. plusCombo
	/// counts every collected enemy, item, flag and trap, but not stars.
	/// </summary>
	public int plusScore = 0;
	public int starScore = 0;
	public int plusCombo = 0;

	/// <summary>
	/// Incremented once per recursive FillDrawArea call and once per FillDrawArea2 call.
	/// </summary>
	public int testCount = 0;


	/// <summary>
	/// Pickup reach in cells. A cleared cell collects an object when both its x and its y cell
	/// distance are at most this, so the reach is a square box rather than a circle.
	/// </summary>
	public float gainDistance;

	void Start () {
		// Init runs before the map size is read. All three arrays share that width and height, so
		// every x,y index below is bounded by _grid.map.
		_grid.Init ();
		mapData = new int[_grid.map.width,_grid.map.height];
		_mapData = new int[_grid.map.width,_grid.map.height];
		outLineData = new int[_grid.map.width,_grid.map.height];
		spawnPoints = new List<GameSystemMgr.gridLine> ();
	}

	void Update () {
	}
		
	/// <summary>
	/// Recursive flood fill from x,y over gridMap. Any cell that is not empty, grid line, hole,
	/// block or 0 is cleared, recorded and used to collect nearby objects, and then its four
	/// neighbours are tried. Rewriting the cell to empty is what stops it from being entered twice.
	/// The recursion uses one call frame per cell of the region.
	/// </summary>
	public void FillDrawArea(int x, int y)
	{
		testCount++;
		// The value is read before insertTile, so the stop test uses the map as it was before this
		// cell was redrawn.
		int value = gameSystemMgr.gridMap[x,y];

		if(value != gameSystemMgr.emptyImageNumber && value != gameSystemMgr.gridLineImageNumber && value != gameSystemMgr.holeImageNumber 
		   && value != gameSystemMgr.blockImageNumber && value != 0)
		{
			// The tile is redrawn as empty first. gridMap is then read again, so if insertTile
			// left block or hole there, the cell keeps that value, which still stops the fill.
			_grid.insertTile (x, y, gameSystemMgr.emptyImageNumber, 1);
			if(gameSystemMgr.gridMap[x,y] != gameSystemMgr.blockImageNumber && gameSystemMgr.gridMap[x,y] != gameSystemMgr.holeImageNumber) {
				gameSystemMgr.gridMap[x,y] = gameSystemMgr.emptyImageNumber;
			}
			// Each cleared cell whose shadow-map entry holds the hole number adds one to
			// allSafetyTileCount.
			if(gameSystemMgr.checkShadowAreaMap[x,y] == gameSystemMgr.holeImageNumber) {
				gameSystemMgr.allSafetyTileCount++;
			}
				
			GameSystemMgr.gridLine spawnPoint;
			spawnPoint.x = x;
			spawnPoint.y = y;
			spawnPoints.Add(spawnPoint);
			
			// Enemy positions become cell indices by multiplying by 3.125 and truncating, so a
			// world x of 4 gives cell 12 (12.5 truncated). With gainDistance 1, an enemy at cell
			// (12,5) is hit from any cleared cell in columns 11 to 13 and rows 4 to 6.
			for (int i = 0; i < enemyMG.EnemyTrans.Length; i++) {
				int tempX = (int)(enemyMG.EnemyTrans[i].position.x * 3.125f);
				int tempY = (int)(enemyMG.EnemyTrans[i].position.y * 3.125f);


				if(gainDistance >= Mathf.Abs(tempX - x) && gainDistance >= Mathf.Abs(tempY - y))
				{

					// An enemy is scored only while its nowHp is positive.
					if(enemyMG.EnemyBase[i].nowHp <= 0) {
						continue;
					}
					if(gameSystemMgr.checkShadowAreaMap[x,y] == gameSystemMgr.holeImageNumber) {
						
						// The floating text shows resultScore times 100. A resultScore of 3 shows
						// "+300" while plusScore gains only 3, and no text appears for a
						// resultScore of 0 or less.
						plusScore += enemyMG.EnemyBase[i].resultScore;
						gameSystemMgr._monsterScore += enemyMG.EnemyBase[i].resultScore;
						gameSystemMgr.currentMonsterState++;
						GlobalData2.achievementInfo.monsterCount++;
						GlobalData2.achievementInfo.once_MonsterCount++;

						if(enemyMG.EnemyBase[i].resultScore > 0) {
							gameSystemMgr.ingameUI_Mgr.txt_order(enemyMG.EnemyBase[i].transform.localPosition, "yellow", 30, "+"+(enemyMG.EnemyBase[i].resultScore*100).ToString());
						}

					} else {

						plusScore += enemyMG.EnemyBase[i].resultScore;
						gameSystemMgr._monsterScore += enemyMG.EnemyBase[i].resultScore;
						gameSystemMgr.currentMonsterState++;
						GlobalData2.achievementInfo.monsterCount++;
						GlobalData2.achievementInfo.once_MonsterCount++;

						if(enemyMG.EnemyBase[i].resultScore > 0) {
							gameSystemMgr.ingameUI_Mgr.txt_order(enemyMG.EnemyBase[i].transform.localPosition, "yellow", 30, "+"+(enemyMG.EnemyBase[i].resultScore*100).ToString());
						}

					}
					// Writes the persisted value 2 after an enemy hit; item pickups write 3 to the
					// same key.
					PlayerPrefs.SetInt("bgfood_color", 2);
					// Bomb enemies are matched by GameObject name. The monster counters raised
					// above are taken back and the bomb counters raised instead, so a bomb counts
					// as a bomb and not as a monster. Its resultScore still goes into plusScore
					// and _monsterScore.
					if(enemyMG.EnemyBase[i].gameObject.name == "DeleteItemBomb" || enemyMG.EnemyBase[i].gameObject.name == "DynamiteBomb") {
						gameSystemMgr.currentBomberState+= 1;
						GlobalData2.achievementInfo.bombCount += 1;
						GlobalData2.achievementInfo.once_BombCount += 1;
						gameSystemMgr.currentMonsterState-= 1;
						GlobalData2.achievementInfo.monsterCount -= 1;
						GlobalData2.achievementInfo.once_MonsterCount -= 1;
					}
					// Damage is applied after scoring. The combo and the per-name score then
					// follow for every hit enemy, bomb or not.
					enemyMG.EnemyBase[i].ImHurt(Vector3.zero, false, 100, true, true);
					plusCombo++;
					gameSystemMgr.addScoreByName(enemyMG.EnemyBase[i].name);
				}
			}

			// Same collection pass for the second enemy set. GEnemyTranss is paired by index with
			// GEnemyBases, so both must keep the same length and order.
			for (int i = 0; i < enemyMG.GEnemyTranss.Count; i++) {
				int tempX = (int)(enemyMG.GEnemyTranss[i].position.x * 3.125f);
				int tempY = (int)(enemyMG.GEnemyTranss[i].position.y * 3.125f);
				
				
				if(gainDistance >= Mathf.Abs(tempX - x) && gainDistance >= Mathf.Abs(tempY - y))
				{
					
					if(enemyMG.GEnemyBases[i].nowHp <= 0) {
						continue;
					}
					if(gameSystemMgr.checkShadowAreaMap[x,y] == gameSystemMgr.holeImageNumber) {
						
						plusScore += enemyMG.GEnemyBases[i].resultScore;
						gameSystemMgr._monsterScore += enemyMG.GEnemyBases[i].resultScore;
						gameSystemMgr.currentMonsterState++;
						GlobalData2.achievementInfo.monsterCount++;
						GlobalData2.achievementInfo.once_MonsterCount++;
						
						if(enemyMG.GEnemyBases[i].resultScore > 0) {
							gameSystemMgr.ingameUI_Mgr.txt_order(enemyMG.GEnemyBases[i].transform.localPosition, "yellow", 30, "+"+(enemyMG.GEnemyBases[i].resultScore*100).ToString());
						}
						
					} else {
						
						plusScore += enemyMG.GEnemyBases[i].resultScore;
						gameSystemMgr._monsterScore += enemyMG.GEnemyBases[i].resultScore;
						gameSystemMgr.currentMonsterState++;
						GlobalData2.achievementInfo.monsterCount++;
						GlobalData2.achievementInfo.once_MonsterCount++;
						
						if(enemyMG.GEnemyBases[i].resultScore > 0) {
							gameSystemMgr.ingameUI_Mgr.txt_order(enemyMG.GEnemyBases[i].transform.localPosition, "yellow", 30, "+"+(enemyMG.GEnemyBases[i].resultScore*100).ToString());
						}
						
					}

					if(enemyMG.GEnemyBases[i].gameObject.name == "DeleteItemBomb" || enemyMG.GEnemyBases[i].gameObject.name == "DynamiteBomb") {
						gameSystemMgr.currentBomberState+= 1;
						GlobalData2.achievementInfo.bombCount += 1;
						GlobalData2.achievementInfo.once_BombCount += 1;
						gameSystemMgr.currentMonsterState-= 1;
						GlobalData2.achievementInfo.monsterCount -= 1;
						GlobalData2.achievementInfo.once_MonsterCount -= 1;
					}
					enemyMG.GEnemyBases[i].ImHurt(Vector3.zero, false, 100, true, true);
					plusCombo++;
					gameSystemMgr.addScoreByName(enemyMG.GEnemyBases[i].name);
				}
			}

			for (int i = 0; i < gameSystemMgr.items.Count; i++) {
				int tempX = (int)(gameSystemMgr.items [i].transform.position.x * 3.125f);
				int tempY = (int)(gameSystemMgr.items [i].transform.position.y * 3.125f);

				if(gainDistance >= Mathf.Abs(tempX - x) && gainDistance >= Mathf.Abs(tempY - y))
				{

					// Collected items are parked at y 10000 below. This test treats any item at y
					// 9999 or above as already taken.
					if (gameSystemMgr.items [i].transform.position.y >= 9999) {
						continue;
					}

					// Each of the five known item names starts its own effect, adds 2 to plusScore
					// and _itemScore, and shows "+200". An item whose name matches none of them
					// still plays the sound, is parked, and counts toward plusCombo and
					// addScoreByName.
					if (gameSystemMgr.items[i].name == "SpeedItem") {
						StartCoroutine( gameSystemMgr.SetSpeed(10.0f));
						gameSystemMgr.playerBase.d3new_eff4charaBase.special_eff_order("player", "good_get_wing" , gameSystemMgr.playerBase.transform.localPosition, 1, 0, 2);

						gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", gameSystemMgr.items[i].transform.position, 2);

						plusScore += 2;
						gameSystemMgr._itemScore += 2;
						gameSystemMgr.ingameUI_Mgr.txt_order(gameSystemMgr.items[i].transform.localPosition, "yellow", 30, "+"+(2*100).ToString());
					}
					else if(gameSystemMgr.items[i].name == "HealthItem") {
						gameSystemMgr.addDot(10000);
						gameSystemMgr.playerBase.d3new_eff4charaBase.special_eff_order("player", "good_get_heart" , gameSystemMgr.playerBase.transform.localPosition, 1, 0, 2);
						gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", gameSystemMgr.items[i].transform.position, 2);

						plusScore += 2;
						gameSystemMgr._itemScore += 2;
						gameSystemMgr.ingameUI_Mgr.txt_order(gameSystemMgr.items[i].transform.localPosition, "yellow", 30, "+"+(2*100).ToString());
					}
					else if(gameSystemMgr.items[i].name == "AddTimeItem") {
						gameSystemMgr.ingameUI_Mgr.AddTime(-10.0f);
						gameSystemMgr.playerBase.d3new_eff4charaBase.special_eff_order("player", "good_get_score" , gameSystemMgr.playerBase.transform.localPosition, 1, 0, 5);
						gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", gameSystemMgr.items[i].transform.position, 2);

						plusScore += 2;
						gameSystemMgr._itemScore += 2;
						gameSystemMgr.ingameUI_Mgr.txt_order(gameSystemMgr.items[i].transform.localPosition, "yellow", 30, "+"+(2*100).ToString());
					}
					else if(gameSystemMgr.items[i].name == "StunItem") {
						enemyMG.Update_allStun(5.0f);

						gameSystemMgr.playerBase.d3new_eff4charaBase.special_eff_order("player", "good_get_time" , gameSystemMgr.playerBase.transform.localPosition, 1, 0, 2.5f);
						gameSystemMgr.playerBase.d3new_eff4charaBase.special_eff_order("screen", "screen_light_stun" , new Vector3(8.0f, 9.0f, -1.0f), -1, 90, 3.0f);


						gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", gameSystemMgr.items[i].transform.position, 2);

						plusScore += 2;
						gameSystemMgr._itemScore += 2;
						gameSystemMgr.ingameUI_Mgr.txt_order(gameSystemMgr.items[i].transform.localPosition, "yellow", 30, "+"+(2*100).ToString());
					}
					else if(gameSystemMgr.items[i].name == "ProtectItem") {
						gameSystemMgr.playerBase.SetShield(true);
						gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", gameSystemMgr.items[i].transform.position, 2);

						plusScore += 2;
						gameSystemMgr._itemScore += 2;
						gameSystemMgr.ingameUI_Mgr.txt_order(gameSystemMgr.items[i].transform.localPosition, "yellow", 30, "+"+(2*100).ToString());
					}
					PlayerPrefs.SetInt("bgfood_color", 3);
					gameSystemMgr.soundMgr.PlaySound("12_GetItem");
					// Parking the item far above the map makes the 9999 test skip it on every
					// later cell.
					gameSystemMgr.items [i].transform.position = new Vector3 (0, 10000, 0);
					plusCombo++;
					gameSystemMgr.addScoreByName(gameSystemMgr.items[i].name);
				}
			}

			// Stars stay where they are. AddStarPositions records the ones already taken, and the
			// Exists test skips any star that is in it.
			for (int i = 0; i < gameSystemMgr.stars.Count; i++) {
				int tempX = (int)(gameSystemMgr.stars [i].transform.position.x * 3.125f);
				int tempY = (int)(gameSystemMgr.stars [i].transform.position.y * 3.125f);

				if(gainDistance >= Mathf.Abs(tempX - x) && gainDistance >= Mathf.Abs(tempY - y))
				{

					if (gameSystemMgr.AddStarPositions.Exists
					     (delegate(GameObject value) {
						return value == gameSystemMgr.stars [i];
						})) {
						continue;
					}
					
					// The star bonus depends on how many stars have been taken so far, because 1 +
					// starScore*0.5 is truncated: starScore 0 and 1 add 1, 2 and 3 add 2, and 4
					// adds 3. The next if is separate, not an else, but since this one excludes
					// tutorial_arrow, at most one of the two applies.
					if (gameSystemMgr.stars [i].tag == "Star" && gameSystemMgr.stars[i].name != "tutorial_arrow") {
						plusScore+=1;
						gameSystemMgr._starScore+= (int)(1+starScore*0.5f);
						starScore++;
						gameSystemMgr.addScoreByName(gameSystemMgr.stars[i].name);
						gameSystemMgr.AddStarPositions.Add(gameSystemMgr.stars [i]);
					}  if(gameSystemMgr.stars[i].name == "tutorial_arrow") {
						// The tutorial arrow is parked away but not added to AddStarPositions, and
						// it gives no score.
						gameSystemMgr.stars[i].transform.position = new Vector3 (0, 10000, 0);
					}
				}
			}

			// Each flag is taken once, tracked through AddCheckFlagLists. Flags add to plusCombo
			// and addScoreByName but not to plusScore.
			for (int i = 0; i < gameSystemMgr.flags.Count; i++) {
				int tempX = (int)(gameSystemMgr.flags [i].transform.position.x * 3.125f);
				int tempY = (int)(gameSystemMgr.flags [i].transform.position.y * 3.125f);
				
				if(gainDistance >= Mathf.Abs(tempX - x) && gainDistance >= Mathf.Abs(tempY - y))
				{
					
					if(gameSystemMgr.AddCheckFlagLists.Exists(delegate(GameObject value) {
						return value == gameSystemMgr.flags [i];
					}))
					{
			            continue;
					}
					
					gameSystemMgr.AddCheckFlagLists.Add (gameSystemMgr.flags[i]);
					plusCombo++;
					gameSystemMgr.addScoreByName(gameSystemMgr.flags[i].name);
				}
			}
			
			
			
			// Traps have no already-taken test. What keeps a trap from scoring again is the move
			// to y 10000, whose cell row of 31250 lies outside the box unless gainDistance reaches
			// that far. Each trap adds 3 and shows "+300".
			for (int i = 0; i < gameSystemMgr.trapObject.Count; i++) {
				int tempX = (int)(gameSystemMgr.trapObject [i].transform.position.x * 3.125f);
				int tempY = (int)(gameSystemMgr.trapObject [i].transform.position.y * 3.125f);
				
				if(gainDistance >= Mathf.Abs(tempX - x) && gainDistance >= Mathf.Abs(tempY - y))
				{
					
					plusScore+=3;
					gameSystemMgr.ingameUI_Mgr.txt_order(gameSystemMgr.trapObject [i].transform.localPosition, "yellow", 30, "+"+(3*100).ToString());
					gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", new Vector3(gameSystemMgr.trapObject [i].transform.position.x, gameSystemMgr.trapObject [i].transform.position.y, gameSystemMgr.trapObject [i].transform.position.z), 3);
					gameSystemMgr.trapObject [i].transform.position = new Vector3 (0, 10000, 0);
					plusCombo++;
					gameSystemMgr.addScoreByName(gameSystemMgr.trapObject[i].name);
				}
			}
			
			
			
			// Neighbours are tried in the order +x, -x, +y, -y. The lower bounds are strict, so
			// column 0 and row 0 are never entered from a neighbour; the upper bounds stop at
			// width-1 and height-1.
			if (x + 1 < _grid.map.width) {
				FillDrawArea (x + 1, y);
			}
			if (x - 1 > 0) {
				FillDrawArea (x - 1, y);
			}
			if (y + 1 < _grid.map.height) {
				FillDrawArea (x, y + 1);
			}
			if (y - 1 > 0) {
				FillDrawArea (x, y - 1);
			}

		} else {
			// Reached only for a stop cell. Empty, hole and block cells get outLineData 0, and
			// grid-line cells keep their mark.
			if(value == gameSystemMgr.emptyImageNumber || value == gameSystemMgr.holeImageNumber || value == gameSystemMgr.blockImageNumber) {
				outLineData[x,y] = 0;
			} 
		}
	} 
	
	/// <summary>
	/// Measures a region on the _mapData copy without touching tiles or gridMap; area true counts
	/// into checkFillAreaOne and false into checkFillAreaTwo. It stops only at empty, grid-line and
	/// block cells, so it passes through hole cells, and its lower bounds reach row and column 0.
	/// Measuring area one first and area two second leaves tempSpawnPoint in area two only when
	/// area two is larger. For example, with 40 cells in area one, the point moves on area two's
	/// 41st cell.
	/// </summary>
	public void CheckFillDrawArea(bool area,int x, int y)
	{
		int value = _mapData[x,y];

		// A block cell flags its area before the stop test, then falls to the else branch like any
		// other stop cell.
		if(value == gameSystemMgr.blockImageNumber) {
			if(area == true) {
				checkBlockAreaOne = true;
			}else {
				checkBlockAreaTwo = true;
			}
		}

		if(value != gameSystemMgr.emptyImageNumber && value != gameSystemMgr.gridLineImageNumber && value != gameSystemMgr.blockImageNumber)
		{
			// Writing empty into _mapData is the visited mark, so a second call over the same
			// cells stops at once unless _mapData is refilled.
			_mapData[x,y] = gameSystemMgr.emptyImageNumber;
			if(area == true) {
				checkFillAreaOne++;
                tempSpawnPointX = x; 
				tempSpawnPointY = y; 
			}else {
				checkFillAreaTwo++;
				// The counts are compared after each increment, so the spawn point follows area
				// two from the cell that first makes its count exceed area one's.
				if(checkFillAreaOne < checkFillAreaTwo) {
					tempSpawnPointX = x; 
					tempSpawnPointY = y; 
				}
			}

			if (x + 1 < _grid.map.width) {
				CheckFillDrawArea (area, x + 1, y);
			}
			if (x - 1 >= 0) {
				CheckFillDrawArea (area, x - 1, y);
			}
			if (y + 1 < _grid.map.height) {
				CheckFillDrawArea (area, x, y + 1);
			}
			if (y - 1 >= 0) {
				CheckFillDrawArea (area, x, y - 1);
			}
		}
		else{
			// The outline mark reads the live gridMap, not _mapData. Stop cells whose gridMap
			// holds block, hole or empty get 1, and grid-line cells get no mark.
			int checkValue = gameSystemMgr.gridMap[x,y];
			if(checkValue == gameSystemMgr.blockImageNumber || checkValue == gameSystemMgr.holeImageNumber || checkValue == gameSystemMgr.emptyImageNumber) {
				outLineData[x,y] = 1;
			}
		}
	} 
																																																		
	
	/// <summary>
	/// Shared work queue for FillDrawArea2. Each call drains it before returning, so nothing
	/// carries over between calls.
	/// </summary>
	Queue<GameSystemMgr.gridLine> queue = new Queue<GameSystemMgr.gridLine>();
	/// <summary>
	/// Breadth-first fill of the connected forg cells around x,y, done with a queue instead of
	/// recursion. It starts only when x,y itself holds forgImageNumber. The start cell is filled
	/// when a neighbour's expansion reaches back to it, so a forg cell with no forg neighbour stays
	/// as it is.
	/// </summary>
	public void FillDrawArea2(int x, int y)
	{
		testCount++;
		if(gameSystemMgr.gridMap[x,y] == gameSystemMgr.forgImageNumber) {
			queue.Enqueue(new GameSystemMgr.gridLine(x, y));

			while(queue.Count != 0) {
				GameSystemMgr.gridLine info = queue.Dequeue();
				
				// Same neighbour order and strict lower bounds as FillDrawArea, so row 0 and
				// column 0 are not reached from a neighbour.
				if (info.x + 1 < _grid.map.width) {
					fillPoint (info.x + 1, info.y);
				}
				if (info.x - 1 > 0) {
					fillPoint (info.x - 1, info.y);
				}
				if (info.y + 1 < _grid.map.height) {
					fillPoint (info.x, info.y + 1);
				}
				if (info.y - 1 > 0) {
					fillPoint (info.x, info.y - 1);
				}
			}
		} else {
			return;
		}
	} 
	/// <summary>
	/// Handles one neighbour cell for FillDrawArea2. Only forg cells are cleared, recorded and used
	/// for collection. A cell is enqueued only when it is rewritten to empty, so each forg cell is
	/// expanded at most once.
	/// </summary>
	private void fillPoint(int x, int y) {
		
		int value = gameSystemMgr.gridMap[x,y];

		if(value == gameSystemMgr.forgImageNumber) {
			
			_grid.insertTile (x, y, gameSystemMgr.emptyImageNumber, 1);
			// gridMap is read again after insertTile. A cell holding block, hole or 0 at that
			// point is neither rewritten nor enqueued, so the fill does not spread from it.
			if(gameSystemMgr.gridMap[x,y] != gameSystemMgr.blockImageNumber && gameSystemMgr.gridMap[x,y] != gameSystemMgr.holeImageNumber && gameSystemMgr.gridMap[x,y] != 0) {
				gameSystemMgr.gridMap[x,y] = gameSystemMgr.emptyImageNumber;
				queue.Enqueue(new GameSystemMgr.gridLine(x, y));
			}
			if(gameSystemMgr.checkShadowAreaMap[x,y] == gameSystemMgr.holeImageNumber) {
				gameSystemMgr.allSafetyTileCount++;
			}
			
			GameSystemMgr.gridLine spawnPoint;
			spawnPoint.x = x;
			spawnPoint.y = y;
			spawnPoints.Add(spawnPoint);
			
			// The collection passes below follow FillDrawArea's: the gainDistance box test, the hp
			// check, bomb reclassification, item parking, and stars and flags taken only once.
			for (int i = 0; i < enemyMG.EnemyTrans.Length; i++) {
				int tempX = (int)(enemyMG.EnemyTrans[i].position.x * 3.125f);
				int tempY = (int)(enemyMG.EnemyTrans[i].position.y * 3.125f);
				
				
				if(gainDistance >= Mathf.Abs(tempX - x) && gainDistance >= Mathf.Abs(tempY - y))
				{
					
					if(enemyMG.EnemyBase[i].nowHp <= 0) {
						continue;
					}
					
					if(gameSystemMgr.checkShadowAreaMap[x,y] == gameSystemMgr.holeImageNumber) {
						
						plusScore += enemyMG.EnemyBase[i].resultScore;
						gameSystemMgr._monsterScore += enemyMG.EnemyBase[i].resultScore;
						gameSystemMgr.currentMonsterState++;
						GlobalData2.achievementInfo.monsterCount++;
						GlobalData2.achievementInfo.once_MonsterCount++;

						if(enemyMG.EnemyBase[i].resultScore > 0) {
							gameSystemMgr.ingameUI_Mgr.txt_order(enemyMG.EnemyBase[i].transform.localPosition, "yellow", 30, "+"+(enemyMG.EnemyBase[i].resultScore*100).ToString());
						}
					} else {
						plusScore += enemyMG.EnemyBase[i].resultScore;
						gameSystemMgr._monsterScore += enemyMG.EnemyBase[i].resultScore;
						gameSystemMgr.currentMonsterState++;
						GlobalData2.achievementInfo.monsterCount++;
						GlobalData2.achievementInfo.once_MonsterCount++;

						if(enemyMG.EnemyBase[i].resultScore > 0) {
							gameSystemMgr.ingameUI_Mgr.txt_order(enemyMG.EnemyBase[i].transform.localPosition, "yellow", 30, "+"+(enemyMG.EnemyBase[i].resultScore*100).ToString());
						}

					}
					PlayerPrefs.SetInt("bgfood_color", 2);
					if(enemyMG.EnemyBase[i].gameObject.name == "DeleteItemBomb" || enemyMG.EnemyBase[i].gameObject.name == "DynamiteBomb") {
						gameSystemMgr.currentBomberState+= 1;
						GlobalData2.achievementInfo.bombCount += 1;
						GlobalData2.achievementInfo.once_BombCount += 1;
						gameSystemMgr.currentMonsterState-= 1;
						GlobalData2.achievementInfo.monsterCount -= 1;
						GlobalData2.achievementInfo.once_MonsterCount -= 1;
					}
					enemyMG.EnemyBase[i].ImHurt(Vector3.zero, false, 100, true, true);
					plusCombo++;
					gameSystemMgr.addScoreByName(enemyMG.EnemyBase[i].name);
				}
			}
			
			for (int i = 0; i < enemyMG.GEnemyTranss.Count; i++) {
				int tempX = (int)(enemyMG.GEnemyTranss[i].position.x * 3.125f);
				int tempY = (int)(enemyMG.GEnemyTranss[i].position.y * 3.125f);
				
				
				if(gainDistance >= Mathf.Abs(tempX - x) && gainDistance >= Mathf.Abs(tempY - y))
				{
					
					if(enemyMG.GEnemyBases[i].nowHp <= 0) {
						continue;
					}
					
					if(gameSystemMgr.checkShadowAreaMap[x,y] == gameSystemMgr.holeImageNumber) {
						
						plusScore += enemyMG.GEnemyBases[i].resultScore;
						gameSystemMgr._monsterScore += enemyMG.GEnemyBases[i].resultScore;
						gameSystemMgr.currentMonsterState++;
						GlobalData2.achievementInfo.monsterCount++;
						GlobalData2.achievementInfo.once_MonsterCount++;
						
						if(enemyMG.GEnemyBases[i].resultScore > 0) {
							gameSystemMgr.ingameUI_Mgr.txt_order(enemyMG.GEnemyBases[i].transform.localPosition, "yellow", 30, "+"+(enemyMG.GEnemyBases[i].resultScore*100).ToString());
						}
					} else {
						
						plusScore += enemyMG.GEnemyBases[i].resultScore;
						gameSystemMgr._monsterScore += enemyMG.GEnemyBases[i].resultScore;
						gameSystemMgr.currentMonsterState++;
						GlobalData2.achievementInfo.monsterCount++;
						GlobalData2.achievementInfo.once_MonsterCount++;
						
						if(enemyMG.GEnemyBases[i].resultScore > 0) {
							gameSystemMgr.ingameUI_Mgr.txt_order(enemyMG.GEnemyBases[i].transform.localPosition, "yellow", 30, "+"+(enemyMG.GEnemyBases[i].resultScore*100).ToString());
						}

					}
					
					if(enemyMG.GEnemyBases[i].gameObject.name == "DeleteItemBomb" || enemyMG.GEnemyBases[i].gameObject.name == "DynamiteBomb") {
						gameSystemMgr.currentBomberState+= 1;
						GlobalData2.achievementInfo.bombCount += 1;
						GlobalData2.achievementInfo.once_BombCount += 1;
						gameSystemMgr.currentMonsterState-= 1;
						GlobalData2.achievementInfo.monsterCount -= 1;
						GlobalData2.achievementInfo.once_MonsterCount -= 1;
					}

					enemyMG.GEnemyBases[i].ImHurt(Vector3.zero, false, 100, true, true);
					plusCombo++;
					gameSystemMgr.addScoreByName(enemyMG.GEnemyBases[i].name);
				}
			}
			
			for (int i = 0; i < gameSystemMgr.items.Count; i++) {
				int tempX = (int)(gameSystemMgr.items [i].transform.position.x * 3.125f);
				int tempY = (int)(gameSystemMgr.items [i].transform.position.y * 3.125f);
				
				if(gainDistance >= Mathf.Abs(tempX - x) && gainDistance >= Mathf.Abs(tempY - y))
				{
					
					// Same parked-item test as in FillDrawArea: anything at y 9999 or above counts
					// as already collected.
					if (gameSystemMgr.items [i].transform.position.y >= 9999) {
						continue;
					}
					
					if (gameSystemMgr.items[i].name == "SpeedItem") {	
						StartCoroutine(gameSystemMgr.SetSpeed(10.0f));
						gameSystemMgr.playerBase.d3new_eff4charaBase.special_eff_order("player", "good_get_wing" , gameSystemMgr.playerBase.transform.localPosition, 1, 0, 4);

						gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", gameSystemMgr.items[i].transform.position, 2);

						plusScore += 2;
						gameSystemMgr._itemScore += 2;
						gameSystemMgr.ingameUI_Mgr.txt_order(gameSystemMgr.items[i].transform.localPosition, "yellow", 30, "+"+(2*100).ToString());
					}
					else if(gameSystemMgr.items[i].name == "HealthItem") {
						gameSystemMgr.addDot(10000);
						gameSystemMgr.playerBase.d3new_eff4charaBase.special_eff_order("player", "good_get_heart" , gameSystemMgr.playerBase.transform.localPosition, 1, 0, 4);
						gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", gameSystemMgr.items[i].transform.position, 2);

						plusScore += 2;
						gameSystemMgr._itemScore += 2;
						gameSystemMgr.ingameUI_Mgr.txt_order(gameSystemMgr.items[i].transform.localPosition, "yellow", 30, "+"+(2*100).ToString());
					}
					else if(gameSystemMgr.items[i].name == "AddTimeItem") {
						gameSystemMgr.ingameUI_Mgr.AddTime(-10.0f);
						gameSystemMgr.playerBase.d3new_eff4charaBase.special_eff_order("player", "good_get_score" , gameSystemMgr.playerBase.transform.localPosition, 1, 0, 4);
						gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", gameSystemMgr.items[i].transform.position, 2);

						plusScore += 2;
						gameSystemMgr._itemScore += 2;
						gameSystemMgr.ingameUI_Mgr.txt_order(gameSystemMgr.items[i].transform.localPosition, "yellow", 30, "+"+(2*100).ToString());
					}
					else if(gameSystemMgr.items[i].name == "StunItem") {
						enemyMG.Update_allStun(5.0f);

						gameSystemMgr.playerBase.d3new_eff4charaBase.special_eff_order("player", "good_get_time" , gameSystemMgr.playerBase.transform.localPosition, 1, 0, 4);
						gameSystemMgr.playerBase.d3new_eff4charaBase.special_eff_order("screen", "screen_light_stun" , new Vector3(8.0f, 9.0f, -1.0f), -1, 90, 3.0f);


						gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", gameSystemMgr.items[i].transform.position, 2);

						plusScore += 2;
						gameSystemMgr._itemScore += 2;
						gameSystemMgr.ingameUI_Mgr.txt_order(gameSystemMgr.items[i].transform.localPosition, "yellow", 30, "+"+(2*100).ToString());
					}
					else if(gameSystemMgr.items[i].name == "ProtectItem") {
						gameSystemMgr.playerBase.SetShield(true);
						gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", gameSystemMgr.items[i].transform.position, 2);

						plusScore += 2;
						gameSystemMgr._itemScore += 2;
						gameSystemMgr.ingameUI_Mgr.txt_order(gameSystemMgr.items[i].transform.localPosition, "yellow", 30, "+"+(2*100).ToString());
					}
					PlayerPrefs.SetInt("bgfood_color", 3);
					gameSystemMgr.soundMgr.PlaySound("12_GetItem");
					gameSystemMgr.items [i].transform.position = new Vector3 (0, 10000, 0);
					plusCombo++;
					gameSystemMgr.addScoreByName(gameSystemMgr.items[i].name);
				}
			}
			
			for (int i = 0; i < gameSystemMgr.stars.Count; i++) {
				int tempX = (int)(gameSystemMgr.stars [i].transform.position.x * 3.125f);
				int tempY = (int)(gameSystemMgr.stars [i].transform.position.y * 3.125f);
				
				if(gainDistance >= Mathf.Abs(tempX - x) && gainDistance >= Mathf.Abs(tempY - y))
				{
					
					if (gameSystemMgr.AddStarPositions.Exists
					    (delegate(GameObject value) {
						return value == gameSystemMgr.stars [i];
					})) {
						continue;
					}
					
					if (gameSystemMgr.stars [i].tag == "Star" && gameSystemMgr.stars[i].name != "tutorial_arrow") {
						// On this path a star named jelly_rainbow adds 10 to plusScore instead of
						// 1, while _starScore gets the same truncated bonus either way.
						if(gameSystemMgr.stars[i].name == "jelly_rainbow") {
							plusScore+=10;

						}else{
							plusScore+=1;
						}
						gameSystemMgr._starScore+= (int)(1+starScore*0.5f);
						starScore++;
						gameSystemMgr.addScoreByName(gameSystemMgr.stars[i].name);
						gameSystemMgr.AddStarPositions.Add(gameSystemMgr.stars [i]);
					}  if(gameSystemMgr.stars[i].name == "tutorial_arrow") {
						gameSystemMgr.stars[i].transform.position = new Vector3 (0, 10000, 0);
					}
				}
			}
			
			for (int i = 0; i < gameSystemMgr.flags.Count; i++) {
				int tempX = (int)(gameSystemMgr.flags [i].transform.position.x * 3.125f);
				int tempY = (int)(gameSystemMgr.flags [i].transform.position.y * 3.125f);
				
				if(gainDistance >= Mathf.Abs(tempX - x) && gainDistance >= Mathf.Abs(tempY - y))
				{
					
					if(gameSystemMgr.AddCheckFlagLists.Exists(delegate(GameObject value) {
						return value == gameSystemMgr.flags [i];
					}))
					{
						continue;
					}
					
					gameSystemMgr.AddCheckFlagLists.Add (gameSystemMgr.flags[i]);
					plusCombo++;
					gameSystemMgr.addScoreByName(gameSystemMgr.flags[i].name);
				}
			}
			
			
			
			for (int i = 0; i < gameSystemMgr.trapObject.Count; i++) {
				int tempX = (int)(gameSystemMgr.trapObject [i].transform.position.x * 3.125f);
				int tempY = (int)(gameSystemMgr.trapObject [i].transform.position.y * 3.125f);
				
				if(gainDistance >= Mathf.Abs(tempX - x) && gainDistance >= Mathf.Abs(tempY - y))
				{
					
					plusScore+=3;
					gameSystemMgr.ingameUI_Mgr.txt_order(gameSystemMgr.trapObject [i].transform.localPosition, "yellow", 30, "+"+(3*100).ToString());
					gameSystemMgr.ingameUI_Mgr.ui_effect_order("score_plus", new Vector3(gameSystemMgr.trapObject [i].transform.position.x, gameSystemMgr.trapObject [i].transform.position.y, gameSystemMgr.trapObject [i].transform.position.z), 3);
					// Parking the trap at y 10000 moves its cell row to 31250, which keeps it out
					// of later box tests.
					gameSystemMgr.trapObject [i].transform.position = new Vector3 (0, 10000, 0);
					plusCombo++;
					gameSystemMgr.addScoreByName(gameSystemMgr.trapObject[i].name);
				}
			}
			
			
		} else {
			// fillPoint is called on every in-bounds neighbour, so non-forg neighbours land here.
			// Empty, hole and block neighbours get outLineData 0.
			if(value == gameSystemMgr.emptyImageNumber || value == gameSystemMgr.holeImageNumber || value == gameSystemMgr.blockImageNumber) {
				outLineData[x,y] = 0;
			} 
		}
	}
}
