using System.Collections.Generic;

/// <summary>
/// 消息: a message's command, sub-command and payload. The payload is written and read in order,
/// little-endian.
/// </summary>
public class MessageDate
{
    public byte MessageCmd;
    public byte MessageSCmd;
    public List<byte> Body = new List<byte>();
    int readPos = 0;

    public void WriteDate(byte val)
    {
        Body.Add(val);
    }

    long Read(int size)
    {
        long val = 0;
        for (int i = size - 1; i >= 0; i--)
        {
            val = (val << 8) | Body[readPos + i];
        }
        readPos += size;
        return val;
    }

    public byte ReadByte()
    {
        return (byte)Read(1);
    }

    public int ReadInt32()
    {
        return (int)Read(4);
    }

    public long ReadInt64()
    {
        return Read(8);
    }

    public void ReadDate(ref byte[] arr)
    {
        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] = ReadByte();
        }
    }
}
