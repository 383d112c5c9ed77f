/// <summary>
/// 房间门槛: the least coins that a room takes.
/// </summary>
public class LimitCoin
{
    public long limitMin;
}
