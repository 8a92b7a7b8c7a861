/*
 * Builds a lookup grid over the vertices of a mesh laid out in rows of equal z, and clears
 * per-vertex colours through it. Awake gives the mesh opaque white vertex colours if it has none,
 * then Init groups vertices by exact z, orders each group by x and the groups by z, and fills
 * linker. SetAlpha only edits the cached colour array; nothing reaches the mesh until Flush
 * assigns it, so SetAlpha calls are batched and followed by one Flush.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class fog_test : MonoBehaviour {

	public MeshFilter filter;
	/// <summary>
	/// Taken from filter.mesh, so colour writes go to this renderer's own mesh instance.
	/// </summary>
	Mesh mesh;
	Vector3[] _vertices;
	Color[] _color;

	/// <summary>
	/// Overwritten by Init: width ends as the number of distinct z rows and height as the vertex
	/// count of a row.
	/// </summary>
	public int width;
	public int height;

	Dictionary<int, Vector3> datas;
	
	Dictionary<float,List<VectorPointData>> SortDatabyPosY;

	List<VectorPosYData> SortbyVectorPosYData;

	/// <summary>
	/// linker[row, col] holds a vertex index; row 0 is the highest z and col 0 the smallest x
	/// within that row.
	/// </summary>
	int[,] linker;

	void Awake() {
		mesh = filter.mesh;
		_vertices = mesh.vertices;
		_color = mesh.colors;
		
		if(_color.Length == 0) {
			_color = new Color[_vertices.Length];
			for(int i = 0; i < _vertices.Length; i++) {
				_color[i] = new Color(1,1,1,1);
			}
			mesh.colors = _color;
		}
		Init();
	}
	
	void Start () {
	}
	
	void Update () {
	}
	
	/// <summary>
	/// _y picks the row and _x the column of linker; the vertex colour becomes fully transparent
	/// black.
	/// </summary>
	public void SetAlpha(int _x, int _y) {
		_color[linker[_y,_x]] = new Color(0, 0, 0, 0);
	}
	
	public void Flush() {
		mesh.colors = _color;
	}
	
	IEnumerator test() {
		for(int i = 0; i < width; i++) {
			for(int j = 0; j < height; j++) {
				_color[linker[i,j]] = new Color(_color[linker[i,j]].r,_color[linker[i,j]].g,_color[linker[i,j]].b, 0);
				yield return new WaitForSeconds(0.01f);
				mesh.colors = _color;
				print(linker[i,j]);
			}
		}
	}
	
	public void Init() {
		datas = new Dictionary<int, Vector3>();
		for(int i = 0; i < mesh.vertexCount; i++) {
			datas.Add(i, _vertices[i]);
		}
		
		// 데이터 정렬
		SortDatabyPosY = new Dictionary<float, List<VectorPointData>>();
		for(int i = 0; i < mesh.vertexCount; i++) {
			// 비교하기전으로 리스트 생성
			if(!SortDatabyPosY.ContainsKey(datas[i].z)) {
				List<VectorPointData> tmpPointQueue = new List<VectorPointData>();
				
				VectorPointData addData = new VectorPointData();
				addData.number = i;
				addData.pos = datas[i];
				
				tmpPointQueue.Add(addData);
				SortDatabyPosY.Add(datas[i].z, tmpPointQueue);
			}
			// 기존 리스트에 추가
			else {
				VectorPointData tmpAddData = new VectorPointData();
				tmpAddData.number = i;
				tmpAddData.pos = datas[i];
				SortDatabyPosY[datas[i].z].Add(tmpAddData);
			}
		}
		
		width = 0;
		height = 0;
		
		SortbyVectorPosYData = new List<VectorPosYData>();
		
		foreach(KeyValuePair<float, List<VectorPointData>> _Value in SortDatabyPosY) {
			// 소트
			for(int i = 0; i < _Value.Value.Count; i++) {
				for(int j = 0; j < _Value.Value.Count-1; j++) {
					if(_Value.Value[j].pos.x > _Value.Value[j+1].pos.x) {
						VectorPointData dummy = _Value.Value[j];
						_Value.Value[j] = _Value.Value[j+1];
						_Value.Value[j+1] = dummy;
					}
				}
			}
			
			VectorPosYData tmp = new VectorPosYData();
			tmp.number = _Value.Key;
			tmp.data = _Value.Value;
			SortbyVectorPosYData.Add(tmp);
			
			// height takes the count of whichever group comes last, so the fill below expects
			// every z group to hold the same number of vertices.
			height = _Value.Value.Count;
			width ++;
		}
		
		// 소트
		for(int i = 0; i < SortbyVectorPosYData.Count; i++) {
			// Ordering the rows by z is needed because dictionary enumeration follows no sort
			// order.
			for(int j = 0; j < SortbyVectorPosYData.Count-1; j++) {
				if(SortbyVectorPosYData[j].number > SortbyVectorPosYData[j+1].number) {
					VectorPosYData dummy = SortbyVectorPosYData[j];
					SortbyVectorPosYData[j] = SortbyVectorPosYData[j+1];
					SortbyVectorPosYData[j+1] = dummy;
				}
			}
		}
		
		
		int k = 0;
		linker = new int[width,height];
		
		// Rows are read from highest z down; for example with z values 0 and 1 and x values 0, 1,
		// 2, width is 2, height is 3 and linker[0,0] is the vertex at z 1, x 0.
		for(int i = width - 1; i >= 0; i--) {
			for(int j = 0; j < height; j++) {
				linker[k,j] = SortbyVectorPosYData[i].data[j].number;
			}
			k++;
		}
	}
	
	class VectorPointData {
		public int number;
		public Vector3 pos;
	}
	
	class VectorPosYData {
		public float number;
		public List<VectorPointData> data;
	}
}
