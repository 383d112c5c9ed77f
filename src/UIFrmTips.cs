/*
 * A tip panel holding one line of text, hidden from the start until Show is called.
 */
using UnityEngine;

/// <summary>
/// 提示框
/// </summary>
public class UIFrmTips : MonoBehaviour
{
    [SerializeField] UILabel txtTips;

    void Awake()
    {
        Hide();
    }

    public void Show(string text)
    {
        gameObject.SetActive(true);
        txtTips.text = text;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
