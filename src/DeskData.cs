/// <summary>
/// 桌面数据: the state of the desk during a round.
/// </summary>
public class DeskData
{
    public int CaifuPower;
    public int DeskDijin;
    public int DeskLeftPai;
    /// <summary>
    /// 0 idle, 1 begun, 2 playing, 3 settling
    /// </summary>
    public int CurrGameState;
    public byte CurrPaiVal;
    public byte CurrPlayerIndex;
    public bool FlgNeedGuoZhuang;
    public bool[] HaveHupai = new bool[4];
    public int[] JiaBeiVal = new int[4];
    public int[] JinYan = new int[4];
    public byte rec4_100Cmd;

    public void Init()
    {
        CaifuPower = 0;
        DeskDijin = 0;
        DeskLeftPai = 0;
        CurrGameState = 0;
        CurrPaiVal = 0;
        CurrPlayerIndex = 0;
        FlgNeedGuoZhuang = false;
        HaveHupai = new bool[4];
        JiaBeiVal = new int[4];
        JinYan = new int[4];
        rec4_100Cmd = 0;
    }
}
