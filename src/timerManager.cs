/*
 * Calls each callback once after a delay, counting every timer down by Time.deltaTime in Update.
 * addTimer numbers timers from 1 with a counter that only grows, and a timer whose owner is found
 * destroyed is dropped without its callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class timerManager : MonoBehaviour
{
    private class Timer
    {
        public int id;
        public Transform owner;
        public float time;
        public Action<int, object[]> callback;
    }

    private static timerManager instance;
    private List<Timer> timers = new List<Timer>();
    private int lastID;

    void Awake()
    {
        instance = this;
    }

    public static timerManager GetInstance()
    {
        if (instance == null)
        {
            new GameObject("timerManager").AddComponent<timerManager>();
        }
        return instance;
    }

    /// <summary> Calls callback once, seconds from now, unless owner is destroyed first. </summary>
    public int addTimer(Transform owner, float seconds, Action<int, object[]> callback)
    {
        timers.Add(new Timer { id = ++lastID, owner = owner, time = seconds, callback = callback });
        return lastID;
    }

    void Update()
    {
        // Going over a copy lets callbacks add timers during the loop; those are first counted
        // down in the next Update.
        foreach (Timer timer in timers.ToArray())
        {
            timer.time -= Time.deltaTime;
            if (timer.owner == null)
            {
                timers.Remove(timer);
            }
            else if (timer.time <= 0)
            {
                timers.Remove(timer);
                timer.callback(timer.id, new object[0]);
            }
        }
    }
}
