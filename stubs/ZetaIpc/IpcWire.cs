// Stand-in for the wire format of the maker's IPC library ZetaIpc: one text message is written as
// a 4-byte little-endian length followed by that many UTF-8 bytes. A client connection carries one
// request and one answer.
namespace ZetaIpc.Runtime;

using System.Net.Sockets;
using System.Text;

internal static class IpcWire
{
    public static void Write(NetworkStream stream, string? text)
    {
        var bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
        stream.Write(BitConverter.GetBytes(bytes.Length), 0, 4);
        stream.Write(bytes, 0, bytes.Length);
        stream.Flush();
    }

    public static string Read(NetworkStream stream)
    {
        var length = BitConverter.ToInt32(ReadExactly(stream, 4), 0);
        if (length < 0) throw new IOException($"Invalid IPC message length {length}.");
        return Encoding.UTF8.GetString(ReadExactly(stream, length));
    }

    private static byte[] ReadExactly(NetworkStream stream, int count)
    {
        var buffer = new byte[count];
        var offset = 0;
        while (offset < count)
        {
            var read = stream.Read(buffer, offset, count - offset);
            if (read == 0) throw new IOException("The IPC connection was closed before the message was complete.");
            offset += read;
        }

        return buffer;
    }
}
