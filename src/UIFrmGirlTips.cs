using UnityEngine;

/// <summary>
/// 美女提示框: a tip with a picture by its type and one or two buttons; it tells those who wait for
/// it when it is closed.
/// </summary>
public class UIFrmGirlTips : MonoBehaviour
{
    [SerializeField] UISprite imgGirl;
    [SerializeField] UILabel txtTips;
    [SerializeField] GameObject btnCancel;

    public event System.Action eventFrmHide;

    void Awake()
    {
        gameObject.SetActive(false);
    }

    public void Show(int type, string text, int btnCount)
    {
        gameObject.SetActive(true);
        imgGirl.spriteName = "girl_" + type;
        txtTips.text = text;
        btnCancel.SetActive(btnCount > 1);
    }

    /// <summary>
    /// 关闭: those who wait are told once
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
        System.Action hide = eventFrmHide;
        eventFrmHide = null;
        if (hide != null)
            hide();
    }
}
