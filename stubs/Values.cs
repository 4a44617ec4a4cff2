// Plain stand-in for the Unity engine, not the engine: the values and services that src/ calls.
// PlayerPrefs last for the program's run; quaternion math is System.Numerics'.
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion
{
    const float Deg = MathF.PI / 180;
    N.Quaternion q;

    Quaternion(N.Quaternion q) => this.q = q;

    public static Quaternion identity => new(N.Quaternion.Identity);
    public static Quaternion Euler(float x, float y, float z) => new(N.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg));

    // CreateWorld looks down -Z; Unity's rotations look down +Z.
    public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) => new(N.Quaternion.CreateFromRotationMatrix(
        N.Matrix4x4.CreateWorld(default, new(-forward.x, -forward.y, -forward.z), new(upwards.x, upwards.y, upwards.z))));

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));
    public static float Angle(Quaternion a, Quaternion b) => MathF.Acos(MathF.Min(MathF.Abs(N.Quaternion.Dot(a.q, b.q)), 1)) * 2 / Deg;
    public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.q * b.q);
}

public struct Color
{
    public float r, g, b;

    public Color(float r, float g, float b) => (this.r, this.g, this.b) = (r, g, b);

    public static Color white => new(1, 1, 1);
    public static Color yellow => new(1, 1, 0);
}

public static class Random
{
    static System.Random random = new();

    // The max is left out.
    public static int Range(int min, int max) => random.Next(min, max);
}

/// <summary>
/// Fixed at 0.02 s in this stub. Unity's Time.deltaTime is the measured length of the last frame.
/// </summary>
public static class Time { public const float deltaTime = 0.02f; }

public enum Space { World }
public enum KeyCode { Space, Mouse0, Escape, Q }

// The host presses and releases keys between frames.
public static class Input
{
    static HashSet<KeyCode> held = new();
    internal static HashSet<KeyCode> up = new();

    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyUp(KeyCode key) => up.Contains(key);
    public static void Press(KeyCode key) => held.Add(key);

    public static void Release(KeyCode key) { if (held.Remove(key)) up.Add(key); }
}

public static class PlayerPrefs
{
    static Dictionary<string, int> ints = new();

    public static int GetInt(string key) => ints.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Application
{
    public static bool hasQuit;

    /// <summary>
    /// Here quitting only sets a flag for the host loop to check. Unity's Application.Quit ends the
    /// player.
    /// </summary>
    public static void Quit() => hasQuit = true;
}
