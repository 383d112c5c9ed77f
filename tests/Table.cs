using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The one scene that all tests share, built once through the example's code with its server, and
/// what tests read of it. Each test class derives from it.
/// </summary>
public class Table
{
    static Table()
    {
        Program.Start();
    }

    public static void Frames(float seconds)
    {
        for (float t = 0; t < seconds; t += Program.Dt) Scene.Step(Program.Dt);
    }

    public static T Get<T>(object o, string field)
    {
        return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
    }

    /// <summary>The frames the server got since the mark, but the sync answers (4_11).</summary>
    public static string[] Sent(int mark)
    {
        lock (Program.Server.Received)
            return Program.Server.Received.Skip(mark).Where(f => f[1] != 11).Select(Program.Frame).ToArray();
    }

    public static int Mark()
    {
        lock (Program.Server.Received) return Program.Server.Received.Count;
    }
}
