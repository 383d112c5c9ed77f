/// <summary>
/// 统计事件的种类
/// </summary>
public enum UserWant
{
    Game,
}
