/*
 * Gives every scene test a fresh engine, empty PlayerPrefs and a captured console for each test
 * instance. It also holds helpers for stepping frames, building objects and comparing positions.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and empty PlayerPrefs, with the console captured.
public abstract class SceneTest
{
    protected StringWriter console = new StringWriter();

    protected SceneTest()
    {
        // This runs before each test, because xUnit makes a new instance per test. The
        // assembly-wide no-parallel setting matters because this resets static state that all
        // tests share.
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        Console.SetOut(console);
    }

    protected string[] Lines()
    {
        // Returns only the output written since the previous call, since the buffer is then
        // cleared. Empty lines are dropped, so no output gives an empty array.
        string[] lines = console.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        console.GetStringBuilder().Clear();
        return lines;
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // A fixed step of 1/60 second keeps the frame counts in the tests repeatable.
            Engine.Frame(1 / 60f);
        }
    }

    protected static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        return go.AddComponent<T>();
    }

    protected static Transform Child(string name, Transform parent)
    {
        Transform child = new GameObject(name).transform;
        child.SetParent(parent);
        return child;
    }

    protected static GameObject Hidden(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        // Positions count as equal within 0.01 units.
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, $"expected {expected}, got {actual}");
    }
}
