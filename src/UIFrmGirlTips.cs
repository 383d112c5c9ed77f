using UnityEngine;

/// <summary>
/// 美女提示框: a tip that tells when it is closed.
/// </summary>
public class UIFrmGirlTips : MonoBehaviour
{
    public event System.Action eventFrmHide;

    public void Show(int type, string text, int btnCount) { }
    public void Hide() { }
}
