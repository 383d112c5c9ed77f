using UnityEngine;

/// <summary>
/// 操作按钮: a button for each move the local player may make now (chi, peng, gang, hu, the gold
/// card) and pass, with the countdown. After another seat's discard, pass answers the server.
/// </summary>
public class uiGameOper : MonoBehaviour
{
    [SerializeField] GameObject[] btnOper = new GameObject[5];
    bool otherDiscard;
    byte currPai;

    static uiGameOper self = null;
    public static uiGameOper Self { get { return self; } }

    void Awake()
    {
        if (self == null)
            self = this;
        Hide();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// With no move, another seat's discard is passed at once.
    /// </summary>
    public void CheckOper(bool otherDiscard, byte pai)
    {
        this.otherDiscard = otherDiscard;
        currPai = pai;
        bool[] canDo = GameRun.Self.mjHelper.CanDo;
        bool any = false;
        for (int i = 0; i < btnOper.Length; i++)
        {
            btnOper[i].SetActive(canDo[i]);
            any |= canDo[i];
        }
        gameObject.SetActive(any);
        if (any)
            uiDaojishi.Self.ShowOper(1, 8);
        else if (otherDiscard)
            GameMsg.Self.SendMsg_4_21(PaiOper.OPER_GUO, pai, 0);
    }

    void Close()
    {
        Hide();
        if (otherDiscard)
            uiDaojishi.Self.Hide();
    }

    /// <summary>
    /// A move button: the gold card goes out as a discard; another move marks its tiles and is sent.
    /// </summary>
    public void sm_oper_click(int index)
    {
        Close();
        if (index == MJHelper.GOLD)
        {
            GameRun.Self.ShangjingChupai();
            return;
        }
        PlayerOper oper = GameRun.Self.mjHelper.CanOper[index];
        GameRun.Self.ActiveOperPai(oper);
        GameMsg.Self.SendMsg_4_21(oper.Oper, oper.Pai, 0);
    }

    public void sm_guo_click()
    {
        Close();
        if (otherDiscard)
            GameMsg.Self.SendMsg_4_21(PaiOper.OPER_GUO, currPai, 0);
    }

    public void DaojishiOver()
    {
        sm_guo_click();
    }
}
