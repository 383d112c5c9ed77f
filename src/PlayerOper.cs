/// <summary>
/// A move with its tile; for a chi the tile is the lowest of the run.
/// </summary>
public class PlayerOper
{
    public PaiOper Oper;
    public byte Pai;
}
