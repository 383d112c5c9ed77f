using UnityEngine;

/// <summary>
/// 结算: the win panel and the scoring panel.
/// </summary>
public class uiSuanfen : MonoBehaviour
{
    static uiSuanfen self = null;
    public static uiSuanfen Self { get { return self; } }

    void Awake()
    {
        if (self == null)
            self = this;
    }

    public void ShowSuanfen(SuanfenRet ret) { }
    public void ShowSuanfen(bool record) { }
    public void ShowHupai(GameHuRet ret) { }
}
