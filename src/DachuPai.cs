using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 打出的牌: each seat's discards.
/// </summary>
public class DachuPai : MonoBehaviour
{
    public void Init() { }
    public void Chupai(byte seat, byte pai) { }
    public void ClearDachu() { }
    public void Hide() { }
    public void Hide(bool onlyFlag) { }
    public void FindPaiChangecol(byte pai) { }
    public void ReConncet(List<byte>[] dachu, byte next) { }
}
