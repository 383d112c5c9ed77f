using UnityEngine;

/// <summary>
/// 主菜单: 1 between rounds (ready), 2 the game is over (ready again), 3 auto play (cancel it).
/// </summary>
public class uiMainOper : MonoBehaviour
{
    [SerializeField] GameObject[] operArr;

    static uiMainOper self = null;
    public static uiMainOper Self { get { return self; } }

    void Awake()
    {
        if (self == null)
            self = this;
        Hide();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ShowGameOper(int type)
    {
        gameObject.SetActive(true);
        for (int i = 0; i < operArr.Length; i++)
        {
            operArr[i].SetActive(i == type - 1);
        }
    }

    /// <summary>
    /// 开局: the menu goes, and so does auto play
    /// </summary>
    public void GameBegin()
    {
        uiDaojishi.Self.IsAutoState = false;
        Hide();
    }

    public void sm_ready_click()
    {
        GameMsg.Self.SendMsg_4_1(true);
        uiDaojishi.Self.Hide();
        Hide();
    }

    public void sm_auto_click()
    {
        uiDaojishi.Self.IsAutoState = false;
        Hide();
    }
}
