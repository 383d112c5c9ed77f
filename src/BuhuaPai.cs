using UnityEngine;

/// <summary>
/// 金牌和花牌: each seat's gold cards and flowers.
/// </summary>
public class BuhuaPai : MonoBehaviour
{
    public byte GoldCard;

    public void Init() { }
    public void setGoldCard(byte pai) { }
    public void ShowGoldCard(byte seat) { }
    public int getGoldCardNum(byte seat) { return 0; }
    public bool getOtherIsLock(byte seat) { return false; }
    public void ShowOper(byte seat, PaiOper oper, byte pai) { }
}
