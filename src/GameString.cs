/// <summary>
/// 游戏字符串: the texts of the settlement.
/// </summary>
public class GameString
{
    public static class cnString
    {
        /// <summary>
        /// Win texts pair banker or non-banker with a self-drawn win, a plain win or the discard
        /// that fed a win.
        /// </summary>
        public static string Hu_ZJiaz = "庄家自摸";
        public static string Hu_PJiaz = "闲家自摸";
        public static string Hu_ZJiah = "庄家胡牌";
        public static string Hu_PJiah = "闲家胡牌";
        public static string Hu_ZJiad = "庄家点炮";
        public static string Hu_PJiad = "闲家点炮";
        /// <summary>
        /// The Sf_ and sf_ texts label the banker, the non-banker, gold cards with their count and
        /// cost, and gang money.
        /// </summary>
        public static string Hu_Bao = "包赔";
        public static string Sf_Zhuangj = "庄家";
        public static string Sf_Pianj = "闲家";
        public static string Sf_Gold = "金牌";
        public static string Sf_Ge = "个";
        public static string Sf_GoldSpend = "金牌花费";
        public static string sf_GangQian = "杠钱";
    }
}
