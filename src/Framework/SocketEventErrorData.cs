/// <summary>
/// The socket failed to connect, failed, or was closed by the other side.
/// </summary>
public class SocketEventErrorData : SocketEventData
{
    public string ErrorMsg { get; private set; }

    public SocketEventErrorData(int socketId, string errorMsg)
        : base(socketId)
    {
        ErrorMsg = errorMsg;
    }
}
