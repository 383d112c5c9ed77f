using System.Collections.Generic;

/// <summary>
/// 结算结果: the settlement of a round as message 4_50 brings it, by UI position.
/// </summary>
public class SuanfenRet
{
    /// <summary>
    /// 最近一局的结算, shown again by the record button
    /// </summary>
    public static SuanfenRet Last;

    public int fangjiandijin;
    public int caifubeilv;
    public byte WinIdx;
    public long huType;
    public byte[] dianpaosite = new byte[4];
    public bool baoHu;
    public List<byte[]> MyHandsPai;
    public string[] userNames = new string[4];
    public int[] finalFanShu = new int[4];
    public int[] userfanshu = new int[4];
    public byte[] setGoldNum = new byte[4];
    public int[] GoldNumbase = new int[4];
    public long[] gangwinPoint = new long[4];
    public long[] defen = new long[4];
    public bool[] isdafei = new bool[4];

    public void Init()
    {
        Last = this;
    }
}
