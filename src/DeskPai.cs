using UnityEngine;

/// <summary>
/// 牌墙: the wall.
/// </summary>
public class DeskPai : MonoBehaviour
{
    public void Init() { }
    public void Show() { }
    public void Hide() { }
    public void SetSaiziArr(byte zhuang, byte[] saizi) { }
    public void StartGoldCard(byte pai) { }
    public void Fapai(int offset) { }
    public void Fapai(int count, bool front) { }
    public void ReConncet(byte zhuang, byte[] saizi, byte left, int gangNum, byte gold, byte pz) { }
}
