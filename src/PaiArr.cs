using System.Collections.Generic;

/// <summary>
/// 牌组: the gold card and the tiles' colours.
/// </summary>
public static class PaiArr
{
    public static void SetLaizi(List<byte> bankerPossLaizi, List<byte> setCaifuLaizi) { }
    public static byte getGoldCard { get { return 0; } }
    public static byte CurrDachuPai { get { return 0; } }
    public static void ReColor() { }
    public static void UnLockColor() { }
}
