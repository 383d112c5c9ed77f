using System.Collections.Generic;

/// <summary>
/// 统计: records the play events.
/// </summary>
public class lyxTalkingData
{
    static lyxTalkingData self = new lyxTalkingData();
    public static lyxTalkingData Self { get { return self; } }

    public void SetUserEvent(UserWant want, Player player, Dictionary<string, string> args, string text) { }
}
