// A plain stand-in for the Unity engine, which can't be had here: the vector and angle arithmetic.
using System;

namespace UnityEngine
{
  public struct Vector2
  {
    public float x, y;

    public Vector2(float x, float y)
    {
      this.x = x;
      this.y = y;
    }
  }

  public struct Vector3
  {
    public float x, y, z;

    public Vector3(float x, float y, float z = 0)
    {
      this.x = x;
      this.y = y;
      this.z = z;
    }

    public static Vector3 forward => new Vector3(0, 0, 1);

    public Vector3 normalized
    {
      get
      {
        float length = (float)Math.Sqrt(x * x + y * y + z * z);
        return length > 1e-5f ? this * (1 / length) : new Vector3();
      }
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
  }

  public struct Quaternion
  {
    public float x, y, z, w;

    public static Quaternion identity => new Quaternion { w = 1 };

    public static Quaternion AngleAxis(float angle, Vector3 axis)
    {
      float half = angle * Mathf.PI / 360;
      Vector3 turn = axis.normalized * Mathf.Sin(half);
      return new Quaternion { x = turn.x, y = turn.y, z = turn.z, w = Mathf.Cos(half) };
    }
  }

  public struct Rect
  {
    public float x, y, width, height;
  }

  public static class Mathf
  {
    public const float PI = (float)Math.PI;

    public static float Sin(float f) => (float)Math.Sin(f);
    public static float Cos(float f) => (float)Math.Cos(f);
    public static float Atan(float f) => (float)Math.Atan(f);
    /// <summary>
    /// When min exceeds max, this stub always gives min. Unity gives max for any value at or above
    /// min.
    /// </summary>
    public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
  }
}
