using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 手牌: the four hands by UI position.
/// </summary>
public class HandsPai : MonoBehaviour
{
    public event System.Action<Majiang, int> eventsHandsPai;

    public bool CanChupai { get { return false; } }

    public void Init() { }
    public void SetPlayerHandsPai(byte seat, List<byte> pais) { }
    public void Fapai(byte seat, int slot, int count) { }
    public void SortHandsPai(byte seat) { }
    public void SortHandsPai(byte seat, bool onlyLay) { }
    public void SetLaiziFlg(byte seat) { }
    public void Qipai(byte seat, PaiOper oper, byte pai) { }
    public void Chupai(byte seat, byte pai) { }
    public void HideOperPai(byte seat, PaiOper oper, byte pai) { }
    public void ActiveOperPai(byte pai, PaiOper oper) { }
    public void LockOperPai(PlayerOper oper) { }
    public void OpenEvents(bool open) { }
    public Majiang GetMyHandRandomPai() { return null; }
    public Majiang GetHupaiLookAt(byte seat) { return null; }
    public Majiang GetLookAtPai() { return null; }
    public void PlayerHuAni(byte seat, byte pai) { }
    public void PlayDaoPaiAnim(int type) { }
    public void SetLeftPai(List<byte>[] hands, byte[] counts) { }
    public void ReConncet(byte[] counts, List<byte> mine) { }
}
