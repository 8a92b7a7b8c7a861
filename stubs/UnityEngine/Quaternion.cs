// Stand-in for UnityEngine.Quaternion (Unity is not available here): real rotation math (left-handed, Y up), the members the game and the Transform and Camera stand-ins use.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Quaternion : IEquatable<Quaternion>
	{
		private const double DegToRad = Math.PI / 180.0;
		private const double RadToDeg = 180.0 / Math.PI;

		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		// Euler angles in degrees, each in [0, 360). Inverse of Euler(): rotation about Z, then X, then Y.
		internal Vector3 eulerAngles
		{
			get
			{
				double qx = x, qy = y, qz = z, qw = w;
				double lengthSquared = qx * qx + qy * qy + qz * qz + qw * qw;
				if (lengthSquared < 1e-20)
					return Vector3.zero;
				double s = 2.0 / lengthSquared;

				// Entries of the rotation matrix R = Ry * Rx * Rz that the angles are read from.
				double r00 = 1.0 - s * (qy * qy + qz * qz);
				double r02 = s * (qx * qz + qw * qy);
				double r10 = s * (qx * qy + qw * qz);
				double r11 = 1.0 - s * (qx * qx + qz * qz);
				double r12 = s * (qy * qz - qw * qx);
				double r20 = s * (qx * qz - qw * qy);
				double r22 = 1.0 - s * (qx * qx + qy * qy);

				double sinX = -r12;
				if (sinX > 1.0) sinX = 1.0;
				if (sinX < -1.0) sinX = -1.0;
				double angleX = Math.Asin(sinX);
				double angleY;
				double angleZ;
				if (Math.Abs(sinX) < 0.9999999)
				{
					angleY = Math.Atan2(r02, r22);
					angleZ = Math.Atan2(r10, r11);
				}
				else
				{
					// Looking straight up or down: Y and Z turn about the same axis, so put it all in Y.
					angleY = Math.Atan2(-r20, r00);
					angleZ = 0.0;
				}
				return new Vector3(NormalizeDegrees(angleX * RadToDeg), NormalizeDegrees(angleY * RadToDeg), NormalizeDegrees(angleZ * RadToDeg));
			}
		}

		// Rotation by z degrees about Z, then x about X, then y about Y.
		internal static Quaternion Euler(float x, float y, float z)
		{
			Quaternion qx = AngleAxisUnit(x, 1.0, 0.0, 0.0);
			Quaternion qy = AngleAxisUnit(y, 0.0, 1.0, 0.0);
			Quaternion qz = AngleAxisUnit(z, 0.0, 0.0, 1.0);
			return qy * qx * qz;
		}

		internal static Quaternion Euler(Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		internal static Quaternion Inverse(Quaternion rotation)
		{
			float lengthSquared = rotation.x * rotation.x + rotation.y * rotation.y + rotation.z * rotation.z + rotation.w * rotation.w;
			if (lengthSquared < 1e-20f)
				return identity;
			float scale = 1f / lengthSquared;
			return new Quaternion(-rotation.x * scale, -rotation.y * scale, -rotation.z * scale, rotation.w * scale);
		}

		// Applies rhs first, then lhs.
		public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
		{
			return new Quaternion(
				lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
				lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
				lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
				lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);
		}

		// Rotates the point by the rotation.
		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			// v' = v + 2w (q x v) + 2 q x (q x v), with q the vector part.
			float tx = 2f * (rotation.y * point.z - rotation.z * point.y);
			float ty = 2f * (rotation.z * point.x - rotation.x * point.z);
			float tz = 2f * (rotation.x * point.y - rotation.y * point.x);
			return new Vector3(
				point.x + rotation.w * tx + (rotation.y * tz - rotation.z * ty),
				point.y + rotation.w * ty + (rotation.z * tx - rotation.x * tz),
				point.z + rotation.w * tz + (rotation.x * ty - rotation.y * tx));
		}

		public bool Equals(Quaternion other)
		{
			return x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
		}

		public override bool Equals(object other)
		{
			return other is Quaternion && Equals((Quaternion)other);
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(x, y, z, w);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
		}

		private static Quaternion AngleAxisUnit(double degrees, double ax, double ay, double az)
		{
			double half = degrees * DegToRad * 0.5;
			double s = Math.Sin(half);
			return new Quaternion((float)(ax * s), (float)(ay * s), (float)(az * s), (float)Math.Cos(half));
		}

		// Wraps an angle into [0, 360) (no -0); values that round to 360 as a float become 0.
		private static float NormalizeDegrees(double degrees)
		{
			double wrapped = degrees % 360.0 + 0.0;
			if (wrapped < 0.0)
				wrapped += 360.0;
			float result = (float)wrapped;
			if (result >= 360f)
				result = 0f;
			return result;
		}
	}
}
