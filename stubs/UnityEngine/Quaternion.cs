// Stand-in for UnityEngine.Quaternion (Unity is not available here): real rotation math (left-handed, Y up), the members the game calls.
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
		public Vector3 eulerAngles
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
			set
			{
				this = Euler(value);
			}
		}

		// Rotation by z degrees about Z, then x about X, then y about Y.
		public static Quaternion Euler(float x, float y, float z)
		{
			Quaternion qx = AngleAxisUnit(x, 1.0, 0.0, 0.0);
			Quaternion qy = AngleAxisUnit(y, 0.0, 1.0, 0.0);
			Quaternion qz = AngleAxisUnit(z, 0.0, 0.0, 1.0);
			return qy * qx * qz;
		}

		public static Quaternion Euler(Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			return LookRotation(forward, Vector3.up);
		}

		// Rotation whose Z axis points along forward and whose Y axis leans toward upwards.
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Vector3 zAxis = forward.normalized;
			if (zAxis.sqrMagnitude < 1e-12f)
				return identity;
			Vector3 xAxis = Vector3.Cross(upwards, zAxis);
			if (xAxis.sqrMagnitude < 1e-12f)
			{
				// upwards is parallel to forward: use any direction perpendicular to forward.
				Vector3 helper = Math.Abs(zAxis.x) < 0.9f ? Vector3.right : Vector3.up;
				xAxis = Vector3.Cross(helper, zAxis);
			}
			xAxis = xAxis.normalized;
			Vector3 yAxis = Vector3.Cross(zAxis, xAxis);
			return FromBasis(xAxis, yAxis, zAxis);
		}

		public static Quaternion Inverse(Quaternion rotation)
		{
			float lengthSquared = rotation.x * rotation.x + rotation.y * rotation.y + rotation.z * rotation.z + rotation.w * rotation.w;
			if (lengthSquared < 1e-20f)
				return identity;
			float scale = 1f / lengthSquared;
			return new Quaternion(-rotation.x * scale, -rotation.y * scale, -rotation.z * scale, rotation.w * scale);
		}

		public static float Dot(Quaternion a, Quaternion b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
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

		// Approximate, as in Unity: true when the two are (nearly) the same unit quaternion.
		public static bool operator ==(Quaternion lhs, Quaternion rhs)
		{
			return Dot(lhs, rhs) > 0.999999f;
		}

		public static bool operator !=(Quaternion lhs, Quaternion rhs)
		{
			return !(lhs == rhs);
		}

		// Equals is exact (unlike ==), so it stays consistent with GetHashCode.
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

		// Quaternion of the rotation matrix whose columns are the given orthonormal axes.
		private static Quaternion FromBasis(Vector3 xAxis, Vector3 yAxis, Vector3 zAxis)
		{
			double m00 = xAxis.x, m01 = yAxis.x, m02 = zAxis.x;
			double m10 = xAxis.y, m11 = yAxis.y, m12 = zAxis.y;
			double m20 = xAxis.z, m21 = yAxis.z, m22 = zAxis.z;
			double trace = m00 + m11 + m22;
			double qx, qy, qz, qw;
			if (trace > 0.0)
			{
				double s = Math.Sqrt(trace + 1.0) * 2.0;
				qw = 0.25 * s;
				qx = (m21 - m12) / s;
				qy = (m02 - m20) / s;
				qz = (m10 - m01) / s;
			}
			else if (m00 > m11 && m00 > m22)
			{
				double s = Math.Sqrt(1.0 + m00 - m11 - m22) * 2.0;
				qw = (m21 - m12) / s;
				qx = 0.25 * s;
				qy = (m01 + m10) / s;
				qz = (m02 + m20) / s;
			}
			else if (m11 > m22)
			{
				double s = Math.Sqrt(1.0 + m11 - m00 - m22) * 2.0;
				qw = (m02 - m20) / s;
				qx = (m01 + m10) / s;
				qy = 0.25 * s;
				qz = (m12 + m21) / s;
			}
			else
			{
				double s = Math.Sqrt(1.0 + m22 - m00 - m11) * 2.0;
				qw = (m10 - m01) / s;
				qx = (m02 + m20) / s;
				qy = (m12 + m21) / s;
				qz = 0.25 * s;
			}
			double length = Math.Sqrt(qx * qx + qy * qy + qz * qz + qw * qw);
			return new Quaternion((float)(qx / length), (float)(qy / length), (float)(qz / length), (float)(qw / length));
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
