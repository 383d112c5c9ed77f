using UnityEngine;

/// <summary>
/// 玩家信息: each seat's name, coins, double and banker marks.
/// </summary>
public class uiUserinfo : MonoBehaviour
{
    [SerializeField] uiFenItem[] fenItem;

    static uiUserinfo self = null;
    public static uiUserinfo Self { get { return self; } }

    void Awake()
    {
        if (self == null)
            self = this;
    }

    public void Init() { }
    public void SetUserInfo(byte seat) { }
    public void ShowUserInfo(byte seat) { }
    public void HideUser(byte seat) { }
    public void HideUser(byte seat, bool all) { }
    public void ShowUserBei(int[] bei) { }
    public void ReShowUserBei(int[] bei) { }
    public void ShowGangfen(byte seat, PaiOper oper, byte hold) { }
    public void Reconnect() { }
}
