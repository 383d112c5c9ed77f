using System.Collections;
using UnityEngine;

/// <summary>
/// 界面管理: finds the frames under it, shows tips and leaves the game.
/// </summary>
public class UIManage : MonoBehaviour
{
    static UIManage self = null;
    public static UIManage Self { get { return self; } }

    void Awake()
    {
        if (self == null)
            self = this;
    }

    public T GetFrm<T>()
    {
        return GetComponentInChildren<T>(true);
    }

    /// <summary>
    /// 离开游戏: the client leaves the desk and the table is put away
    /// </summary>
    public void LeaveGame()
    {
        MessageLogic.SendMsg_3_1(1, 0, 0);
        GameRun.Self.Hide();
    }

    public void ShowAllSuccesTips(string text, int seconds)
    {
        GetFrm<UIFrmTips>().Show(text);
        StartCoroutine(hideTips(seconds));
    }

    IEnumerator hideTips(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        GetFrm<UIFrmTips>().Hide();
    }
}
