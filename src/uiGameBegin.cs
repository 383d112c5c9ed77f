using UnityEngine;

/// <summary>
/// 开局: the begin banner and the double choice.
/// </summary>
public class uiGameBegin : MonoBehaviour
{
    static uiGameBegin self = null;
    public static uiGameBegin Self { get { return self; } }

    void Awake()
    {
        if (self == null)
            self = this;
    }

    public void Show() { }
    public void Hide() { }
    public void HideJiabei() { }
}
