using UnityEngine;

/// <summary>
/// 操作按钮: the moves the local player may make now.
/// </summary>
public class uiGameOper : MonoBehaviour
{
    static uiGameOper self = null;
    public static uiGameOper Self { get { return self; } }

    void Awake()
    {
        if (self == null)
            self = this;
    }

    public void Hide() { }
    public void CheckOper(bool otherDiscard, byte pai) { }
    public void DaojishiOver() { }
}
