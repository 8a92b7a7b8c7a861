using UnityEngine;


/// <summary>
/// ボス撃破エネミー管理クラス
/// </summary>
[System.Serializable]
public class RecallEnemyData {

	/// <summary>
	/// Serialized by name; renaming this field drops values already set in the Inspector.
	/// </summary>
	public string stage; // ステージ
	/// <summary>
	/// Unity serializes a Transform array as scene object references.
	/// </summary>
	public Transform[] EnemyData; // ステージエネミーデータ

}
