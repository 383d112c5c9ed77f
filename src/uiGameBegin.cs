/*
 * The round-start banner with a double choice; showing it starts a countdown, and pressing double
 * sends the request and closes the choice.
 */
using UnityEngine;

/// <summary>
/// 开局: the begin banner and the double choice, which has 5 s.
/// </summary>
public class uiGameBegin : MonoBehaviour
{
    [SerializeField] GameObject objJiabei;

    static uiGameBegin self = null;
    public static uiGameBegin Self { get { return self; } }

    void Awake()
    {
        if (self == null)
            self = this;
        // Hidden from the start until Show.
        Hide();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        objJiabei.SetActive(true);
        uiDaojishi.Self.ShowOper(5, 5);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void HideJiabei()
    {
        objJiabei.SetActive(false);
    }

    public void sm_jiabei_click()
    {
        // The double move goes out with 2, then the choice and its countdown are put away.
        GameMsg.Self.SendMsg_4_21(PaiOper.OPER_JIABEI, 2, 0);
        HideJiabei();
        uiDaojishi.Self.Hide();
    }
}
