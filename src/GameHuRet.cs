/// <summary>
/// 胡牌结果: the local player's win as message 4_48 brings it.
/// </summary>
public class GameHuRet
{
    /// <summary>
    /// Bit flags in a huType value: getZimo tests bit 0 and getHaidilao tests bit 1, so a huType of
    /// 3 counts as both.
    /// </summary>
    const long HU_ZIMO = 1;
    const long HU_HAIDILAO = 2;

    public string[] userNames = new string[4];
    public int fangjiandijin;
    public int caifubeilv;
    public int winfan;
    public byte losecount;
    public long winPoint;
    public long moneyBase;
    public long gangPoint;

    /// <summary>
    /// Sets only the three point values; the names and the other fields keep what they held.
    /// </summary>
    public void Init(long finalwinPoint, long moneyBase, long gangwinPoint)
    {
        winPoint = finalwinPoint;
        this.moneyBase = moneyBase;
        gangPoint = gangwinPoint;
    }

    public bool getZimo(long huType)
    {
        return (huType & HU_ZIMO) != 0;
    }

    public bool getHaidilao(long huType)
    {
        return (huType & HU_HAIDILAO) != 0;
    }
}
