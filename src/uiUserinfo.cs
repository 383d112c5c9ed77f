using UnityEngine;

/// <summary>
/// 玩家信息: each seat's name, coins, double and banker marks, and its floating score.
/// </summary>
public class uiUserinfo : MonoBehaviour
{
    [SerializeField] GameObject[] userArr;
    [SerializeField] UILabel[] txtName;
    [SerializeField] UILabel[] txtCoin;
    [SerializeField] UILabel[] txtBei;
    [SerializeField] GameObject[] imgZhuang;
    [SerializeField] uiFenItem[] fenItem;

    static uiUserinfo self = null;
    public static uiUserinfo Self { get { return self; } }

    void Awake()
    {
        if (self == null)
            self = this;
    }

    public void Init()
    {
        for (byte i = 0; i < 4; i++)
        {
            txtBei[i].gameObject.SetActive(false);
            imgZhuang[i].SetActive(false);
            SetUserInfo(i);
        }
    }

    /// <summary>
    /// A seat shows while a player sits there.
    /// </summary>
    public void SetUserInfo(byte seat)
    {
        Player p = Desk.Players[seat];
        userArr[seat].SetActive(p.Uid != 0);
        txtName[seat].text = p.Nick;
        txtCoin[seat].text = p.m_Coin0.ToString();
    }

    public void ShowUserInfo(byte seat)
    {
        SetUserInfo(seat);
    }

    public void HideUser(byte seat)
    {
        HideUser(seat, true);
    }

    /// <summary>
    /// clear: the player left, so his name and coins go too
    /// </summary>
    public void HideUser(byte seat, bool clear)
    {
        userArr[seat].SetActive(false);
        if (clear)
        {
            txtName[seat].text = string.Empty;
            txtCoin[seat].text = string.Empty;
        }
    }

    public void ShowUserBei(int[] bei)
    {
        byte zhuang = Desk.GetPlayerIndexBySiteId(GameRun.Self.ZhuangSiteID);
        for (int i = 0; i < 4; i++)
        {
            txtBei[i].text = "x" + bei[i];
            txtBei[i].gameObject.SetActive(bei[i] > 1);
            imgZhuang[i].SetActive(i == zhuang);
        }
    }

    public void ReShowUserBei(int[] bei)
    {
        ShowUserBei(bei);
    }

    /// <summary>
    /// 杠分: a gang floats its score, hold times the desk base, over the seat
    /// </summary>
    public void ShowGangfen(byte seat, PaiOper oper, byte hold)
    {
        if (oper == PaiOper.OPER_MGANG || oper == PaiOper.OPER_BGANG || oper == PaiOper.OPER_AGANG)
        {
            fenItem[seat].Show("+" + hold * GameRun.Self.currDeskData.DeskDijin);
        }
    }

    public void Reconnect()
    {
        Init();
    }
}
