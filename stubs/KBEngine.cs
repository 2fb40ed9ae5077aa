// Stand-in for the KBEngine client plug-in's event bus (KBEngine.Event): each fired event calls
// at once, by reflection, every method registered for it.
using System.Collections.Generic;
using System.Reflection;

namespace KBEngine;

public static class Event
{
    private static List<(string eventName, object obj, string methodName)> registered = new List<(string, object, string)>();

    public static void registerOut(string eventName, object obj, string methodName)
    {
        registered.Add((eventName, obj, methodName));
    }

    public static void deregisterOut(object obj) => registered.RemoveAll(r => r.obj == obj);

    public static void fireOut(string eventName, params object[] args)
    {
        foreach (var r in registered.ToArray())
        {
            if (r.eventName == eventName)
            {
                MethodInfo method = r.obj.GetType().GetMethod(r.methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method.Invoke(r.obj, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }
}
