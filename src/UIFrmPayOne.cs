using UnityEngine;

/// <summary>
/// 充值窗口: the top-up offer to a player for a room: his coins and what the room asks. Nothing here
/// buys; the window only closes.
/// </summary>
public class UIFrmPayOne : MonoBehaviour
{
    [SerializeField] UILabel txtCoin;
    [SerializeField] UILabel txtLimit;

    void Awake()
    {
        sm_close_click();
    }

    public void Show(Player player, int payType, RoomType room)
    {
        gameObject.SetActive(true);
        txtCoin.text = player.m_Coin0.ToString();
        txtLimit.text = room.LimitCoin[0].limitMin.ToString();
    }

    public void sm_close_click()
    {
        gameObject.SetActive(false);
    }
}
