/// <summary>
/// 常量字符串: the texts of the tips.
/// </summary>
public class ConstString
{
    public static class Constring
    {
        public static string strmenkan = "您的金币不足本房间的门槛";
        public static string strCreateDeskTip = "创建房间成功，房间密码：{0}";
        public static string strcurrDiJin = "当前底金：{0}";
        public static string strNoLeave = "游戏进行中，不能离开";
    }
}
