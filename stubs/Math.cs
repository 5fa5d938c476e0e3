// Stand-in for the Unity engine's value types and Mathf: plain arithmetic, no engine behind it.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1 / m) : zero; } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static float Angle (Vector3 a, Vector3 b) {
			float m = a.magnitude * b.magnitude;
			// A zero vector has no direction: its angle to anything is 0.
			if (m < 1e-10f) return 0;
			return (float)(Math.Acos(Math.Clamp(Dot(a, b) / m, -1, 1)) * 180 / Math.PI);
		}
		public override string ToString () { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public override string ToString () { return string.Format("({0:0.00}, {1:0.00})", x, y); }
	}

	// Kept as Euler angles in degrees; a vector turns about z, then x, then y.
	public struct Quaternion {
		Vector3 euler;
		public static Quaternion Euler (Vector3 angles) { return new Quaternion { euler = angles }; }
		/// <summary>
		/// Each angle is only wrapped into 0 to 360; Unity derives them from the rotation and may
		/// give another equal triple, such as x 100 coming back as x 80 with y and z 180.
		/// </summary>
		public Vector3 eulerAngles { get { return new Vector3(Mathf.Repeat(euler.x, 360), Mathf.Repeat(euler.y, 360), Mathf.Repeat(euler.z, 360)); } }
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Turn(ref v.x, ref v.y, q.euler.z);
			Turn(ref v.y, ref v.z, q.euler.x);
			Turn(ref v.z, ref v.x, q.euler.y);
			return v;
		}
		static void Turn (ref float a, ref float b, float degrees) {
			double r = degrees * Math.PI / 180;
			float turnedA = (float)(a * Math.Cos(r) - b * Math.Sin(r));
			b = (float)(a * Math.Sin(r) + b * Math.Cos(r));
			a = turnedA;
		}
		public override string ToString () { return eulerAngles.ToString(); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color Lerp (Color c, Color d, float t) {
			return new Color(Mathf.Lerp(c.r, d.r, t), Mathf.Lerp(c.g, d.g, t), Mathf.Lerp(c.b, d.b, t), Mathf.Lerp(c.a, d.a, t));
		}
		public override string ToString () { return string.Format("RGBA({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r, g, b, a); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString () { return string.Format("(x:{0}, y:{1}, width:{2}, height:{3})", x, y, width, height); }
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs(f); }
		public static float Clamp01 (float t) { return Math.Clamp(t, 0f, 1f); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float DeltaAngle (float current, float target) { return Repeat(target - current + 180, 360) - 180; }
		public static float LerpAngle (float a, float b, float t) { return a + DeltaAngle(a, b) * Clamp01(t); }
		public static float Repeat (float t, float length) { return t - (float)Math.Floor(t / length) * length; }
		public static float PingPong (float t, float length) { return length - Abs(Repeat(t, 2 * length) - length); }

		// Critically damped spring with angular frequency 2 / smoothTime, solved exactly over one
		// deltaTime: x = target + (c + (v + w c) t) e^(-w t).
		public static float SmoothDamp (float current, float target, ref float currentVelocity, float smoothTime) {
			// Unity's SmoothDamp approximates the exponential with a polynomial and stops at the
			// target rather than overshoot; this one does neither.
			float w = 2 / Math.Max(smoothTime, 1e-4f), t = Time.deltaTime, c = current - target;
			float k = currentVelocity + w * c, e = (float)Math.Exp(-w * t);
			currentVelocity = (currentVelocity - w * k * t) * e;
			return target + (c + k * t) * e;
		}

		public static float SmoothDampAngle (float current, float target, ref float currentVelocity, float smoothTime) {
			return SmoothDamp(current, current + DeltaAngle(current, target), ref currentVelocity, smoothTime);
		}
	}
}
