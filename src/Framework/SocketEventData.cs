/// <summary>
/// An event from the socket with this id. The name is set by whoever sends it on.
/// </summary>
public class SocketEventData : EventData
{
    public int SocketId { get; private set; }

    /// <summary>
    /// Message body; SocketProtoEventData hides it with its own.
    /// </summary>
    public System.IO.MemoryStream stream;

    public SocketEventData(int socketId)
    {
        SocketId = socketId;
    }
}
