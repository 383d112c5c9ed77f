using UnityEngine;

/// <summary>
/// 聊天: the table chat.
/// </summary>
public class UIFrmGameChat : MonoBehaviour
{
    static UIFrmGameChat self = null;
    public static UIFrmGameChat Self { get { return self; } }

    void Awake()
    {
        if (self == null)
            self = this;
    }

    public void NoChat(int val, Player player) { }
}
