using UnityEngine;

/// <summary>
/// The play field's tile map, width x height cells set in the scene. Each cell holds the tile code
/// last inserted (GameSystemMgr's empty, forg, grid line, hole or block number; 0 is nothing).
/// TileController and every enemy call Init, so it builds the map only once.
/// </summary>
public class Grid : MonoBehaviour
{
	public int		width;
	public int		height;

	public TileMap	map;

	public void Init()
	{
		if(map != null)
		{
			return;
		}
		map = new TileMap(width, height);
	}

	/// <summary>
	/// Sets cell (x,y) to image. The game only draws on layer 1, so one layer is kept.
	/// </summary>
	public void insertTile(int x, int y, int image, int layer)
	{
		Init();
		map.cells[x, y] = image;
	}

	[System.Serializable]
	public class TileMap
	{
		public int		width;
		public int		height;
		public int[,]	cells;		//	[x,y]

		public TileMap(int _width, int _height)
		{
			width = _width;
			height = _height;
			cells = new int[_width, _height];
		}
	}
}
