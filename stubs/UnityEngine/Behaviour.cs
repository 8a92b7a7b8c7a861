// Stand-in for UnityEngine.Behaviour (Unity is not available here): a component that can be switched on and off.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (this is MonoBehaviour && owner != null && owner.activeInHierarchy)
					((MonoBehaviour)this).EnabledChanged(value);
			}
		}

		internal bool isActiveAndEnabled
		{
			get { return isEnabled && owner != null && owner.activeInHierarchy; }
		}
	}
}
