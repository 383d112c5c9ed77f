using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 打出的牌: each seat's discards, with a marker on the last one while it is in play.
/// </summary>
public class DachuPai : MonoBehaviour
{
    [SerializeField] GameObject objFlag;
    List<byte>[] dachu = PaiArr.Seats<byte>();
    List<Majiang>[] paiArr = PaiArr.Seats<Majiang>();
    byte lastSeat;

    public void Init()
    {
        for (byte i = 0; i < 4; i++)
        {
            dachu[i].Clear();
            PaiArr.Lay(paiArr[i], transform, dachu[i]);
        }
        ClearDachu();
    }

    public void Chupai(byte seat, byte pai)
    {
        dachu[seat].Add(pai);
        PaiArr.Lay(paiArr[seat], transform, dachu[seat]);
        Flag(seat);
    }

    void Flag(byte seat)
    {
        lastSeat = seat;
        objFlag.SetActive(true);
        objFlag.transform.localPosition = paiArr[seat][dachu[seat].Count - 1].transform.localPosition;
    }

    /// <summary>
    /// The last discard is no longer in play.
    /// </summary>
    public void ClearDachu()
    {
        objFlag.SetActive(false);
    }

    public void Hide()
    {
        Hide(false);
    }

    /// <summary>
    /// The last discard in play is taken: it leaves the discards, or with onlyFlag only its marker goes.
    /// </summary>
    public void Hide(bool onlyFlag)
    {
        if (!onlyFlag && objFlag.activeSelf)
        {
            dachu[lastSeat].RemoveAt(dachu[lastSeat].Count - 1);
            PaiArr.Lay(paiArr[lastSeat], transform, dachu[lastSeat]);
        }
        ClearDachu();
    }

    public void FindPaiChangecol(byte pai)
    {
        PaiArr.FindPai(paiArr, pai);
    }

    /// <summary>
    /// next: the seat whose last discard is in play (100: none)
    /// </summary>
    public void ReConnect(List<byte>[] dachuArr, byte next)
    {
        for (byte i = 0; i < 4; i++)
        {
            dachu[i] = new List<byte>(dachuArr[i]);
            PaiArr.Lay(paiArr[i], transform, dachu[i]);
        }
        ClearDachu();
        if (next < 4)
            Flag(next);
    }
}
