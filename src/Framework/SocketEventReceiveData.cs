/// <summary>
/// One chunk of bytes as it came off the socket; frames may be split across chunks or share one.
/// </summary>
public class SocketEventReceiveData : SocketEventData
{
    public byte[] Buf { get; private set; }

    public SocketEventReceiveData(int socketId, byte[] buf)
        : base(socketId)
    {
        Buf = buf;
    }
}
