using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 吃碰杠: each seat's melds; a chi shows its run from its lowest tile, a gang four tiles.
/// </summary>
public class CpgPai : MonoBehaviour
{
    List<PlayerOper>[] opers = PaiArr.Seats<PlayerOper>();
    List<Majiang>[] paiArr = PaiArr.Seats<Majiang>();

    public void Init()
    {
        for (byte i = 0; i < 4; i++)
        {
            opers[i].Clear();
            Show(i);
        }
    }

    void Show(byte seat)
    {
        List<byte> vals = new List<byte>();
        foreach (PlayerOper o in opers[seat])
        {
            for (int i = 0; i < (o.Oper >= PaiOper.OPER_MGANG ? 4 : 3); i++)
                vals.Add((byte)(o.Oper < PaiOper.OPER_PENG ? o.Pai + i : o.Pai));
        }
        PaiArr.Lay(paiArr[seat], transform, vals);
    }

    /// <summary>
    /// An added gang turns its peng into a gang; any other move is a new meld.
    /// </summary>
    public void ShowOper(byte seat, PaiOper oper, byte pai, bool ani)
    {
        PlayerOper peng = opers[seat].Find(o => o.Oper == PaiOper.OPER_PENG && o.Pai == pai);
        if (oper == PaiOper.OPER_BGANG && peng != null)
            peng.Oper = oper;
        else
            opers[seat].Add(new PlayerOper { Oper = oper, Pai = pai });
        Show(seat);
    }

    public List<PlayerOper> getPlayerOper(byte seat)
    {
        return opers[seat];
    }

    /// <summary>
    /// 流局: each seat's concealed gangs show their tiles, in order.
    /// </summary>
    public void SetLeftPai(List<byte>[] agang)
    {
        for (byte i = 0; i < agang.Length; i++)
        {
            if (agang[i] == null)
                continue;
            List<PlayerOper> gangs = opers[i].FindAll(o => o.Oper == PaiOper.OPER_AGANG);
            for (int j = 0; j < gangs.Count && j < agang[i].Count; j++)
                gangs[j].Pai = agang[i][j];
            Show(i);
        }
    }

    public void ReConnect(List<byte>[] pais, List<PaiOper>[] kinds)
    {
        for (byte i = 0; i < 4; i++)
        {
            opers[i].Clear();
            for (int j = 0; j < pais[i].Count; j++)
                ShowOper(i, kinds[i][j], pais[i][j], false);
            Show(i);
        }
    }

    public void FindPaiChangecol(byte pai)
    {
        PaiArr.FindPai(paiArr, pai);
    }
}
