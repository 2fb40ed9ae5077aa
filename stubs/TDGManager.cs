// Stand-in for the analytics service: each event's name is written to the console.
using System;

public class TDGManager
{
    private static TDGManager instance;

    public static TDGManager GetInstance() => instance ??= new TDGManager();

    public void AddEvent(string name) => Console.WriteLine("event " + name);
}
