using UnityEngine;

/// <summary>
/// 网络: the client's connection to the game server.
/// </summary>
public class MessageManage : MonoBehaviour
{
    public static void InitMessageHead(MessageDate msg, byte cmd, byte scmd) { }
    public static void SendMessage(MessageDate msg) { }
}
