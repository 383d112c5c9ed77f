using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start. It does Unity's part: it builds the table's scene in code, as Unity would load it, and
/// runs its frames in real time; and the game server's part: it drives the stand-in server.
/// </summary>
public static class Program
{
    public const float Dt = 0.02f;
    public const byte MySite = 1;
    public static GameServer Server;
    static int printed;

    static readonly Type[] table = { typeof(DeskPai), typeof(HandsPai), typeof(DachuPai), typeof(CpgPai), typeof(BuhuaPai), typeof(GameRun) };
    static readonly Type[] panels = { typeof(GameMsg), typeof(MessageManage), typeof(uiBtnFunction), typeof(uiDaojishi), typeof(uiEffObj), typeof(uiMainOper),
        typeof(uiUserinfo), typeof(uiGameOper), typeof(uiGameBegin), typeof(uiSuanfen), typeof(UIFrmGameChat), typeof(SoundHelper), typeof(EffectHelper) };
    static readonly Type[] frames = { typeof(UIFrmTips), typeof(UIFrmGirlTips), typeof(UIFrmPayOne) };

    public static void Main()
    {
        Start();
        EnterDesk(0);
        Server.Send(3, 2, (byte)2, "");
        Run(1f);
        Deal(new byte[] { 1, 1, 2, 3, 5, 7, 9, 11, 12, 13, 21, 22, 31 }, 35);
        Run(12f);
        Console.WriteLine("hand after the deal: " + Hand());
        Server.Send(4, 20, MySite, 0, (byte)29, 60);
        Run(1f);
        Majiang tile = MyHand().Last();
        byte pai = tile.PaiVal;
        tile.gameObject.SendMessage("OnClick");
        Server.Send(4, 21, MySite, (byte)PaiOper.OPER_CHUPAI, pai, (byte)0);
        Run(1f);
        Console.WriteLine("hand after the discard: " + Hand());
        Server.Send(4, 20, MySite, 0, (byte)5, 58);
        Server.Send(4, 21, MySite, (byte)PaiOper.OPER_HU, (byte)5, (byte)0);
        Server.Send(4, 100, (byte)1);
        Settle(MySite, 1, MySite, 0, -100, 300, -100, -100);
        Run(12f);
        Server.Send(4, 100, (byte)2);
        Run(1f);
        foreach (string row in Rows())
            Console.WriteLine("row: " + row);
    }

    /// <summary>
    /// The server's settlement (4_50): the winner's and the discarder's sites, the win type (bit 0 self-
    /// drawn; 0 no winner), protection, then the score of each site in turn. The winner held 5 5 and 21 21 21 and
    /// won on 5; each site had 1 gold card worth 10 and no gang money.
    /// </summary>
    public static void Settle(byte win, long huType, byte dianpao, byte bao, params long[] defen)
    {
        List<object> f = new List<object> { (byte)0, (byte)0, 10, 2, 0, (byte)0, (byte)0, (byte)0, win, huType, dianpao, bao,
            (byte)2, (byte)5, (byte)2, (byte)21, (byte)3, (byte)5, (byte)4 };
        foreach (long d in defen)
            f.AddRange(new object[] { 8, (int)d / 10, (byte)1, 10, 0L, d, 0L, (byte)0, (byte)0, (byte)0 });
        Server.Send(4, 50, f.ToArray());
    }

    /// <summary>The scoring panel's rows, as their labels show them.</summary>
    public static string[] Rows()
    {
        return Under<uiSfItem>(uiSuanfen.Self.transform)
            .Select(item => string.Join(" ", Under<UILabel>(item.transform).Select(l => l.text).Where(t => t != ""))).ToArray();
    }

    /// <summary>The components of a type under an object, in their order.</summary>
    public static IEnumerable<T> Under<T>(Transform t)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            T c = t.GetChild(i).GetComponent<T>();
            if (c != null) yield return c;
            foreach (T below in Under<T>(t.GetChild(i))) yield return below;
        }
    }

    /// <summary>
    /// The server's deal: the local player starts it and gets the hand (13 tiles, or 14 for the banker
    /// at site 0); the dice show 3 and 4, tile 26 is turned up and gold is the gold card.
    /// </summary>
    public static void Deal(byte[] hand, byte gold)
    {
        Server.Send(4, 10, MySite, (byte)0, (byte)3, (byte)4, (byte)0, (byte)0, (byte)26, gold, (byte)0, (byte)hand.Length, hand);
    }

    /// <summary>The local hand's tiles as they lie.</summary>
    public static List<Majiang> MyHand()
    {
        return Under<Majiang>(GameRun.Self.transform).Where(m => m.Hands != null && m.Visible).ToList();
    }

    public static string Hand()
    {
        return string.Join(" ", MyHand().Select(m => m.PaiVal));
    }

    /// <summary>
    /// Starts the stand-in server, builds the scene and runs its first frame, where the client connects.
    /// </summary>
    public static void Start()
    {
        Server = new GameServer();
        GameConfig.ServerPort = Server.Port;
        Build();
        Scene.Step(Dt);
    }

    /// <summary>
    /// The server's part of a desk entry: the room list, the room, the desk and its four players.
    /// </summary>
    public static void EnterDesk(byte deskType)
    {
        Server.Send(2, 10, (byte)1, 0, (byte)1, 1000L);
        Server.Send(2, 11, 1, 1, 0, 0, "");
        Server.Send(3, 2, (byte)1, "", deskType, "8888", 101, 1, MySite);
        for (byte site = 0; site < 4; site++)
            Server.Send(3, 3, (byte)20, site, 100 + site, "玩家" + site, 5000L, (byte)10, (byte)0, 7, (byte)0, (byte)1, (byte)0);
        Sync();
    }

    /// <summary>
    /// Runs frames that take no game time until the client has handled all that the server sent: it
    /// answers 4_11 at once.
    /// </summary>
    public static void Sync()
    {
        int answers = Count(4, 11);
        Server.Send(4, 11);
        for (int i = 0; i < 5000 && Count(4, 11) == answers; i++)
        {
            Scene.Step(0f);
            Thread.Sleep(1);
        }
    }

    /// <summary>A frame as text: "4_21: 1 1 25 0".</summary>
    public static string Frame(byte[] f)
    {
        return f[0] + "_" + f[1] + ":" + string.Concat(f.Skip(2).Select(b => " " + b));
    }

    public static int Count(byte cmd, byte scmd)
    {
        lock (Server.Received)
            return Server.Received.Count(f => f[0] == cmd && f[1] == scmd);
    }

    /// <summary>
    /// Builds the scene: every object stays inactive until all references are filled, then wakes.
    /// </summary>
    public static void Build()
    {
        GameObject root = new GameObject("Scene");
        root.SetActive(false);
        GameObject desk = Child(root, "GameRun");
        foreach (Type t in table) Fill(desk.AddComponent(t), desk);
        foreach (Type t in panels)
        {
            GameObject go = Child(root, t.Name);
            Fill(go.AddComponent(t), go);
        }
        GameObject ui = Child(root, "UIManage");
        ui.AddComponent<UIManage>();
        foreach (Type t in frames)
        {
            GameObject go = Child(ui, t.Name);
            Fill(go.AddComponent(t), go);
        }
        root.SetActive(true);
    }

    /// <summary>Runs frames in real time for so many seconds.</summary>
    public static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += Dt)
        {
            Scene.Step(Dt);
            Thread.Sleep((int)(Dt * 1000));
            lock (Server.Received)
            {
                for (; printed < Server.Received.Count; printed++)
                    Console.WriteLine("server got " + Frame(Server.Received[printed]));
            }
        }
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Fills what a scene would hold and no code sets: each empty serialized reference gets a blank
    /// placeholder of its type (an array: one per seat).
    /// </summary>
    static void Fill(object o, GameObject owner)
    {
        foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            bool own = t.Assembly == typeof(GameRun).Assembly && t.IsClass && t.IsDefined(typeof(SerializableAttribute));
            if (f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))
                || !(own || t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)))
                continue;
            if (!f.FieldType.IsArray)
            {
                if (f.GetValue(o) == null) f.SetValue(o, Make(t, owner, f.Name));
                continue;
            }
            Array arr = (Array)f.GetValue(o) ?? Array.CreateInstance(t, 4);
            for (int i = 0; i < arr.Length; i++)
                if (arr.GetValue(i) == null) arr.SetValue(Make(t, owner, f.Name + i), i);
            f.SetValue(o, arr);
        }
    }

    static object Make(Type t, GameObject owner, string name)
    {
        if (!typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject))
        {
            object s = Activator.CreateInstance(t, true);
            Fill(s, owner);
            return s;
        }
        GameObject go = Child(owner, name);
        if (t == typeof(GameObject)) return go;
        if (t == typeof(Transform)) return go.transform;
        // What a blank placeholder can't be: the panel's tween and the 18 tiles of the laid-out hand.
        if (t == typeof(uiFenFrm)) Fill(go.AddComponent<TweenTransform>(), go);
        if (t == typeof(UIpaixing))
            for (int i = 0; i < 18; i++) Child(go, "pai" + i).AddComponent<Majiang>();
        Component c = go.AddComponent(t);
        Fill(c, go);
        return c;
    }
}
