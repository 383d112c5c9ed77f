using UnityEngine;

/// <summary>
/// 主菜单: the menu between rounds.
/// </summary>
public class uiMainOper : MonoBehaviour
{
    static uiMainOper self = null;
    public static uiMainOper Self { get { return self; } }

    void Awake()
    {
        if (self == null)
            self = this;
    }

    public void Hide() { }
    public void ShowGameOper(int type) { }
    public void GameBegin() { }
}
