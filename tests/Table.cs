using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The one scene that all tests share, built once through the example's code, and its frames.
/// </summary>
public static class Table
{
    static Table()
    {
        Program.Build();
        Frames(0.1f);
    }

    public static void Frames(float seconds)
    {
        for (float t = 0; t < seconds; t += Program.Dt) Scene.Step(Program.Dt);
    }

    public static T Get<T>(object o, string field)
    {
        return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
    }
}
