using UnityEngine;

/// <summary>
/// 充值窗口: the top-up offer.
/// </summary>
public class UIFrmPayOne : MonoBehaviour
{
    public void Show(Player player, int payType, RoomType room) { }
}
