using System;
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

    /// <summary>A new round at a normal desk: the deal of this hand, the gold card 35, its animation.</summary>
    public static void Dealt(params byte[] hand)
    {
        Program.EnterDesk(0);
        Program.Deal(hand, 35);
        Program.Sync();
        Frames(12f);
        Program.Sync();
    }

    public static void Draw(byte pai)
    {
        Program.Server.Send(4, 20, Program.MySite, 0, pai, 60);
        Program.Sync();
        Frames(0.5f);
    }

    public static void Oper(byte site, PaiOper oper, byte pai, byte hold = 0)
    {
        Program.Server.Send(4, 21, site, (byte)oper, pai, hold);
        Program.Sync();
        Frames(0.2f);
    }

    /// <summary>
    /// A scene loaded again: Unity destroys GameMsg and the table and wakes new ones; here the same
    /// ones wake again, and the hand's own event, which goes with its object in Unity, is taken back.
    /// </summary>
    public static void LoadAgain()
    {
        GameRun run = GameRun.Self;
        foreach ((object o, string wake) in new (object, string)[] { (GameMsg.Self, "Awake"), (run, "Start") })
        {
            o.GetType().GetMethod("OnDestroy", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
            o.GetType().GetMethod(wake, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
        }
        EventInfo h = typeof(HandsPai).GetEvent("eventsHandsPai");
        h.RemoveEventHandler(run.GetComponent<HandsPai>(), Delegate.CreateDelegate(h.EventHandlerType, run, "playerHandsPai_eventsHandsPai"));
    }

    public static int Mark()
    {
        lock (Program.Server.Received) return Program.Server.Received.Count;
    }
}
