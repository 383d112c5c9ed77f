/// <summary>
/// 特效名: the effects that are shown by name.
/// </summary>
public enum EffectNameIndex
{
    Huang,
    Lock,
    unlock,
    ShangJin,
}
