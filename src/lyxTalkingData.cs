using System.Collections.Generic;

/// <summary>
/// 统计: the play events, recorded by player (no statistics service here).
/// </summary>
public class lyxTalkingData
{
    static lyxTalkingData self = new lyxTalkingData();
    public static lyxTalkingData Self { get { return self; } }

    public List<string> Events = new List<string>();

    public void SetUserEvent(UserWant want, Player player, Dictionary<string, string> args, string text)
    {
        Events.Add(player.Uid + " " + want + " " + text);
    }
}
