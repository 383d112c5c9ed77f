using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// 网络: the client's connection to the game server at GameConfig's host and port. A frame is an
/// int32 length of what follows, the command, the sub-command and the payload. What arrives is handed
/// to MessageLogic on the main thread, each frame.
/// </summary>
public class MessageManage : MonoBehaviour
{
    static BinaryWriter writer;
    static ConcurrentQueue<MessageDate> arrived = new ConcurrentQueue<MessageDate>();

    void Start()
    {
        TcpClient client = new TcpClient(GameConfig.ServerHost, GameConfig.ServerPort);
        writer = new BinaryWriter(client.GetStream());
        Task.Factory.StartNew(() => Receive(new BinaryReader(client.GetStream())), TaskCreationOptions.LongRunning);
    }

    static void Receive(BinaryReader reader)
    {
        while (true)
        {
            int len = reader.ReadInt32();
            MessageDate msg = new MessageDate();
            msg.MessageCmd = reader.ReadByte();
            msg.MessageSCmd = reader.ReadByte();
            msg.Body.AddRange(reader.ReadBytes(len - 2));
            arrived.Enqueue(msg);
        }
    }

    void Update()
    {
        MessageDate msg;
        while (arrived.TryDequeue(out msg))
        {
            MessageLogic.DecodeMsg(msg);
        }
    }

    public static void InitMessageHead(MessageDate msg, byte cmd, byte scmd)
    {
        msg.MessageCmd = cmd;
        msg.MessageSCmd = scmd;
    }

    public static void SendMessage(MessageDate msg)
    {
        writer.Write(msg.Body.Count + 2);
        writer.Write(msg.MessageCmd);
        writer.Write(msg.MessageSCmd);
        writer.Write(msg.Body.ToArray());
    }
}
