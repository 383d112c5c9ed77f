using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 吃碰杠: each seat's melds.
/// </summary>
public class CpgPai : MonoBehaviour
{
    public void Init() { }
    public void ShowOper(byte seat, PaiOper oper, byte pai, bool ani) { }
    public List<PlayerOper> getPlayerOper(byte seat) { return new List<PlayerOper>(); }
    public void SetLeftPai(List<byte>[] agang) { }
    public void ReConnect(List<byte>[] pais, List<PaiOper>[] opers) { }
    public void FindPaiChangecol(byte pai) { }
}
