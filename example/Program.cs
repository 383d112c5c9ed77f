using System;
using System.Reflection;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start. It does Unity's part: it builds the table's scene in code, as Unity would load it, and
/// runs its frames in real time.
/// </summary>
public static class Program
{
    public const float Dt = 0.02f;

    static readonly Type[] table = { typeof(DeskPai), typeof(HandsPai), typeof(DachuPai), typeof(CpgPai), typeof(BuhuaPai), typeof(GameRun) };
    static readonly Type[] panels = { typeof(GameMsg), typeof(MessageManage), typeof(uiBtnFunction), typeof(uiDaojishi), typeof(uiEffObj), typeof(uiMainOper),
        typeof(uiUserinfo), typeof(uiGameOper), typeof(uiGameBegin), typeof(uiSuanfen), typeof(UIFrmGameChat), typeof(SoundHelper), typeof(EffectHelper) };
    static readonly Type[] frames = { typeof(UIFrmTips), typeof(UIFrmGirlTips), typeof(UIFrmPayOne) };

    public static void Main()
    {
        Build();
        Run(3f);
        Console.WriteLine("ran 3 s of frames");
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
