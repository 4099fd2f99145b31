/*
 * Provides a rolling 32-bit checksum over byte ranges. It also provides an event object that
 * carries a numeric code and a stream over a received buffer.
 */
using UnityEngine;
using System.IO;

public class ProtoUtil
{
    public ProtoUtil()
    {

    }
    /// <summary>
    /// Emulates an unsigned right shift one bit at a time, clearing the sign bit after each
    /// arithmetic shift. For example, x=-8 and y=1 gives 0x7FFFFFFC; a y of zero or less returns x
    /// unchanged.
    /// </summary>
    public static int logicalRightShift(int x, int y)
    {
        int mask = int.MaxValue;
        for (var i = 0; i < y; i++)
        {
            x >>= 1;
            x &= mask;
        }
        return x;
    }

    public static int calcCrc(byte[] bytes, int offset, int size, int crc)
    {
        var i = offset;
        var j = offset + size;
        while (i < j)
        {
            // Parity comes from the absolute array index, not the position within the range, so
            // the same bytes at another offset give a different checksum.
            if ((i & 1) == 0)
            {
                crc ^= (crc << 7) ^ (bytes[i] & 0xFF) ^ logicalRightShift(crc, 3);
            }
            else
            {
                crc ^= (crc << 11) ^ (bytes[i] & 0xFF) ^ logicalRightShift(crc, 5);
            }
            ++i;
        }
        return crc;
    }
    public static int calcCrc(byte[] bytes, int crc)
    {
        return calcCrc(bytes, 0, bytes.Length, crc);
    }
    public static int calcCrc(byte[] bytes)
    {
        return calcCrc(bytes, 0);
    }
}


public class SocketProtoEventData : SocketEventData
{
    /// <summary>
    /// Hides the base member of the same name, so code that sees this object as SocketEventData
    /// reads the base field, not this one.
    /// </summary>
    public new System.IO.MemoryStream stream;
    public int code;

    public SocketProtoEventData(int code, int socketId = 0)
        : base(socketId)
    {
        this.code = code;
    }

    public void SetBuf(byte[] buf)
    {
        this.stream = new System.IO.MemoryStream(buf);
    }
}
