using System;
using System.Text;

/// <summary>
/// Byte-buffer helpers for the wire format: ints are 4 bytes big-endian, strings are an int byte
/// count then UTF-8. The put methods append to the buffer (replacing the array through ref); the
/// get methods read at pos and move it past what they read.
/// </summary>
public static class ProtocolCommon
{
    public static void putInt(ref byte[] buf, int value)
    {
        byte[] bytes = new byte[4];
        bytes[0] = (byte)(value >> 24);
        bytes[1] = (byte)(value >> 16);
        bytes[2] = (byte)(value >> 8);
        bytes[3] = (byte)value;
        putByteBuffer(ref buf, bytes);
    }

    public static int getInt(byte[] buf, ref int pos)
    {
        int value = (buf[pos] << 24) | (buf[pos + 1] << 16) | (buf[pos + 2] << 8) | buf[pos + 3];
        pos += 4;
        return value;
    }

    public static void putByteBuffer(ref byte[] buf, byte[] data)
    {
        if (buf == null)
        {
            buf = new byte[0];
        }
        if (data == null || data.Length == 0)
        {
            return;
        }
        byte[] joined = new byte[buf.Length + data.Length];
        Buffer.BlockCopy(buf, 0, joined, 0, buf.Length);
        Buffer.BlockCopy(data, 0, joined, buf.Length, data.Length);
        buf = joined;
    }

    public static byte[] getByteBuffer(byte[] buf, int length, ref int pos)
    {
        byte[] data = new byte[length];
        Buffer.BlockCopy(buf, pos, data, 0, length);
        pos += length;
        return data;
    }

    public static void putString(ref byte[] buf, string value)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
        putInt(ref buf, bytes.Length);
        putByteBuffer(ref buf, bytes);
    }

    public static string getString(byte[] buf, ref int pos)
    {
        int length = getInt(buf, ref pos);
        string value = Encoding.UTF8.GetString(buf, pos, length);
        pos += length;
        return value;
    }
}
