using System.Collections.Generic;

/// <summary>
/// 麻将规则: the local player's hand and melds, the tiles in sight, and the moves he may make now
/// (CanDo, with the move in CanOper). Whether a tile wins the server tells (4_22): each time the
/// local hand waits again (3n+1 tiles) it is asked, and its tile masks are kept.
/// </summary>
public class MJHelper
{
    public const int CHI = 0, PENG = 1, GANG = 2, HU = 3, GOLD = 4;

    public bool[] CanDo = new bool[5];
    public PlayerOper[] CanOper = new PlayerOper[5];
    List<byte> laizi = new List<byte>();
    List<byte> hands = new List<byte>();
    List<PlayerOper> cpg = new List<PlayerOper>();
    int[] shown = new int[60];
    long huMask, haidiMask, qgMask;
    byte lastSeat;

    public void Init()
    {
        hands.Clear();
        cpg.Clear();
        shown = new int[60];
        huMask = haidiMask = qgMask = 0;
        Clear();
    }

    void Clear()
    {
        CanDo = new bool[5];
        CanOper = new PlayerOper[5];
    }

    public void SetLaizi(List<byte> laizi, List<byte> caifu)
    {
        this.laizi = laizi;
    }

    public void AddPai(List<byte> pais)
    {
        hands.AddRange(pais);
        AskHu();
    }

    public void AddPai(PaiOper oper, byte pai)
    {
        hands.Add(pai);
    }

    public void Oper(byte seat, PaiOper oper, byte pai, byte hold)
    {
        Re_Oper(seat, oper, pai);
        if (oper == PaiOper.OPER_CHUPAI)
            lastSeat = seat;
        if (seat == 0)
            AskHu();
    }

    /// <summary>
    /// A move's tiles leave its player's hand and come in sight; the local melds are kept.
    /// </summary>
    public void Re_Oper(byte seat, PaiOper oper, byte pai)
    {
        if (oper > PaiOper.OPER_BUHUA)
            return;
        foreach (byte p in PaiArr.HandPai(oper, pai))
        {
            shown[p]++;
            if (seat == 0)
                hands.Remove(p);
        }
        if (seat != 0 || oper == PaiOper.OPER_CHUPAI || oper > PaiOper.OPER_AGANG)
            return;
        PlayerOper peng = cpg.Find(o => o.Oper == PaiOper.OPER_PENG && o.Pai == pai);
        if (oper == PaiOper.OPER_BGANG && peng != null)
            peng.Oper = oper;
        else
            cpg.Add(new PlayerOper { Oper = oper, Pai = pai });
    }

    void AskHu()
    {
        if (hands.Count % 3 == 1)
            GameMsg.Self.SendMsg_4_22();
    }

    public void setClientCanDo(byte hold)
    {
        for (int i = 0; i < CanDo.Length; i++)
            CanDo[i] = ((hold >> i) & 1) != 0;
    }

    void Check(int index, PaiOper oper, byte pai)
    {
        List<byte> rest = new List<byte>(hands);
        foreach (byte p in PaiArr.HandPai(oper, pai))
        {
            if (!rest.Remove(p))
                return;
        }
        CanDo[index] = true;
        CanOper[index] = new PlayerOper { Oper = oper, Pai = pai };
    }

    bool CheckHu(long mask, byte pai)
    {
        if (((mask >> pai) & 1) == 0)
            return false;
        CanDo[HU] = true;
        CanOper[HU] = new PlayerOper { Oper = PaiOper.OPER_HU, Pai = pai };
        return true;
    }

    /// <summary>
    /// 别家出牌: chi only from the seat before (3), peng, an exposed gang while tiles are left, hu.
    /// </summary>
    public void CheckOper(byte pai, int left)
    {
        Clear();
        for (int i = 0; i < 3 && lastSeat == 3; i++)
        {
            int low = pai - i;
            if (pai < 30 && low % 10 >= 1 && low % 10 <= 7 && !CanDo[CHI])
                Check(CHI, (PaiOper)((int)PaiOper.OPER_CHI_L + i), (byte)low);
        }
        Check(PENG, PaiOper.OPER_PENG, pai);
        if (left > 0)
            Check(GANG, PaiOper.OPER_MGANG, pai);
        CheckHu(huMask, pai);
    }

    /// <summary>
    /// 自摸: what CheckOperNoHu finds, and hu on the drawn tile.
    /// </summary>
    public void CheckOperZimo(byte pai, int left)
    {
        CheckOperNoHu(left);
        CheckHu(huMask, pai);
    }

    /// <summary>
    /// On his own turn: a concealed or an added gang while tiles are left, and the gold card move.
    /// </summary>
    public void CheckOperNoHu(int left)
    {
        Clear();
        if (left > 0)
        {
            foreach (byte p in hands)
                Check(GANG, PaiOper.OPER_AGANG, p);
            foreach (PlayerOper o in cpg)
            {
                if (o.Oper == PaiOper.OPER_PENG)
                    Check(GANG, PaiOper.OPER_BGANG, o.Pai);
            }
        }
        if (laizi.Count > 0)
            Check(GOLD, PaiOper.OPER_LAIZIG, laizi[0]);
    }

    /// <summary>
    /// 抢杠: hu on the tile another seat adds to his gang.
    /// </summary>
    public void CheckOperQG(byte pai)
    {
        Clear();
        CheckHu(qgMask, pai);
    }

    /// <summary>
    /// 海底捞: hu on the last tile.
    /// </summary>
    public void CheckHaidilao(byte pai)
    {
        Clear();
        CheckHu(haidiMask, pai);
    }

    /// <summary>
    /// The server's answer: bit v of a mask is set when tile v wins (as a plain win, as the last tile,
    /// by robbing a gang). When the tile it names wins, hu is offered now.
    /// </summary>
    public void AskHuCallBack(byte pai, long huPai, long haidilao, long qianggang)
    {
        huMask = huPai;
        haidiMask = haidilao;
        qgMask = qianggang;
        if (CheckHu(huPai, pai))
            uiGameOper.Self.CheckOper(hands.Count % 3 != 2, pai);
    }

    public void ReConnect(List<byte> laizi, List<byte> caifu, List<byte> mine, List<byte> cpgPai, List<PaiOper> cpgOper)
    {
        SetLaizi(laizi, caifu);
        hands = new List<byte>(mine);
        cpg.Clear();
        for (int i = 0; i < cpgPai.Count; i++)
            cpg.Add(new PlayerOper { Oper = cpgOper[i], Pai = cpgPai[i] });
        AskHu();
    }

    /// <summary>
    /// 未现的牌: the copies of a tile not yet in sight of the local player.
    /// </summary>
    public int GetDeskNoShow(byte pai)
    {
        return 4 - shown[pai] - hands.FindAll(p => p == pai).Count;
    }
}
