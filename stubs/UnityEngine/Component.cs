// Stand-in for UnityEngine.Component (Unity is not available here): a part of a GameObject, with the look-ups that forward to it.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public string tag
		{
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return owner.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return owner.GetComponentsInChildren<T>();
		}

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			if (this is MonoBehaviour)
				((MonoBehaviour)this).Detach();
			destroyed = true;
			owner.components.Remove(this);
		}
	}
}
