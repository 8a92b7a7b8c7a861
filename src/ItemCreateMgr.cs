/*
 * Spawns stars on open cells of the tile map on a random timer. When the interval passes, Update
 * picks two or three distinct clamped positions whose grid cell is not a block, empty or hole
 * cell, and starts SpawnItem for each. SpawnItem waits 0.2 seconds, places the star under Items
 * and adds it to gameSystemMgr.stars.
 */
using UnityEngine;
using System.Collections;

public class ItemCreateMgr : MonoBehaviour {

	GameSystemMgr gameSystemMgr;

	GameObject ItemsObj;
	GameObject StarObj;

	public float SpawnTime;
	/// <summary>
	/// Time of the last spawn plus 0 to 3 seconds of jitter. A spawn happens once SpawnTime more
	/// seconds pass.
	/// </summary>
	float _SpawnTime;

	// Use this for initialization
	void Start () {
		gameSystemMgr = GameObject.Find("SystemMgr").GetComponent<GameSystemMgr>();
		ItemsObj = GameObject.Find("Items");
		StarObj = Resources.Load("Temp/Star") as GameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if(SpawnTime + _SpawnTime < Time.time )
		{
			_SpawnTime = Time.time + Random.Range(0.0f, 3.0f);
			// The integer Random.Range excludes its maximum, so cnt is 2 or 3.
			int cnt = Random.Range(2,4);
			int tmp_cnt = 0;

			Vector3[] rndVector3 = new Vector3[cnt];

			// Near the map centre in world units, with tiles 0.32 units wide. A 20 by 16 map gives
			// (3.2, 2.31).
			Vector3 rndCornerVector3 = new Vector3(((gameSystemMgr.tileController._grid.map.width*0.32f)/2), ((gameSystemMgr.tileController._grid.map.height*0.32f-0.5f)/2), 0);

			// A bounded search: the cells it can reach may all be claimed; only the cells found get a star.
			for(int tries = 0; tries < 1000; tries++)
			{
				// Integer offsets run from -10 to 9. Each axis is then clamped to the range 0.5 to
				// size*0.32-0.5.
				Vector3 tmpRndV3 = new Vector3(Random.Range(-10, 10), Random.Range(-10, 10), 0);
				Vector3 rndPosV3 = rndCornerVector3 + tmpRndV3;

				if(gameSystemMgr.tileController._grid.map.width*0.32f-0.5f < rndPosV3.x)
				{
					rndPosV3 = new Vector3((gameSystemMgr.tileController._grid.map.width*0.32f-0.5f), rndPosV3.y, rndPosV3.z); 
				}

				if(0.5f  > rndPosV3.x)
				{
					rndPosV3 = new Vector3( 0.5f, rndPosV3.y, rndPosV3.z); 
				}

				if(gameSystemMgr.tileController._grid.map.height*0.32f-0.5f < rndPosV3.y)
				{
					rndPosV3 = new Vector3(rndPosV3.x, (gameSystemMgr.tileController._grid.map.height*0.32f-0.5f), rndPosV3.z); 
				}

				if(0.5f > rndPosV3.y)
				{
					rndPosV3 = new Vector3( rndPosV3.x, 0.5f, rndPosV3.z);
				}

				// 3.125 is 1/0.32, which turns world units into grid cells; for example, x of 3.2
				// becomes cell 10.
				float tmpZeroPosX = rndPosV3.x * 3.125f;
				float tmpZeroPosY = rndPosV3.y * 3.125f;

				int tmpPosVal = gameSystemMgr.gridMap[(int)tmpZeroPosX, (int)tmpZeroPosY];

				if(tmpPosVal != gameSystemMgr.blockImageNumber && tmpPosVal != gameSystemMgr.emptyImageNumber && tmpPosVal != gameSystemMgr.holeImageNumber)
				{
					bool ExistVector3 = false;
					
					// Skips a position already picked this round. The array's zero defaults can't
					// match, because clamping keeps every coordinate at 0.5 or more.
					for(int i=0; i<rndVector3.Length; i++)
					{
						if(rndVector3[i] == rndPosV3)
						{
							ExistVector3 = true;
							break;
						}
					}
					
					if(!ExistVector3)
					{
						rndVector3[tmp_cnt] = rndPosV3;
						tmp_cnt++;
					}
				}

				// Stops once cnt positions are found.
				if(tmp_cnt > cnt-1)
					break;
			}

			for(int i=0; i<tmp_cnt; i++)
			{
				StartCoroutine(SpawnItem("Star",rndVector3[i]));
			}
		}
	}

	public IEnumerator SpawnItem(string name, Vector3 pos)
	{
		yield return new WaitForSeconds(0.2f);
		switch(name)
		{
			case "Star":
				GameObject newItem = Instantiate(StarObj, pos, Quaternion.identity) as GameObject;
				newItem.transform.parent = ItemsObj.transform;
				gameSystemMgr.stars.Add(newItem);
				break;
		}
	}
}
