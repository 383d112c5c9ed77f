using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 金牌和花牌: the gold cards and flowers each seat set aside; a seat with two gold cards is locked.
/// </summary>
public class BuhuaPai : MonoBehaviour
{
    public byte GoldCard;
    List<byte>[] pais = PaiArr.Seats<byte>();
    List<Majiang>[] paiArr = PaiArr.Seats<Majiang>();

    public void Init()
    {
        for (byte i = 0; i < 4; i++)
        {
            pais[i].Clear();
            PaiArr.Lay(paiArr[i], transform, pais[i]);
        }
    }

    public void setGoldCard(byte pai)
    {
        GoldCard = pai;
    }

    public void ShowGoldCard(byte seat)
    {
        ShowOper(seat, PaiOper.OPER_LAIZIG, GoldCard);
    }

    public int getGoldCardNum(byte seat)
    {
        return pais[seat].Count(p => p == GoldCard);
    }

    public bool getOtherIsLock(byte seat)
    {
        for (byte i = 0; i < 4; i++)
        {
            if (i != seat && getGoldCardNum(i) >= 2)
                return true;
        }
        return false;
    }

    /// <summary>
    /// A flower or a gold card goes aside.
    /// </summary>
    public void ShowOper(byte seat, PaiOper oper, byte pai)
    {
        pais[seat].Add(pai);
        PaiArr.Lay(paiArr[seat], transform, pais[seat]);
    }

    /// <summary>
    /// 断线重连: each seat's flowers go aside beside the gold cards it has set aside.
    /// </summary>
    public void ReConnect(List<byte>[] buhua)
    {
        for (byte i = 0; i < 4; i++)
            buhua[i].ForEach(p => ShowOper(i, PaiOper.OPER_BUHUA, p));
    }
}
