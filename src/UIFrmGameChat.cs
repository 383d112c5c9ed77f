using UnityEngine;

/// <summary>
/// 聊天: the table chat; a silenced player can't write.
/// </summary>
public class UIFrmGameChat : MonoBehaviour
{
    [SerializeField] GameObject objInput;
    [SerializeField] UILabel txtNoChat;

    static UIFrmGameChat self = null;
    public static UIFrmGameChat Self { get { return self; } }

    void Awake()
    {
        if (self == null)
            self = this;
    }

    /// <summary>
    /// 禁言: 1 silenced (by player, when known), 0 free again
    /// </summary>
    public void NoChat(int val, Player player)
    {
        objInput.SetActive(val == 0);
        txtNoChat.gameObject.SetActive(val == 1);
        txtNoChat.text = player != null ? player.Nick : string.Empty;
    }
}
