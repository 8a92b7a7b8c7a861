using UnityEngine;

/// <summary>
/// The play field's tile map, width x height cells set in the scene. A tile inserted is only drawn, and
/// nothing reads it back, so the cells are not kept.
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
	/// The tile at cell (x,y) would only be drawn, which is not done here; the map is made if it was not.
	/// </summary>
	public void insertTile(int x, int y, int image, int layer)
	{
		Init();
	}

	[System.Serializable]
	public class TileMap
	{
		public int		width;
		public int		height;

		public TileMap(int _width, int _height)
		{
			width = _width;
			height = _height;
		}
	}
}
