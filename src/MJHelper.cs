using System.Collections.Generic;

/// <summary>
/// 麻将规则: the local player's hand and the moves he may make now.
/// </summary>
public class MJHelper
{
    public bool[] CanDo = new bool[5];

    public void Init() { }
    public void SetLaizi(List<byte> laizi, List<byte> caifu) { }
    public void AddPai(List<byte> pais) { }
    public void AddPai(PaiOper oper, byte pai) { }
    public void Oper(byte seat, PaiOper oper, byte pai, byte hold) { }
    public void setClientCanDo(byte hold) { }
    public void CheckOper(byte pai, int left) { }
    public void CheckOperZimo(byte pai, int left) { }
    public void CheckOperNoHu(int left) { }
    public void CheckOperQG(byte pai) { }
    public void CheckHaidinao(byte pai) { }
    public void AskHuCallBack(byte pai, long huPai, long haidilao, long qianggang) { }
    public void Re_Oper(byte seat, PaiOper oper, byte pai) { }
    public void ReConncet(List<byte> laizi, List<byte> caifu, List<byte> mine, List<byte> cpgPai, List<PaiOper> cpgOper) { }
    public int GetDeskNoShow(byte pai) { return 0; }
}
