// Stand-in for UnityEngine.Bounds (Unity is not available here): axis-aligned 3D box stored as centre and half-size, the members the game calls.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Bounds : IEquatable<Bounds>
	{
		private Vector3 m_center;
		private Vector3 m_extents;

		public Bounds(Vector3 center, Vector3 size)
		{
			m_center = center;
			m_extents = size * 0.5f;
		}

		public Vector3 center
		{
			get { return m_center; }
			set { m_center = value; }
		}

		// Full size: twice the extents.
		public Vector3 size
		{
			get { return m_extents * 2f; }
			set { m_extents = value * 0.5f; }
		}

		// Half of the size.
		public Vector3 extents
		{
			get { return m_extents; }
			set { m_extents = value; }
		}

		public Vector3 min
		{
			get { return m_center - m_extents; }
			set { SetMinMax(value, max); }
		}

		public Vector3 max
		{
			get { return m_center + m_extents; }
			set { SetMinMax(min, value); }
		}

		public void SetMinMax(Vector3 min, Vector3 max)
		{
			m_extents = (max - min) * 0.5f;
			m_center = min + m_extents;
		}

		// True when the point is inside or on the box.
		public bool Contains(Vector3 point)
		{
			Vector3 low = min;
			Vector3 high = max;
			return point.x >= low.x && point.x <= high.x
				&& point.y >= low.y && point.y <= high.y
				&& point.z >= low.z && point.z <= high.z;
		}

		// Grows the box just enough to include the point.
		public void Encapsulate(Vector3 point)
		{
			Vector3 low = min;
			Vector3 high = max;
			SetMinMax(
				new Vector3(Math.Min(low.x, point.x), Math.Min(low.y, point.y), Math.Min(low.z, point.z)),
				new Vector3(Math.Max(high.x, point.x), Math.Max(high.y, point.y), Math.Max(high.z, point.z)));
		}

		// Grows the box just enough to include the other box.
		public void Encapsulate(Bounds bounds)
		{
			Encapsulate(bounds.min);
			Encapsulate(bounds.max);
		}

		public static bool operator ==(Bounds lhs, Bounds rhs)
		{
			return lhs.m_center == rhs.m_center && lhs.m_extents == rhs.m_extents;
		}

		public static bool operator !=(Bounds lhs, Bounds rhs)
		{
			return !(lhs == rhs);
		}

		public bool Equals(Bounds other)
		{
			return m_center.Equals(other.m_center) && m_extents.Equals(other.m_extents);
		}

		public override bool Equals(object other)
		{
			return other is Bounds && Equals((Bounds)other);
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(m_center, m_extents);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "Center: {0}, Extents: {1}", m_center, m_extents);
		}
	}
}
