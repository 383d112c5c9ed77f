/// <summary>
/// 消息: a message's command, sub-command and payload.
/// </summary>
public class MessageDate
{
    public byte MessageCmd;
    public byte MessageSCmd;

    public void WriteDate(byte val) { }
    public byte ReadByte() { return 0; }
    public int ReadInt32() { return 0; }
    public long ReadInt64() { return 0; }
    public void ReadDate(ref byte[] arr) { }
}
