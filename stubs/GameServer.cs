// Stand-in for the game server: it listens on 127.0.0.1, takes the client's connection, records the
// frames that the client sends and sends the frames that its driver gives; it decides nothing.
// A frame is a little-endian int32 length of what follows, then the command, the sub-command and the
// payload (bytes, little-endian ints and longs, byte arrays, strings as a length byte and UTF-8).
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class GameServer
{
    TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    Task<TcpClient> client;

    /// <summary>Every frame the client sent: command, sub-command, payload.</summary>
    public readonly List<byte[]> Received = new List<byte[]>();

    public GameServer()
    {
        listener.Start();
        client = listener.AcceptTcpClientAsync();
        client.ContinueWith(c =>
        {
            BinaryReader reader = new BinaryReader(c.Result.GetStream());
            while (true)
            {
                byte[] frame = reader.ReadBytes(reader.ReadInt32());
                lock (Received) Received.Add(frame);
            }
        }, TaskContinuationOptions.LongRunning);
    }

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    /// <summary>Sends one frame to the client; waits for its connection first.</summary>
    public void Send(byte cmd, byte scmd, params object[] fields)
    {
        MemoryStream body = new MemoryStream();
        BinaryWriter w = new BinaryWriter(body);
        w.Write(cmd);
        w.Write(scmd);
        foreach (object f in fields)
        {
            if (f is string s)
            {
                byte[] b = Encoding.UTF8.GetBytes(s);
                w.Write((byte)b.Length);
                w.Write(b);
            }
            else if (f is byte v) w.Write(v);
            else if (f is int i) w.Write(i);
            else if (f is long l) w.Write(l);
            else w.Write((byte[])f);
        }
        byte[] frame = body.ToArray();
        BinaryWriter sw = new BinaryWriter(client.Result.GetStream());
        sw.Write(frame.Length);
        sw.Write(frame);
    }
}
