using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 手牌: the four hands by UI position, the local one face up, the others as backs (0) until they
/// are laid down. A click or hover on a local tile raises eventsHandsPai (0 click, 1 hover in,
/// 2 hover out) while the hand is open.
/// </summary>
public class HandsPai : MonoBehaviour
{
    public event System.Action<Majiang, int> eventsHandsPai;

    List<byte>[] hands = PaiArr.Seats<byte>();
    List<Majiang>[] paiArr = PaiArr.Seats<Majiang>();
    List<byte> dealPai = new List<byte>();
    bool openEvents = false;
    int huSeat = -1;
    Majiang lookAt = null;

    /// <summary>
    /// 能出牌: the local hand is open and holds one tile more than a waiting hand (3n+2)
    /// </summary>
    public bool CanChupai
    {
        get { return openEvents && hands[0].Count % 3 == 2; }
    }

    public void PaiEvent(Majiang pai, int way)
    {
        if (openEvents)
            eventsHandsPai(pai, way);
    }

    public void Init()
    {
        for (byte i = 0; i < 4; i++)
        {
            hands[i].Clear();
            Show(i);
        }
        openEvents = false;
        huSeat = -1;
        lookAt = null;
    }

    void Show(byte seat)
    {
        PaiArr.Lay(paiArr[seat], transform, hands[seat]);
        SetLaiziFlg(seat);
        if (seat == 0)
            paiArr[0].ForEach(m => m.Hands = this);
    }

    public void SetPlayerHandsPai(byte seat, List<byte> pais)
    {
        dealPai = new List<byte>(pais);
    }

    /// <summary>
    /// 发牌: count tiles into the slots from slot on (0 to 13; a hand of 13 starts at slot 1)
    /// </summary>
    public void Fapai(byte seat, int slot, int count)
    {
        for (int i = slot; i < slot + count; i++)
            hands[seat].Add(seat == 0 ? dealPai[i - 14 + dealPai.Count] : (byte)0);
        Show(seat);
    }

    public void SortHandsPai(byte seat)
    {
        SortHandsPai(seat, false);
    }

    /// <summary>
    /// The gold cards go first, then by value; onlyLay lays the tiles again unsorted.
    /// </summary>
    public void SortHandsPai(byte seat, bool onlyLay)
    {
        byte gold = PaiArr.getGoldCard;
        if (!onlyLay)
            hands[seat].Sort((a, b) => (a == gold ? 0 : a) - (b == gold ? 0 : b));
        Show(seat);
    }

    public void SetLaiziFlg(byte seat)
    {
        foreach (Majiang m in paiArr[seat])
            m.SetLaizi(PaiArr.Laizi);
    }

    public void Qipai(byte seat, PaiOper oper, byte pai)
    {
        hands[seat].Add(seat == 0 ? pai : (byte)0);
        Show(seat);
    }

    public void Chupai(byte seat, byte pai)
    {
        Take(seat, pai);
        Show(seat);
    }

    /// <summary>
    /// The move's tiles leave the hand; the local gold card left it when it was played.
    /// </summary>
    public void HideOperPai(byte seat, PaiOper oper, byte pai)
    {
        if (seat != 0 || (oper != PaiOper.OPER_LAIZIG && oper != PaiOper.OPER_PIZI))
        {
            foreach (byte p in PaiArr.HandPai(oper, pai))
                Take(seat, p);
        }
        Show(seat);
    }

    void Take(byte seat, byte pai)
    {
        if (!hands[seat].Remove(pai) && seat != 0)
            hands[seat].RemoveAt(hands[seat].Count - 1);
    }

    /// <summary>
    /// The local tiles that the move uses light up, the others darken; both stay until unlocked.
    /// </summary>
    public void ActiveOperPai(byte pai, PaiOper oper)
    {
        List<byte> use = PaiArr.HandPai(oper, pai);
        foreach (Majiang m in paiArr[0])
        {
            m.IsLock = true;
            m.PaiColor = use.Remove(m.PaiVal) ? PaiArr.ColLight : PaiArr.ColDark;
        }
    }

    /// <summary>
    /// 听: only the move's tile stays free; the others darken and lock.
    /// </summary>
    public void LockOperPai(PlayerOper oper)
    {
        foreach (Majiang m in paiArr[0])
        {
            if (m.PaiVal != oper.Pai)
            {
                m.IsLock = true;
                m.PaiColor = PaiArr.ColDark;
            }
        }
    }

    public void OpenEvents(bool open)
    {
        openEvents = open;
    }

    public Majiang GetMyHandRandomPai()
    {
        return paiArr[0][Random.Range(0, hands[0].Count)];
    }

    public Majiang GetHupaiLookAt(byte seat)
    {
        return paiArr[seat][hands[seat].Count - 1];
    }

    public Majiang GetLookAtPai()
    {
        return lookAt;
    }

    /// <summary>
    /// 胡牌: the winning tile shows at the end of the winner's hand (a self-drawn one is already there).
    /// </summary>
    public void PlayerHuAni(byte seat, byte pai)
    {
        List<byte> hand = hands[seat];
        if (hand.Count % 3 == 2)
            hand[hand.Count - 1] = pai;
        else
            hand.Add(pai);
        Show(seat);
        huSeat = seat;
        lookAt = GetHupaiLookAt(seat);
    }

    /// <summary>
    /// 倒牌: 1 the winner's hand falls open, 2 the other hands, 3 every hand.
    /// </summary>
    public void PlayDaoPaiAnim(int type)
    {
        for (byte i = 0; i < 4; i++)
        {
            if (type == 3 || (type == 1) == (i == huSeat))
                LayDown(i);
        }
    }

    void LayDown(byte seat)
    {
        foreach (Majiang m in paiArr[seat])
            m.transform.localEulerAngles = new Vector3(90, 0, 0);
    }

    /// <summary>
    /// 剩余牌: the hands that are given are laid down face up with their tiles.
    /// </summary>
    public void SetLeftPai(List<byte>[] left, byte[] counts)
    {
        for (byte i = 0; i < left.Length; i++)
        {
            if (left[i] != null)
            {
                hands[i] = new List<byte>(left[i]);
                Show(i);
                LayDown(i);
            }
        }
    }

    public void ReConnect(byte[] counts, List<byte> mine)
    {
        for (byte i = 1; i < 4; i++)
        {
            hands[i] = new List<byte>(new byte[counts[i]]);
            Show(i);
        }
        hands[0] = new List<byte>(mine);
        SortHandsPai(0);
        openEvents = true;
    }
}
