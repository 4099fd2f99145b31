/*
 * Registers handlers for player-related server messages and reacts to each one. The constructor
 * gets the NetworkManager singleton and binds each message id to a handler. Every handler except
 * the kick-out one deserializes its protobuf payload from e.stream. It then updates a manager or
 * flag, shows a dialog or UI, or raises an event.
 */
using ProtoBuf;
using Player;
using Extra;
using Room;
using UnityEngine;

public class PlayerController : BaseController<PlayerController>
{
    NetworkManager net;
    public PlayerController()
    {
        net = BaseSingle<NetworkManager>.GetInstance();
        AddListener();
    }

    protected override void AddListener()
    {
        // The numbers are the server's message ids; each maps to one handler below.
        net.AddListener(2001, OnPlayerInfoResultHandle);
        net.AddListener(2011, OnPlayerInviteResultHandle);
        net.AddListener(7001, OnNoticeResultHandle);
        net.AddListener(2002, OnPlayerRecordResultHandle);
        net.AddListener(2005, OnPlayerModeHandle);
        net.AddListener(2003, OnPlayerKickOutHandle);
        net.AddListener(2007, OnGetOwnRoomHandle);
        net.AddListener(2006, OnPlayerVideoHandle);
    }


    void OnPlayerVideoHandle(SocketProtoEventData e)
    {
        LoadUI.HideLoadingUI();
        HPPlayerVideoRes res = Serializer.Deserialize<HPPlayerVideoRes>(e.stream);
        // An empty video list shows a "no data" dialog instead of opening the replay view.
        if (res.videos.Count > 0)
        {
            ReplayViewUI.ShowReplayViewUI(res.videos);
        }
        else
        {
            DialogUI.ShowDialog("提示", "没有数据");
        }
    }

    void OnGetOwnRoomHandle(SocketProtoEventData e)
    {
        HPPlayerOwnRoomRes res = Serializer.Deserialize<HPPlayerOwnRoomRes>(e.stream);
        EventData eventData = new EventData("RENDER_OWN_ROOM");
        eventData.SetParameter("list", res.infos);
        eventData.Send();
        // CleanUp runs only after Send returns; listeners read the rooms from the "list"
        // parameter.
        eventData.CleanUp();
    }
    void OnPlayerKickOutHandle(SocketProtoEventData e)
    {
        DialogUI.ShowDialog("提示", "账号在其他地方登陆", (res) =>
        {
            // Runs from the dialog's callback: sets "aotoLoginWX" to 0, hides every UI and shows
            // LoginUI.
            PlayerPrefs.SetInt("aotoLoginWX", 0);
            BaseSingle<UIManager>.GetInstance().HideAllUI();
            BaseSingle<UIManager>.GetInstance().ShowUI("LoginUI");
        }, false, false, "确认", "取消");
    }
    void OnPlayerModeHandle(SocketProtoEventData e)
    {
        HPPlayerModeRes res = Serializer.Deserialize<HPPlayerModeRes>(e.stream);
        // Mode 1 turns OCLog.isShow on; any other mode turns it off.
        OCLog.isShow = res.mode == 1 ? true : false;
    }

    void OnPlayerInfoResultHandle(SocketProtoEventData e)
    {
        LoadUI.HideLoadingUI();
        HPPlayerRes res = Serializer.Deserialize<HPPlayerRes>(e.stream);
        BaseSingle<PlayerManager>.GetInstance().SetPlayerInfo(res.player);
        // The player is stored first so listeners of PLAYER_UPDATE_INFO read the new data.
        eventMgr.Send(EventConst.PLAYER_UPDATE_INFO);

    }

    void OnPlayerInviteResultHandle(SocketProtoEventData e)
    {
        HPPlayerInviteRes res = Serializer.Deserialize<HPPlayerInviteRes>(e.stream);
        // A nonzero result is an error code shown through ErrorConst; zero means success and
        // closes "ShardUI".
        if(res.result != 0)
        {
            DialogUI.ShowDialog("错误", ErrorConst.GetErrorMsg(res.result));
        }
        else
        {
            DialogUI.ShowDialog("提示", "邀请人填写成功");
            BaseSingle<UIManager>.GetInstance().HideUI("ShardUI");
        }
    }
    void OnNoticeResultHandle(SocketProtoEventData e)
    {
        HPNoticeRes res = Serializer.Deserialize<HPNoticeRes>(e.stream);        
        // isClear arrives as a number; only 1 is passed as true.
        NoticeUI.ShowNoticeUI(res.list, res.isClear == 1);        
    }

    void OnPlayerRecordResultHandle(SocketProtoEventData e)
    {
        HPPlayerRecordRes res = Serializer.Deserialize<HPPlayerRecordRes>(e.stream);
        BaseSingle<PlayerManager>.GetInstance().FillPlayerRecord(res);
    }
}
