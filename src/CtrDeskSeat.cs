using UnityEngine;

/// <summary>
/// 桌面座位: tiles left, whose turn it is and the banker.
/// </summary>
public class CtrDeskSeat : MonoBehaviour
{
    public void Init() { }
    public void ShowLeft(int left) { }
    public void ShowOper(byte seat) { }
    public void ShowZhuang(byte seat) { }
}
