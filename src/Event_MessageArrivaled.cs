/// <summary>
/// 消息到达
/// </summary>
public delegate void Event_MessageArrivaled(MessageDate msg);
