// Stand-in for UnityEngine.Renderer (Unity is not available here): keeps whether it is on, its materials and its sorting; reading material or materials gives this renderer its own copies of shared materials, as Unity does. Nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] slots = new Material[0];

		public Renderer()
		{
		}

		public bool enabled { get; set; } = true;

		public int sortingOrder { get; set; }

		// The first material as assigned, shared with whatever else uses it.
		public Material sharedMaterial
		{
			get { return slots.Length > 0 ? slots[0] : null; }
			set
			{
				if (slots.Length == 0)
					slots = new Material[1];
				slots[0] = value;
			}
		}

		// A copy of the array of materials as assigned.
		public Material[] sharedMaterials
		{
			get { return (Material[])slots.Clone(); }
			set { slots = value == null ? new Material[0] : (Material[])value.Clone(); }
		}

		// This renderer's own first material: a shared one is copied on first read and used from then on.
		public Material material
		{
			get
			{
				if (slots.Length == 0)
					return null;
				OwnSlot(0);
				return slots[0];
			}
			set { sharedMaterial = value; }
		}

		// This renderer's own materials (a new array of them each time): shared ones are copied on first read and
		// used from then on.
		public Material[] materials
		{
			get
			{
				for (int i = 0; i < slots.Length; i++)
					OwnSlot(i);
				return (Material[])slots.Clone();
			}
			set { sharedMaterials = value; }
		}

		void OwnSlot(int i)
		{
			Material m = slots[i];
			if (ReferenceEquals(m, null) || m.destroyed || m.instanceOwner == GetInstanceID())
				return;
			Material copy = new Material(m);
			copy.name = m.name + " (Instance)";
			copy.instanceOwner = GetInstanceID();
			slots[i] = copy;
		}
	}
}
