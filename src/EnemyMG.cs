using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Owns the stage's enemies. Create_Enemy makes the kinds A-D (EnemyTrans/EnemyBase), Create_Sasin
/// the sasin that bosses call, and bosses and portals add summoned enemies and bombs during play
/// (GEnemyTranss/GEnemyBases), where the sasin and the enemies the scene places itself (PlacedTrans)
/// join them.
/// Nothing is destroyed: a dead enemy parks itself at y=10000 and is reused. Up to maxEnemyNum of
/// the stage's enemies (bosses not counted) are kept on the field, one coming back every
/// respawnDelay seconds.
/// </summary>
public class EnemyMG : MonoBehaviour
{
	public GameSystemMgr	gameSystemMgr;
	public ItemMG			ItemMg;
	public eff_manager		eff_Mgr;
	public D3eff_manager	d3eff_Mgr;
	public Deff_manager		deff_Mgr;

	//	prefabs
	public Transform[]		EnemyData;			//	the stage's kinds A-D, counts from Set_EnemyNum
	public Transform		SasinData;			//	the sasin (Mon_DBase)
	public Transform[]		RecallData;			//	what bosses and portals summon
	public Transform[]		BombData;			//	the bombs bosses drop
	//	the scene's own (portals, side patrols): they take the field where they stand
	public Transform[]		PlacedTrans = new Transform[0];

	[SerializeField]
	Transform				TargetTrans;
	[SerializeField]
	CharacterBase			TargetBase;

	//	the stage's enemies
	public Transform[]		EnemyTrans = new Transform[0];
	public EnemyBase[]		EnemyBase = new EnemyBase[0];
	//	sasin
	[SerializeField]
	Transform[]				SasinTrans = new Transform[0];
	[SerializeField]
	EnemyBase[]				SasinBase = new EnemyBase[0];
	//	summoned and placed enemies and bombs
	public List<Transform>	GEnemyTranss = new List<Transform>();
	public List<EnemyBase>	GEnemyBases = new List<EnemyBase>();

	[SerializeField]
	int[]					enemyNum = new int[4];
	[SerializeField]
	int						maxEnemyNum;
	[SerializeField]
	bool					activeEnemy;
	[SerializeField]
	bool					started;
	[SerializeField]
	float					respawnDelay = 3f;
	[SerializeField]
	float					respawnTime;
	[SerializeField]
	bool					itemCreated;

	/// <summary>
	/// Refills the field once play has started; pauses with the "break" flag like the enemies do.
	/// </summary>
	void Update()
	{
		if(!started || !activeEnemy || PlayerPrefs.GetInt("break") == 1)
		{
			return;
		}
		if(respawnTime > Time.timeSinceLevelLoad)
		{
			return;
		}
		if(maxEnemyNum > 0 && Count_LiveEnemy() >= maxEnemyNum)
		{
			return;
		}
		int _index = Get_RestEnemy();
		if(_index < 0)
		{
			return;
		}
		Live(EnemyBase[_index], Get_ApperPos(EnemyBase[_index]));
		respawnTime = Time.timeSinceLevelLoad + respawnDelay;
	}

	#region setup

	/// <summary>
	/// The hero the enemies chase. The hero gets the three enemy groups to lock on to; the arrays
	/// are handed again when Create_Enemy and Create_Sasin fill them.
	/// </summary>
	public void Set_TargetData(Transform _Trans, CharacterBase _Base)
	{
		TargetTrans = _Trans;
		TargetBase = _Base;

		for(int i = 0; i < EnemyBase.Length; i++)
		{
			EnemyBase[i].Update_Target(TargetTrans, TargetBase);
		}
		for(int i = 0; i < GEnemyBases.Count; i++)
		{
			GEnemyBases[i].Update_Target(TargetTrans, TargetBase);
		}

		TargetBase.Update_TargetData(EnemyBase, EnemyTrans);
		TargetBase.Update_STargetData(SasinBase, SasinTrans);
		TargetBase.Update_GTargetData(GEnemyBases, GEnemyTranss);
	}

	/// <summary>
	/// How many of EnemyData[0..3] Create_Enemy makes.
	/// </summary>
	public void Set_EnemyNum(int _a, int _b, int _c, int _d)
	{
		enemyNum = new int[] { _a, _b, _c, _d };
	}

	/// <summary>
	/// How many of the stage's enemies, bosses aside, are on the field at once; 0 means all.
	/// </summary>
	public void Set_maxEnemyNum(int _num)
	{
		maxEnemyNum = _num;
	}

	/// <summary>
	/// While false, nothing is placed or brought back.
	/// </summary>
	public void set_ActiveEnemy(bool _active)
	{
		activeEnemy = _active;
	}

	/// <summary>
	/// Makes the stage's enemies, parked, and the drop items: one per enemy.
	/// </summary>
	public void Create_Enemy()
	{
		int _count = 0;
		for(int k = 0; k < enemyNum.Length && k < EnemyData.Length; k++)
		{
			_count += enemyNum[k];
		}

		EnemyTrans = new Transform[_count];
		EnemyBase = new EnemyBase[_count];

		int i = 0;
		for(int k = 0; k < enemyNum.Length && k < EnemyData.Length; k++)
		{
			for(int n = 0; n < enemyNum[k]; n++)
			{
				EnemyTrans[i] = Create_One(EnemyData[k]);
				EnemyBase[i] = EnemyTrans[i].GetComponent<EnemyBase>();
				i++;
			}
		}
		if(TargetBase != null)
		{
			TargetBase.Update_TargetData(EnemyBase, EnemyTrans);
		}

		if(!itemCreated && ItemMg != null && ItemMg.ItemData != null && ItemMg.ItemData.Length > 0)
		{
			ItemMg.Set_TargetData(TargetTrans, TargetBase);
			ItemMg.Create_Item(Mathf.Max(1, _count));
			itemCreated = true;
		}
	}

	/// <summary>
	/// Makes the sasin pool, parked until Set_ApperSasin. Each gets one of the three HP and speed
	/// presets in turn (they chase by Lerp, which is what those speeds are for).
	/// </summary>
	public void Create_Sasin(int _num)
	{
		if(SasinData == null || _num < 0)
		{
			_num = 0;
		}

		SasinTrans = new Transform[_num];
		SasinBase = new EnemyBase[_num];

		for(int i = 0; i < _num; i++)
		{
			SasinTrans[i] = Create_One(SasinData);
			SasinBase[i] = SasinTrans[i].GetComponent<EnemyBase>();
			SasinBase[i].Update_EnemyData(i % 3);
		}
		//	the boss's summons: a claim catches them as it catches the others
		GEnemyTranss.AddRange(SasinTrans);
		GEnemyBases.AddRange(SasinBase);
		if(TargetBase != null)
		{
			TargetBase.Update_STargetData(SasinBase, SasinTrans);
		}
	}

	/// <summary>
	/// Ready/Start is over: bosses, the first maxEnemyNum enemies and the placed ones take the field.
	/// </summary>
	public void StartGame()
	{
		if(started)
		{
			return;
		}
		started = true;
		respawnTime = Time.timeSinceLevelLoad + respawnDelay;

		if(!activeEnemy)
		{
			return;
		}

		int _normal = 0;
		for(int i = 0; i < EnemyBase.Length; i++)
		{
			if(EnemyBase[i].imBoss)
			{
				Live(EnemyBase[i], Get_ApperPos());
			}
			else if(maxEnemyNum <= 0 || _normal < maxEnemyNum)
			{
				Live(EnemyBase[i], Get_ApperPos(EnemyBase[i]));
				_normal++;
			}
		}
		for(int i = 0; i < PlacedTrans.Length; i++)
		{
			GEnemyTranss.Add(PlacedTrans[i]);
			GEnemyBases.Add(Wire(PlacedTrans[i]));
			Live(GEnemyBases[GEnemyBases.Count - 1], PlacedTrans[i].position);
		}
	}

	/// <summary>
	/// Re-reads the "AttackGrid" option (1 is on) for every enemy.
	/// </summary>
	public void Update_attackGridState()
	{
		bool _attackGridState = PlayerPrefs.GetInt("AttackGrid") == 1;

		for(int i = 0; i < EnemyBase.Length; i++)
		{
			EnemyBase[i].Update_attackGrid(_attackGridState);
		}
		for(int i = 0; i < GEnemyBases.Count; i++)
		{
			GEnemyBases[i].Update_attackGrid(_attackGridState);
		}
	}

	/// <summary>
	/// Stuns every enemy on the field for _time seconds (stun item, hero skill).
	/// </summary>
	public void Update_allStun(float _time)
	{
		for(int i = 0; i < EnemyBase.Length; i++)
		{
			if(Is_Live(EnemyBase[i])) EnemyBase[i].Stun(_time);
		}
		for(int i = 0; i < GEnemyBases.Count; i++)
		{
			if(Is_Live(GEnemyBases[i])) GEnemyBases[i].Stun(_time);
		}
	}

	#endregion

	#region enemies' callbacks

	/// <summary>
	/// A killed enemy's drop, at its local position.
	/// </summary>
	public void ShowItem(Vector3 _pos, int _gold)
	{
		if(!itemCreated || _gold <= 0)
		{
			return;
		}
		ItemMg.UpdateItemActive(_pos, _gold);
	}

	public void Update_EnemyDead()
	{
		Delay_Respawn();
	}

	public void Update_BossDead()
	{
	}

	public void Update_SasinDead()
	{
	}

	public void Update_BombDead()
	{
		Delay_Respawn();
	}

	/// <summary>
	/// A boss calls one of the stage's parked enemies back at _pos, or summons a new one.
	/// </summary>
	public void Recall_Enemy(Vector3 _pos)
	{
		int _index = Get_RestEnemy();
		if(_index < 0)
		{
			Apper_Enemy(_pos);
			return;
		}
		Live(EnemyBase[_index], _pos);
	}

	/// <summary>
	/// A portal or boss summons one of RecallData at _pos.
	/// </summary>
	public void Apper_Enemy(Vector3 _pos)
	{
		Apper_GEnemy(RecallData, _pos);
	}

	/// <summary>
	/// A boss drops one of BombData at _pos.
	/// </summary>
	public void Apper_BoobmEnemy(Vector3 _pos)
	{
		Apper_GEnemy(BombData, _pos);
	}

	/// <summary>
	/// Brings _num parked sasin onto the field; they appear after their own spawn delay.
	/// </summary>
	public void Set_ApperSasin(int _num)
	{
		for(int i = 0; i < SasinBase.Length && _num > 0; i++)
		{
			if(Is_Rest(SasinBase[i]))
			{
				Live(SasinBase[i], Get_ApperPos());
				_num--;
			}
		}
	}

	#endregion

	#region inside

	/// <summary>
	/// One enemy from a prefab, parked at y=10000 and wired. It keeps the prefab's name: the
	/// result list and the bomb checks read enemies by name.
	/// </summary>
	Transform Create_One(Transform _data)
	{
		Transform _trans = Instantiate(_data, new Vector3(0f, 10000f, 0f), Quaternion.identity) as Transform;

		_trans.parent = transform;
		_trans.name = _data.name;
		Wire(_trans);

		return _trans;
	}

	//	hands an enemy its managers and the hero
	EnemyBase Wire(Transform _trans)
	{
		EnemyBase _base = _trans.GetComponent<EnemyBase>();

		_base.Updat_StageMG(this);
		_base.Update_Target(TargetTrans, TargetBase);
		_base.SetGameSysemMg(gameSystemMgr);			//	also sets the move bounds from the map
		_base.Set_EffMg(eff_Mgr);
		_base.Set_D3EffMg(d3eff_Mgr, _trans);
		_base.Set_DEffMg(deff_Mgr, _trans);

		return _base;
	}

	/// <summary>
	/// Reuses a parked summon made from the same prefab, or makes one.
	/// </summary>
	void Apper_GEnemy(Transform[] _datas, Vector3 _pos)
	{
		if(_datas == null || _datas.Length == 0)
		{
			return;
		}
		Transform _data = _datas[Random.Range(0, _datas.Length)];

		for(int i = 0; i < GEnemyBases.Count; i++)
		{
			if(GEnemyTranss[i].name == _data.name && Is_Rest(GEnemyBases[i]))
			{
				Live(GEnemyBases[i], _pos);
				return;
			}
		}

		Transform _trans = Create_One(_data);
		EnemyBase _base = _trans.GetComponent<EnemyBase>();
		_base.gEmeny = true;
		GEnemyTranss.Add(_trans);
		GEnemyBases.Add(_base);
		Live(_base, _pos);
	}

	void Live(EnemyBase _base, Vector3 _pos)
	{
		_base.Set_Alive(true);
		_base.Update_Live(_pos);
		_base.Update_Recall(true);			//	portals start summoning
	}

	void Delay_Respawn()
	{
		respawnTime = Mathf.Max(respawnTime, Time.timeSinceLevelLoad + respawnDelay);
	}

	//	on the field and alive (dying included)
	bool Is_Live(EnemyBase _base)
	{
		return _base.ImAlive() && _base.transform.position.y < 9999f;
	}

	//	free to reuse
	bool Is_Rest(EnemyBase _base)
	{
		return !Is_Live(_base);
	}

	int Count_LiveEnemy()
	{
		int _count = 0;
		for(int i = 0; i < EnemyBase.Length; i++)
		{
			if(!EnemyBase[i].imBoss && Is_Live(EnemyBase[i])) _count++;
		}
		return _count;
	}

	//	bosses do not come back
	int Get_RestEnemy()
	{
		for(int i = 0; i < EnemyBase.Length; i++)
		{
			if(!EnemyBase[i].imBoss && Is_Rest(EnemyBase[i])) return i;
		}
		return -1;
	}

	/// <summary>
	/// A random spot on unclaimed (forg) ground, its 3x3 cells all forg, away from the hero when
	/// possible. The typhoon, which moves on claimed ground only, gets a claimed cell off the bottom
	/// and left edges (Check_OutGrid's ground). Before the map is laid, anywhere inside the field.
	/// </summary>
	Vector3 Get_ApperPos(EnemyBase _base = null)
	{
		Grid _grid = gameSystemMgr.tileController._grid;
		_grid.Init();
		int _width = _grid.map.width;
		int _height = _grid.map.height;
		int[,] _map = gameSystemMgr.gridMap;
		bool _claimed = _base is Typhoon_Base;

		for(int c = 0; c < 200; c++)
		{
			int _x = Random.Range(1, _claimed ? _width : _width - 1);
			int _y = Random.Range(1, _claimed ? _height : _height - 1);
			if(_map != null && (_claimed ? _map[_x, _y] != gameSystemMgr.emptyImageNumber : !Is_ForgArea(_map, _x, _y)))
			{
				continue;
			}
			Vector3 _pos = new Vector3(_x * 0.32f + 0.16f, _y * 0.32f + 0.16f, -0.3f);
			if(c < 100 && TargetTrans != null && Vector2.Distance(_pos, TargetTrans.position) < 3f)
			{
				continue;
			}
			return _pos;
		}
		return new Vector3(_width * 0.16f, _height * 0.16f, -0.3f);
	}

	bool Is_ForgArea(int[,] _map, int _x, int _y)
	{
		for(int x = _x - 1; x <= _x + 1; x++)
		{
			for(int y = _y - 1; y <= _y + 1; y++)
			{
				if(_map[x, y] != gameSystemMgr.forgImageNumber) return false;
			}
		}
		return true;
	}

	#endregion
}
