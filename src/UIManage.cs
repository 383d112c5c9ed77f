using UnityEngine;

/// <summary>
/// 界面管理: finds the frames and leaves the game.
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

    public T GetFrm<T>() { return GetComponentInChildren<T>(true); }
    public void LeaveGame() { }
    public void ShowAllSuccesTips(string text, int seconds) { }
}
