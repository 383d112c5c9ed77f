using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 牌组: the gold card, the tiles' colours, and what the table's rows of tiles share.
/// </summary>
public static class PaiArr
{
    public static readonly Color32 ColNormal = new Color32(255, 255, 255, 255);
    public static readonly Color32 ColLight = new Color32(255, 240, 120, 255);
    public static readonly Color32 ColDark = new Color32(150, 150, 150, 255);

    public static List<Majiang> AllPai = new List<Majiang>();
    public static List<byte> Laizi = new List<byte>();

    public static void SetLaizi(List<byte> bankerPossLaizi, List<byte> setCaifuLaizi)
    {
        Laizi = new List<byte>(bankerPossLaizi);
        Laizi.AddRange(setCaifuLaizi);
    }

    public static byte getGoldCard
    {
        get { return Laizi.Count > 0 ? Laizi[0] : (byte)0; }
    }

    /// <summary>
    /// 当前打出的牌: the tile in play
    /// </summary>
    public static byte CurrDachuPai
    {
        get { return GameRun.Self.currDeskData.CurrPaiVal; }
    }

    public static void ReColor()
    {
        foreach (Majiang m in AllPai)
        {
            if (!m.IsLock)
                m.PaiColor = ColNormal;
        }
    }

    public static void UnLockColor()
    {
        foreach (Majiang m in AllPai)
            m.IsLock = false;
    }

    /// <summary>
    /// The tiles a move takes from its player's hand; a chi's tile is the lowest of its run.
    /// </summary>
    public static List<byte> HandPai(PaiOper oper, byte pai)
    {
        List<byte> use = new List<byte>();
        int count = 1;
        switch (oper)
        {
            case PaiOper.OPER_CHI_L:
            case PaiOper.OPER_CHI_M:
            case PaiOper.OPER_CHI_R:
                for (int i = 0; i < 3; i++)
                {
                    if (i != oper - PaiOper.OPER_CHI_L)
                        use.Add((byte)(pai + i));
                }
                return use;
            case PaiOper.OPER_PENG:
                count = 2;
                break;
            case PaiOper.OPER_MGANG:
                count = 3;
                break;
            case PaiOper.OPER_AGANG:
                count = 4;
                break;
        }
        for (int i = 0; i < count; i++)
            use.Add(pai);
        return use;
    }

    /// <summary>
    /// Lays vals on the pool's tiles in a row under parent, fresh-coloured and standing; makes the
    /// tiles the pool lacks and hides the rest.
    /// </summary>
    public static void Lay(List<Majiang> pool, Transform parent, List<byte> vals)
    {
        while (pool.Count < vals.Count)
        {
            GameObject go = new GameObject("pai");
            go.transform.parent = parent;
            pool.Add(go.AddComponent<Majiang>());
        }
        for (int i = 0; i < pool.Count; i++)
        {
            Majiang m = pool[i];
            m.Visible = i < vals.Count;
            if (i < vals.Count)
            {
                m.PaiVal = vals[i];
                m.IsLock = false;
                m.PaiColor = ColNormal;
                m.transform.localPosition = new Vector3(i * 31f, 0, 0);
                m.transform.localEulerAngles = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// 找牌变色: the shown tiles of these rows that match pai light up.
    /// </summary>
    public static void FindPai(List<Majiang>[] pools, byte pai)
    {
        foreach (List<Majiang> pool in pools)
        {
            foreach (Majiang m in pool)
            {
                if (m.Visible && m.PaiVal == pai && !m.IsLock)
                    m.PaiColor = ColLight;
            }
        }
    }

    /// <summary>
    /// A row of tiles for each seat.
    /// </summary>
    public static List<T>[] Seats<T>()
    {
        return new List<T>[] { new List<T>(), new List<T>(), new List<T>(), new List<T>() };
    }
}
