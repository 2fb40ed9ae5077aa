/*
 * Keeps callbacks for each object by event name and calls the "onClick" ones with the object's
 * transform when a tap on it is released. AddOnEvent adds the component on first use and chains
 * each callback onto the list for that name, so a callback added twice is called twice.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary> Callbacks for the taps on an object's collider, kept by event name. </summary>
public class ColiderEvent : MonoBehaviour
{
    private Dictionary<string, Action<Transform>> events = new Dictionary<string, Action<Transform>>();

    public static void AddOnEvent(Transform tr, Action<Transform> callback, string eventName)
    {
        ColiderEvent colider = tr.GetComponent<ColiderEvent>();
        if (colider == null)
        {
            colider = tr.gameObject.AddComponent<ColiderEvent>();
        }
        colider.events.TryGetValue(eventName, out Action<Transform> callbacks);
        colider.events[eventName] = callbacks + callback;
    }

    void OnMouseUpAsButton()
    {
        if (events.TryGetValue("onClick", out Action<Transform> callbacks))
        {
            callbacks(transform);
        }
    }
}
