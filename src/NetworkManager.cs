/*
 * Owns client sockets keyed by an integer id and sends protobuf messages over them. SendMessage
 * puts a 16-byte header of four ints in front of each serialized body: protocol id, body length, a
 * reserved zero and a CRC of the body. Received bytes are added to a per-socket buffer, cut into
 * whole frames and queued. A GameRunner later delivers them to listeners registered per protocol
 * id. Connect and reconnect replace any socket under the same id, and data handling starts only
 * after the socket reports login success.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Com.Nucleus.Game.Utility;
using ProtoBuf;
using UnityEngine;
using Game;

public class NetworkManager : BaseSingle<NetworkManager>
{

    Dictionary<int, BaseClientSocket> socketDic;
    /// <summary>
    /// For each socket id, received bytes that do not yet form a whole frame.
    /// </summary>
    Dictionary<int, byte[]> bufDic;

    /// <summary>
    /// One dispatcher per protocol id, created on the first AddListener for that id.
    /// </summary>
    Dictionary<int, EventDispatcher<SocketProtoEventData>> eventDic;

    private GameRunner ReceiveDataRunner;

    /// <summary>
    /// Decoded frames waiting for the runner; created together with the runner on the first
    /// dispatch.
    /// </summary>
    private List<SocketProtoEventData> ReceiveDataList;


    public NetworkManager()
    {
        socketDic = new Dictionary<int, BaseClientSocket>();
        bufDic = new Dictionary<int, byte[]>();
        eventDic = new Dictionary<int, EventDispatcher<SocketProtoEventData>>();
    }

    /// <summary>
    /// 连接Socket
    /// </summary>
    public void ConnectSocket(string ip, int port, int socketId = 0)
    {
        BaseClientSocket socket;
        // Any socket under this id is torn down first and its partial frame is cleared, so the Add
        // below never meets a duplicate key.
        if (TryGetSocket(socketId, out socket))
        {
            RemvoeSocket(socketId);
        }

        socket = new BaseClientSocket(ip, port, socketId);
        socket.OnLoginSuc.AddListener(OnSocketConnetSuccessHandle);
        socket.OnError.AddListener(OnSocketErrorHandle);

        socketDic.Add(socketId, socket);

        socket.StartConnect();
    }

    /// <summary>
    /// 重连Socket
    /// </summary>
    public void ReConnectSocket(string ip, int port, int socketId = 0) 
    {
        BaseClientSocket socket;
        if (TryGetSocket(socketId, out socket))
        {
            RemvoeSocket(socketId);
        }

        // Same as ConnectSocket except for the success handler, which also resets the game state
        // for a resumed session.
        socket = new BaseClientSocket(ip, port, socketId);
        socket.OnLoginSuc.AddListener(OnSocketReConnetSuccessHandle);
        socket.OnError.AddListener(OnSocketErrorHandle);

        socketDic.Add(socketId, socket);

        socket.StartConnect();
    }

    /// <summary>
    /// 发送消息
    /// </summary>
    /// <param name="protoId"></param>
    /// <param name="obj"></param>
    public void SendMessage(int protoId, object obj, int socketId = 0)
    {
        BaseClientSocket socket;
        // With no socket under socketId, the message is dropped without an error.
        if (TryGetSocket(socketId, out socket))
        {
            byte[] hBuf = new byte[0];
            //协议号
            ProtocolCommon.putInt(ref hBuf, protoId);

            //内容
            MemoryStream stream1 = new MemoryStream();
            ProtoBuf.Serializer.Serialize(stream1, obj);
            byte[] buf = stream1.ToArray();

            //长度
            int length = buf.Length;
            // The length counts only the body; the receiver adds the 16 header bytes itself.
            ProtocolCommon.putInt(ref hBuf, length);

            //保留位
            int save = 0;
            ProtocolCommon.putInt(ref hBuf, save);

            //crc校验
            int crc = ProtoUtil.calcCrc(buf);
            ProtocolCommon.putInt(ref hBuf, crc);

            //将包体拼装到协议头里（一个包里）
            ProtocolCommon.putByteBuffer(ref hBuf, buf);

            socket.SendMes(hBuf);
        }
    }


    #region 监听相关
    public void AddListener(int code, EventDispatcher<SocketProtoEventData>.EventDispatcherDelegate callBack)
    {
        EventDispatcher<SocketProtoEventData> e;
        if (!eventDic.TryGetValue(code, out e))
        {
            e = new EventDispatcher<SocketProtoEventData>();
            eventDic.Add(code, e);
        }
        e.AddListener(callBack);
    }

    public void RemoveListener(int code, EventDispatcher<SocketProtoEventData>.EventDispatcherDelegate callBack)
    {
        EventDispatcher<SocketProtoEventData> e;
        if (eventDic.TryGetValue(code, out e))
        {
            e.RemoveListener(callBack);
        }
    }
    #endregion

    #region Socket回调
    /// <summary>
    /// Socket链接成功
    /// </summary>
    /// <param name="e"></param>
    private void OnSocketConnetSuccessHandle(SocketEventData e) 
    {
        BaseClientSocket socket;
        int socketId = e.SocketId;
        if (TryGetSocket(socketId, out socket))
        {
            // With the listeners swapped here, received data is handled only after login, and a
            // second success event for this socket is ignored.
            socket.OnLoginSuc.RemoveListener(OnSocketConnetSuccessHandle);
            socket.OnReceiveData.AddListener(OnSocketDataReceiveHandle);

            e.eventName = "CONNECT_SERVER_SUCCESS";
            e.Send();
        }
    }

    private void OnSocketReConnetSuccessHandle(SocketEventData e)
    {
        BaseClientSocket socket;
        int socketId = e.SocketId;
        if (TryGetSocket(socketId, out socket))
        {
            if (bufDic.ContainsKey(socketId))
            {
                // A partial frame kept from the old connection is dropped, so it is not joined
                // with the new stream.
                bufDic[socketId] = new byte[0];
            }

            GameRunner gr = new GameRunner((float obj) => 
            {
                BaseSingle<UIManager>.GetInstance().HideAllUI();
            }, 0, 0, 1);
            gr.Start();

            // This runs before CONNECT_SERVER_SUCCESS is raised, so listeners of that event see an
            // idle game with no players.
            BaseSingle<GameManager>.GetInstance().gameState = GameState.Idle;
            BaseSingle<GameManager>.GetInstance().roomPlayerDic.Clear();
            BaseSingle<GameManager>.GetInstance().gamePlayerDic.Clear();

            socket.OnLoginSuc.RemoveListener(OnSocketReConnetSuccessHandle);
            socket.OnReceiveData.AddListener(OnSocketDataReceiveHandle);

            e.eventName = "CONNECT_SERVER_SUCCESS";
            e.Send();
        }
    }

    /// <summary>
    /// Socket链接错误（启用心跳后，会通过网络状态层抛出错误）
    /// </summary>
    /// <param name="e"></param>
    private void OnSocketErrorHandle(SocketEventErrorData e)
    {
        BaseClientSocket socket;
        int socketId = e.SocketId;
        if (TryGetSocket(socketId, out socket))
        {
            // The socket is removed before CONNECT_SERVER_ERROR is raised; an error for an id with
            // no socket raises nothing.
            RemvoeSocket(socketId);

            e.eventName = "CONNECT_SERVER_ERROR";
            e.Send();
        }
    }

    /// <summary>
    /// Socket收到消息
    /// </summary>
    /// <param name="e"></param>
    private void OnSocketDataReceiveHandle(SocketEventReceiveData e) 
    {
        int socketId = e.SocketId;

        //把缓存和Buf拼接起来
        byte[] fBuf;
        // Bytes left from earlier reads go in front of the new chunk, so a frame split across
        // reads is rebuilt.
        if (!bufDic.TryGetValue(socketId, out fBuf)) 
        {
            fBuf = new byte[0];
        }
        ProtocolCommon.putByteBuffer(ref fBuf, e.Buf);

        int code;
        int length = 0;
        int save = 0;
        int crc = 0;
        int pos = 0;
        // hLength is the end offset of the next header: it starts at 16, and after each frame it
        // becomes that frame's end plus 16.
        int hLength = 16;
        int size = fBuf.Length;
        int lastPos = 0;
        while (size >= hLength)
        {
            code = ProtocolCommon.getInt(fBuf, ref pos);
            length = ProtocolCommon.getInt(fBuf, ref pos);

            // Trace: a 40-byte buffer holding a frame with a 10-byte body passes 40 >= 16 + 10.
            // The frame (bytes 0 to 25) is queued, pos and lastPos become 26 and hLength becomes
            // 42. Since 42 > 40 the loop ends, and the 14 bytes from offset 26 are kept.
            if (size >= hLength + length)
            {
                save = ProtocolCommon.getInt(fBuf, ref pos);
                crc = ProtocolCommon.getInt(fBuf, ref pos);

                byte[] buf;
                buf = ProtocolCommon.getByteBuffer(fBuf, length, ref pos);
                SocketProtoEventData socketData = new SocketProtoEventData(code, e.SocketId);
                socketData.SetBuf(buf);
                // An exception while queueing is logged with the frame's code, and the loop goes
                // on to later frames.
                try
                {
                    DispatchEvent(socketData);
                }
                catch (Exception)
                {
                    Debug.Log("Receive Msg Error Code :" + code);
                }
                lastPos = pos;
                hLength = pos + 16;
            }
            else 
            {
                // An incomplete frame stops the loop. pos has already moved 8 bytes into its
                // header, but lastPos still marks the frame start, so the kept bytes begin at that
                // header.
                break;
            }
        }

        // A lastPos of 0 means no frame was completed, so the whole combined buffer is kept; when
        // the frames used every byte, the buffer is reset to empty.
        if (lastPos != 0) 
        {
            if (size > lastPos)
            {
                int tLength = size - lastPos;
                byte[] rBuf = new byte[tLength];
                Array.Copy(fBuf, lastPos, rBuf, 0, tLength);
                bufDic[socketId] = rBuf;
            }
            else
            {
                bufDic[socketId] = new byte[0];
            }
        }
        else if (size > 0)
        {
            bufDic[socketId] = fBuf;
        }
    }

    /// <summary>
    /// 轮询网络消息，延时处理
    /// </summary>
    /// <param name="eDa"></param>
    private void DispatchEvent(SocketProtoEventData eDa) 
    {
        if (ReceiveDataRunner == null) 
        {
            // Frames are only queued here; listeners run later in ReceiveDataRunnerHandle, not
            // inside the socket callback.
            ReceiveDataRunner = new GameRunner(ReceiveDataRunnerHandle,0,0);
            ReceiveDataList = new List<SocketProtoEventData>();
        }
        ReceiveDataList.Add(eDa);
        ReceiveDataRunner.Start();
    }

    /// <summary>
    /// 轮询网络消息处理
    /// </summary>
    /// <param name="t"></param>
    private void ReceiveDataRunnerHandle(float t)
    {
        // Each run of the runner refreshes the heartbeat timestamp, even when no listener handles
        // the messages.
        LoginController.heartBeatTime = Time.realtimeSinceStartup;
        while (ReceiveDataList.Count > 0)
        {
            // Each pass takes the head of the list, so messages are handled in arrival order.
            SocketProtoEventData e = ReceiveDataList[0];
            ReceiveDataList.Remove(e);

            EventDispatcher<SocketProtoEventData> eD;
            if (eventDic.TryGetValue(e.code, out eD))
            {
                eD.Dispatcher(e);
            }


            // Listeners get the event before CleanUp runs on it; events with no registered
            // dispatcher are cleaned up without being handled.
            e.CleanUp();
        }
        // The runner stops once the queue is empty, and the next DispatchEvent starts it again.
        ReceiveDataRunner.Stop();
    }
    #endregion


    #region socket操作
    /// <summary>
    /// 尝试拿到对应ID的Socket
    /// </summary>
    /// <param name="id">socket对应的ID</param>
    /// <param name="socket">返回的Socket</param>
    /// <returns>布尔是否成功拿到</returns>
    private bool TryGetSocket(int id, out BaseClientSocket socket)
    {
        return socketDic.TryGetValue(id, out socket);
    }

    /// <summary>
    /// 移除对应ID的socket
    /// </summary>
    /// <param name="id"></param>
    private void RemvoeSocket(int id) 
    {
        BaseClientSocket socket = null;
        if (socketDic.TryGetValue(id, out socket))
        {
            try
            {
                // Listeners are detached and logout runs for every started socket, a connecting or
                // failed one too, so it raises nothing for a later socket under this id. Any
                // exception is swallowed, so the entry is always removed.
                if (socket.getStatus() != ClientStatus.NONE)
                {
                    socket.OnReceiveData.RemoveListener(OnSocketDataReceiveHandle);
                    socket.OnError.RemoveListener(OnSocketErrorHandle);
                    socket.LogoutSocket();
                }
            }
            catch (Exception) { }

            socketDic.Remove(id);
        }
        // The buffer is emptied, not removed, so the next connection under this id starts from a
        // clean stream.
        if (bufDic.ContainsKey(id))
        {
            bufDic[id] = new byte[0];
        }
    }
    #endregion
}
