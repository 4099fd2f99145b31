// A stand-in for the game's server (not the real one): the client's TCP framing, written from
// src/NetworkManager.cs. A frame is a 16-byte header of four big-endian ints (message code, body
// length, 0, CRC of the body by ProtoUtil.calcCrc) followed by the protobuf-net body.
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServer
{
    /// <summary>One frame read from a client: its code and its body.</summary>
    public class Frame
    {
        public int Code;
        public byte[] Body;
        /// <summary>False when the header's CRC did not match the body.</summary>
        public bool CrcOk;
    }

    public static class Framing
    {
        public const int HeaderLength = 16;

        /// <summary>Largest body accepted; anything larger means the stream is not the client's.</summary>
        public const int MaxBody = 4 * 1024 * 1024;

        /// <summary>Serializes a message the way the client does (the runtime type of the object).</summary>
        public static byte[] Serialize(object message)
        {
            MemoryStream stream = new MemoryStream();
            ProtoBuf.Serializer.Serialize(stream, message);
            return stream.ToArray();
        }

        public static T Deserialize<T>(byte[] body)
        {
            return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(body ?? new byte[0]));
        }

        public static byte[] Encode(int code, object message)
        {
            return EncodeBody(code, Serialize(message));
        }

        /// <summary>The frame as the client's NetworkManager builds it, with the project's ProtocolCommon.</summary>
        public static byte[] EncodeBody(int code, byte[] body)
        {
            byte[] frame = new byte[0];
            ProtocolCommon.putInt(ref frame, code);
            ProtocolCommon.putInt(ref frame, body.Length);
            ProtocolCommon.putInt(ref frame, 0);
            ProtocolCommon.putInt(ref frame, ProtoUtil.calcCrc(body));
            ProtocolCommon.putByteBuffer(ref frame, body);
            return frame;
        }

        public static int GetInt(byte[] buf, int offset)
        {
            return ProtocolCommon.getInt(buf, ref offset);
        }
    }

    /// <summary>
    /// Joins partial reads into whole frames: bytes are added as they arrive and every complete
    /// frame is returned; the rest waits for the next read.
    /// </summary>
    public class FrameSplitter
    {
        private byte[] buffer = new byte[0];

        /// <summary>Bytes received that do not yet make a whole frame.</summary>
        public int Pending { get { return buffer.Length; } }

        public List<Frame> Add(byte[] data, int offset, int count)
        {
            byte[] joined = new byte[buffer.Length + count];
            Array.Copy(buffer, 0, joined, 0, buffer.Length);
            Array.Copy(data, offset, joined, buffer.Length, count);

            List<Frame> frames = new List<Frame>();
            int pos = 0;
            while (joined.Length - pos >= Framing.HeaderLength)
            {
                int code = Framing.GetInt(joined, pos);
                int length = Framing.GetInt(joined, pos + 4);
                if (length < 0 || length > Framing.MaxBody)
                {
                    throw new InvalidDataException("bad frame length " + length + " for code " + code);
                }
                if (joined.Length - pos - Framing.HeaderLength < length)
                {
                    break;
                }
                int crc = Framing.GetInt(joined, pos + 12);
                byte[] body = new byte[length];
                Array.Copy(joined, pos + Framing.HeaderLength, body, 0, length);
                frames.Add(new Frame { Code = code, Body = body, CrcOk = ProtoUtil.calcCrc(body) == crc });
                pos += Framing.HeaderLength + length;
            }

            buffer = new byte[joined.Length - pos];
            Array.Copy(joined, pos, buffer, 0, buffer.Length);
            return frames;
        }

        public List<Frame> Add(byte[] data)
        {
            return Add(data, 0, data.Length);
        }
    }
}
