// Stand-in for UnityEngine.Material (Unity is not available here): keeps its name and the property values set on it (colours, textures, texture offsets) so they read back; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		// The id of the renderer that made this material as its own copy (0: an asset, which renderers share).
		internal int instanceOwner;

		public Material()
		{
		}

		// A copy with the same property values.
		internal Material(Material source)
		{
			if (ReferenceEquals(source, null))
				return;
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		internal Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public void SetColor(string propertyName, Color value)
		{
			colors[propertyName] = value;
		}

		// An unset "_Color" reads as white, the usual default of shaders; any other unset colour reads as clear.
		public Color GetColor(string propertyName)
		{
			Color value;
			if (colors.TryGetValue(propertyName, out value))
				return value;
			return propertyName == "_Color" ? new Color(1f, 1f, 1f, 1f) : new Color(0f, 0f, 0f, 0f);
		}

		public void SetTexture(string propertyName, Texture value)
		{
			textures[propertyName] = value;
		}

		public Texture GetTexture(string propertyName)
		{
			Texture value;
			return textures.TryGetValue(propertyName, out value) ? value : null;
		}

		public void SetTextureOffset(string propertyName, Vector2 value)
		{
			offsets[propertyName] = value;
		}

		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 value;
			return offsets.TryGetValue(propertyName, out value) ? value : new Vector2(0f, 0f);
		}
	}
}
