using UnityEngine;

/// <summary>
/// 结算行: a seat's row on the scoring panel.
/// </summary>
public class uiSfItem : MonoBehaviour
{
    public void Init(SuanfenRet ret, int seat) { }
    public void ShowItem(string text, long val, int column) { }
    public void ShowJiabei(int bei, int column) { }
    public void ShowDefen(long val) { }
    public void ShowDafei() { }
}
