// Stand-in for UnityEngine.Matrix4x4 (Unity is not available here): 4x4 transform matrix (column vectors, m<row><column>); the game only names the type, and Transform works out its points with it.
using System;

namespace UnityEngine
{
	/// <summary>
	/// The fields, both indexers, TRS, inverse and MultiplyPoint3x4 are internal here, so game code
	/// can only name the type and multiply, whereas Unity makes all of them public.
	/// </summary>
	public struct Matrix4x4
	{
		internal float m00;
		internal float m10;
		internal float m20;
		internal float m30;
		internal float m01;
		internal float m11;
		internal float m21;
		internal float m31;
		internal float m02;
		internal float m12;
		internal float m22;
		internal float m32;
		internal float m03;
		internal float m13;
		internal float m23;
		internal float m33;

		internal float this[int row, int column]
		{
			get { return this[row + column * 4]; }
			set { this[row + column * 4] = value; }
		}

		// Single index counts down the columns: 0..3 is column 0, 4..7 column 1, and so on.
		internal float this[int index]
		{
			get
			{
				switch (index)
				{
					case 0: return m00;
					case 1: return m10;
					case 2: return m20;
					case 3: return m30;
					case 4: return m01;
					case 5: return m11;
					case 6: return m21;
					case 7: return m31;
					case 8: return m02;
					case 9: return m12;
					case 10: return m22;
					case 11: return m32;
					case 12: return m03;
					case 13: return m13;
					case 14: return m23;
					case 15: return m33;
					default: throw new IndexOutOfRangeException("Matrix4x4 index must be 0 to 15.");
				}
			}
			set
			{
				switch (index)
				{
					case 0: m00 = value; break;
					case 1: m10 = value; break;
					case 2: m20 = value; break;
					case 3: m30 = value; break;
					case 4: m01 = value; break;
					case 5: m11 = value; break;
					case 6: m21 = value; break;
					case 7: m31 = value; break;
					case 8: m02 = value; break;
					case 9: m12 = value; break;
					case 10: m22 = value; break;
					case 11: m32 = value; break;
					case 12: m03 = value; break;
					case 13: m13 = value; break;
					case 14: m23 = value; break;
					case 15: m33 = value; break;
					default: throw new IndexOutOfRangeException("Matrix4x4 index must be 0 to 15.");
				}
			}
		}

		// Translation * rotation * scale: scales first, then rotates, then moves.
		internal static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			Vector3 xAxis = q * new Vector3(s.x, 0f, 0f);
			Vector3 yAxis = q * new Vector3(0f, s.y, 0f);
			Vector3 zAxis = q * new Vector3(0f, 0f, s.z);
			Matrix4x4 m = new Matrix4x4();
			m.m00 = xAxis.x; m.m01 = yAxis.x; m.m02 = zAxis.x; m.m03 = pos.x;
			m.m10 = xAxis.y; m.m11 = yAxis.y; m.m12 = zAxis.y; m.m13 = pos.y;
			m.m20 = xAxis.z; m.m21 = yAxis.z; m.m22 = zAxis.z; m.m23 = pos.z;
			m.m30 = 0f; m.m31 = 0f; m.m32 = 0f; m.m33 = 1f;
			return m;
		}

		// General inverse; a singular matrix gives the zero matrix.
		internal Matrix4x4 inverse
		{
			get
			{
				double[] a = new double[16];
				for (int i = 0; i < 16; i++)
					a[i] = this[i / 4, i % 4];

				// Cofactor expansion using the 2x2 minors of the top two and bottom two rows.
				double s0 = a[0] * a[5] - a[4] * a[1];
				double s1 = a[0] * a[6] - a[4] * a[2];
				double s2 = a[0] * a[7] - a[4] * a[3];
				double s3 = a[1] * a[6] - a[5] * a[2];
				double s4 = a[1] * a[7] - a[5] * a[3];
				double s5 = a[2] * a[7] - a[6] * a[3];
				double c5 = a[10] * a[15] - a[14] * a[11];
				double c4 = a[9] * a[15] - a[13] * a[11];
				double c3 = a[9] * a[14] - a[13] * a[10];
				double c2 = a[8] * a[15] - a[12] * a[11];
				double c1 = a[8] * a[14] - a[12] * a[10];
				double c0 = a[8] * a[13] - a[12] * a[9];

				double det = s0 * c5 - s1 * c4 + s2 * c3 + s3 * c2 - s4 * c1 + s5 * c0;
				if (Math.Abs(det) < 1e-30)
					return new Matrix4x4();
				double k = 1.0 / det;

				double[] b = new double[16];
				b[0] = (a[5] * c5 - a[6] * c4 + a[7] * c3) * k;
				b[1] = (-a[1] * c5 + a[2] * c4 - a[3] * c3) * k;
				b[2] = (a[13] * s5 - a[14] * s4 + a[15] * s3) * k;
				b[3] = (-a[9] * s5 + a[10] * s4 - a[11] * s3) * k;
				b[4] = (-a[4] * c5 + a[6] * c2 - a[7] * c1) * k;
				b[5] = (a[0] * c5 - a[2] * c2 + a[3] * c1) * k;
				b[6] = (-a[12] * s5 + a[14] * s2 - a[15] * s1) * k;
				b[7] = (a[8] * s5 - a[10] * s2 + a[11] * s1) * k;
				b[8] = (a[4] * c4 - a[5] * c2 + a[7] * c0) * k;
				b[9] = (-a[0] * c4 + a[1] * c2 - a[3] * c0) * k;
				b[10] = (a[12] * s4 - a[13] * s2 + a[15] * s0) * k;
				b[11] = (-a[8] * s4 + a[9] * s2 - a[11] * s0) * k;
				b[12] = (-a[4] * c3 + a[5] * c1 - a[6] * c0) * k;
				b[13] = (a[0] * c3 - a[1] * c1 + a[2] * c0) * k;
				b[14] = (-a[12] * s3 + a[13] * s1 - a[14] * s0) * k;
				b[15] = (a[8] * s3 - a[9] * s1 + a[10] * s0) * k;

				Matrix4x4 result = new Matrix4x4();
				for (int i = 0; i < 16; i++)
					result[i / 4, i % 4] = (float)b[i];
				return result;
			}
		}

		// Transforms a point by an affine matrix (ignores the bottom row).
		internal Vector3 MultiplyPoint3x4(Vector3 point)
		{
			return new Vector3(
				m00 * point.x + m01 * point.y + m02 * point.z + m03,
				m10 * point.x + m11 * point.y + m12 * point.z + m13,
				m20 * point.x + m21 * point.y + m22 * point.z + m23);
		}

		public static Matrix4x4 operator *(Matrix4x4 lhs, Matrix4x4 rhs)
		{
			Matrix4x4 result = new Matrix4x4();
			for (int row = 0; row < 4; row++)
			{
				for (int column = 0; column < 4; column++)
				{
					float sum = 0f;
					for (int i = 0; i < 4; i++)
						sum += lhs[row, i] * rhs[i, column];
					result[row, column] = sum;
				}
			}
			return result;
		}
	}
}
