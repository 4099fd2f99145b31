// ProtoUtil.calcCrc and NetworkManager's frame splitting (ints code, length, 0, crc; then the body).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Runs Engine frames and sets LoginController.heartBeatTime: kept apart from the other such tests.
[Collection("client")]
public class ProtocolTests
{
    static byte[] B(params byte[] b) => b;
    static int Crc(byte[] b, int crc = 0) => ProtoUtil.calcCrc(b, crc);
    static int Crc(byte[] b, int at, int n, int crc) => ProtoUtil.calcCrc(b, at, n, crc);

    [Fact]
    public void CrcByHand()
    {
        // i=0: 0^(0<<7)^1^logicalRightShift(0,3) = 1; i=1 (odd): 1^(1<<11)^2^logicalRightShift(1,5) = 0x803;
        // i=2: 0x803^(0x803<<7)^3^(0x803>>3) = 0x803^0x40180^3^0x100 = 0x40880.
        Assert.Equal(0x803, ProtoUtil.calcCrc(B(1, 2)));
        Assert.Equal(0x40880, Crc(B(1, 2, 3)));
        Assert.Equal(0xFF, Crc(B(0xFF)));
        Assert.Equal(0x7FFFFFFC, ProtoUtil.logicalRightShift(-8, 1));
        Assert.Equal(0, ProtoUtil.calcCrc(B()));
        Assert.Equal(1234, Crc(B(), 1234));
    }

    [Fact]
    public void CrcChaining()
    {
        // After an even-length part the parity lines up, so chaining equals the whole.
        Assert.Equal(Crc(B(1, 2, 3)), Crc(B(3), Crc(B(1, 2))));
        // After an odd-length part the parity shifts: calcCrc({2}, 1) = 1^(1<<7)^2 = 131, not 0x803.
        Assert.Equal(131, Crc(B(2), Crc(B(1))));
        // The offset overload keeps the absolute index, so it chains on any split.
        byte[] all = { 1, 2, 3 };
        Assert.Equal(0x40880, Crc(all, 1, 2, Crc(all, 0, 1, 0)));
    }

    const int Socket = 77;

    static byte[] Frame(int code, params byte[] body)
    {
        byte[] buf = new byte[0];
        foreach (int n in new[] { code, body.Length, 0, ProtoUtil.calcCrc(body) }) ProtocolCommon.putInt(ref buf, n);
        ProtocolCommon.putByteBuffer(ref buf, body);
        return buf;
    }

    static void Feed(NetworkManager nm, byte[] chunk)
    {
        typeof(NetworkManager).GetMethod("OnSocketDataReceiveHandle", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(nm, new object[] { new SocketEventReceiveData(Socket, chunk) });
    }

    // Frames until `count` messages arrived (10 s at most), then 3 more to catch extras.
    static void RunUntil(List<string> got, int count)
    {
        var watch = Stopwatch.StartNew();
        while (got.Count < count && watch.Elapsed < TimeSpan.FromSeconds(10))
        {
            _ = GameRunner.CurrMainRunner; // remade if a test reset the engine
            Engine.Frame();
        }
        for (int i = 0; i < 3; i++) Engine.Frame();
    }

    static NetworkManager Listen(List<string> got, params int[] codes)
    {
        var nm = new NetworkManager();
        foreach (int code in codes)
            nm.AddListener(code, e => got.Add(e.code + ":" + e.SocketId + ":" + string.Join(",", e.stream.ToArray())));
        return nm;
    }

    static byte[] Cat(params byte[][] parts) => parts.SelectMany(p => p).ToArray();

    [Fact]
    public void TwoFramesInOneChunk()
    {
        var got = new List<string>();
        NetworkManager nm = Listen(got, 9001, 9002);
        Feed(nm, Cat(Frame(9001, 1, 2, 3), Frame(9002), Frame(9001, 200)));
        RunUntil(got, 3);
        Assert.Equal(new[] { "9001:77:1,2,3", "9002:77:", "9001:77:200" }, got);
    }

    [Fact]
    public void FrameCutInTwo()
    {
        var got = new List<string>();
        NetworkManager nm = Listen(got, 9001, 9002);
        byte[] a = Frame(9001, 10, 20, 30, 40, 50), b = Frame(9002, 7);
        byte[] all = Cat(a, b); // the first chunk ends inside a's body
        Feed(nm, all.Take(18).ToArray());
        RunUntil(got, 0);
        Assert.Empty(got);
        Feed(nm, all.Skip(18).ToArray());
        RunUntil(got, 2);
        Assert.Equal(new[] { "9001:77:10,20,30,40,50", "9002:77:7" }, got);
    }

    [Fact]
    public void HeaderCutInTwo()
    {
        var got = new List<string>();
        NetworkManager nm = Listen(got, 9001, 9002);
        byte[] a = Frame(9001, 5), b = Frame(9002, 6, 6);
        byte[] all = Cat(a, b); // first chunk: a and 6 bytes of b's header
        Feed(nm, all.Take(a.Length + 6).ToArray());
        RunUntil(got, 1);
        Assert.Equal(new[] { "9001:77:5" }, got);
        Feed(nm, all.Skip(a.Length + 6).Take(4).ToArray());
        Feed(nm, all.Skip(a.Length + 10).ToArray());
        RunUntil(got, 2);
        Assert.Equal(new[] { "9001:77:5", "9002:77:6,6" }, got);
    }
}
