// Stand-in for the Unity engine's services (UnityEngine): time, input, saved settings, assets,
// the camera's projection, sound, materials and the physics line test. Sound goes to the console,
// and nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public static class Time
{
    public static float deltaTime;
}

public static class Random
{
    private static System.Random random = new System.Random();

    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);

    public static void DrawLine(Vector3 start, Vector3 end, Color color)
    {
    }
}

// The host sets each button or axis by name; a button is held while its value is not 0.
public static class Input
{
    private static Dictionary<string, float> values = new Dictionary<string, float>();

    public static void Set(string name, float value) => values[name] = value;

    /// <summary>
    /// Any name works here and the value is exactly what was set, unlike Unity, which throws for a
    /// name not set up in its input settings and smooths keyboard axes in GetAxis.
    /// </summary>
    public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0;

    public static float GetAxis(string axisName) => values.TryGetValue(axisName, out float value) ? value : 0;

    public static float GetAxisRaw(string axisName) => GetAxis(axisName);
}

// Kept in PlayerPrefs.txt in the working folder.
public static class PlayerPrefs
{
    private const string file = "PlayerPrefs.txt";
    private static Dictionary<string, int> values = new Dictionary<string, int>();

    static PlayerPrefs()
    {
        foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
        {
            string[] pair = line.Split('\t');
            values[pair[0]] = int.Parse(pair[1]);
        }
    }

    public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

    public static bool HasKey(string key) => values.ContainsKey(key);

    public static void SetInt(string key, int value)
    {
        values[key] = value;
        // Writes the file on every change, where Unity keeps changes in memory until
        // PlayerPrefs.Save or quitting.
        Save();
    }

    public static void DeleteAll()
    {
        values.Clear();
        Save();
    }

    private static void Save() => File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
}

// Assets are the files under Resources/ beside the program, named by their path less the
// extension.
public static class Resources
{
    public static T Load<T>(string path) where T : Object
    {
        string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
        string name = Path.GetFileName(path);
        if (!Directory.Exists(folder) || Directory.GetFiles(folder, name + ".*").Length == 0)
        {
            return null;
        }
        Object asset = typeof(T) == typeof(GameObject) ? new GameObject(name, false) : (Object)Activator.CreateInstance(typeof(T));
        asset.name = name;
        return (T)asset;
    }
}

public class Sprite : Object
{
}

public class AudioClip : Object
{
}

public class AudioSource : Behaviour
{
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("play " + clip.name);
}

public class Camera : Behaviour
{
    public float fieldOfView = 60;
    public int pixelWidth = 1920;
    public int pixelHeight = 1080;

    public static Camera main
    {
        get
        {
            foreach (GameObject go in Engine.objects)
            {
                Camera camera = go.tag == "MainCamera" && go.activeInHierarchy ? go.GetComponent<Camera>() : null;
                if (camera != null && camera.enabled)
                {
                    return camera;
                }
            }
            return null;
        }
    }

    // Perspective projection: pixels from the bottom left, z the depth in front of the camera.
    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
        float halfHeight = (float)Math.Tan(fieldOfView * Math.PI / 360) * v.z;
        float halfWidth = halfHeight * pixelWidth / pixelHeight;
        return new Vector3(pixelWidth / 2f * (1 + v.x / halfWidth), pixelHeight / 2f * (1 + v.y / halfHeight), v.z);
    }
}

public class Shader : Object
{
    public static Shader Find(string name)
    {
        // Always returns a new shader, even for an unknown name, unlike Unity, which returns null.
        return new Shader { name = name };
    }
}

public class Material : Object
{
    public Shader shader;
    private Dictionary<string, float> floats = new Dictionary<string, float>();
    private Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

    public Material(Shader shader) => this.shader = shader;

    public void SetFloat(string name, float value) => floats[name] = value;

    public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;

    public void SetVector(string name, Vector4 value) => vectors[name] = value;

    public Vector4 GetVector(string name) => vectors.TryGetValue(name, out Vector4 value) ? value : default;
}

// An axis-aligned box centred on its object's position and sized by its localScale.
public class BoxCollider : Component
{
}

public class Collider2D : Component
{
}

public struct RaycastHit
{
    public Vector3 point;
}

public static class Physics
{
    // True at the first box the segment enters; a box that holds start is not hit.
    public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
    {
        hitInfo = default;
        float nearest = float.MaxValue;
        Vector3 d = end - start;
        foreach (GameObject go in Engine.objects)
        {
            if (!go.activeInHierarchy || go.GetComponent<BoxCollider>() == null)
            {
                continue;
            }
            Vector3 centre = go.transform.position, half = go.transform.localScale / 2;
            float enter = float.MinValue, exit = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float t1 = (centre[i] - half[i] - start[i]) / d[i], t2 = (centre[i] + half[i] - start[i]) / d[i];
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            if (enter >= 0 && enter <= exit && enter <= 1 && enter < nearest)
            {
                nearest = enter;
                hitInfo.point = start + d * enter;
            }
        }
        return nearest <= 1;
    }
}

public class AnimationCurve
{
    private float timeStart, valueStart, timeEnd, valueEnd;

    public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
    {
        return new AnimationCurve { timeStart = timeStart, valueStart = valueStart, timeEnd = timeEnd, valueEnd = valueEnd };
    }

    public float Evaluate(float time)
    {
        return valueStart + (valueEnd - valueStart) * Mathf.Clamp((time - timeStart) / (timeEnd - timeStart), 0, 1);
    }
}
