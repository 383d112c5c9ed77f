using UnityEngine;

/// <summary>
/// 提示框
/// </summary>
public class UIFrmTips : MonoBehaviour
{
    public void Show(string text) { }
    public void Hide() { }
}
