/*
 * Keeps the client's copy of room and hand state: room settings, per-player room and game data
 * keyed by uid, whose turn it is, the last turn's cards, dismissal votes and the finished game's
 * result. Server messages carry optional fields with matching ...Specified flags. The Update
 * methods copy only flagged fields into entries that already exist and add entries they have not
 * seen. The local player is found through LoginManager's userId. The room-type properties read
 * flag bits from roomInfo.type.
 */
using System;
using System.Collections.Generic;
using Room;
using Game;
using System.Linq;
public class GameManager : BaseSingle<GameManager>
{
    public string baoId = string.Empty;

    public int cardSortType;

    public GameState gameState;

    public PlayerBetCard preTurnInfo;

    public RoomInfo roomInfo;

    public HPGameOverRes overData;

    /// <summary>
    /// Keyed by player uid; entries are the objects received from the server, updated in place by
    /// the Update methods.
    /// </summary>
    public Dictionary<string, RoomPlayerInfo> roomPlayerDic;

    public Dictionary<string, GamePlayerInfo> gamePlayerDic;

    public string turnUid;

    public int turnCtrl;

    public bool isShowHC3 = false;

    public List<String> HC3Uid;

    public List<PunishJokerCard> pJC;
    public GameManager()
    {
        roomPlayerDic = new Dictionary<string, RoomPlayerInfo>();
        gamePlayerDic = new Dictionary<string, GamePlayerInfo>();
    }

    /// <summary>
    /// This and the five properties below each test one flag of roomInfo.type: true only when every
    /// bit of that flag is set, and false while roomInfo is null.
    /// </summary>
    public bool isK50
    {
        get
        {
            if (roomInfo != null && (roomInfo.type & BetType.H510K) == BetType.H510K)
            {
                return true;
            }

            return false;
        }
    }

    public bool is7k
    {
        get
        {
            if (roomInfo != null && (roomInfo.type & BetType.HAS7) == BetType.HAS7)
            {
                return true;
            }

            return false;
        }
    }

    public bool isjk
    {
        get
        {
            if (roomInfo != null && (roomInfo.type & BetType.HASJ) == BetType.HASJ)
            {
                return true;
            }

            return false;
        }
    }

    public bool iskk
    {
        get
        {
            if (roomInfo != null && (roomInfo.type & BetType.HASK) == BetType.HASK)
            {
                return true;
            }

            return false;
        }
    }

    public bool isak
    {
        get
        {
            if (roomInfo != null && (roomInfo.type & BetType.HASA) == BetType.HASA)
            {
                return true;
            }

            return false;
        }
    }

    public bool is10b
    {
        get
        {
            if (roomInfo != null && (roomInfo.type & BetType.TENBOMB) == BetType.TENBOMB)
            {
                return true;
            }
            return false;
        }
    }
    private HPRoomAskExitRes _exitRes;

    /// <summary>
    /// The first assignment stores the object itself; later ones copy only the fields whose
    /// ...Specified flag is set into that stored object. ClenaUpData clears the backing field, so
    /// the next assignment is stored whole again.
    /// </summary>
    public HPRoomAskExitRes ExitRes
    {
        get
        {
            return _exitRes;
        }
        set
        {
            if (_exitRes == null)
            {
                _exitRes = value;
            }
            else
            {
                if (value.dismissTimeSpecified)
                {
                    _exitRes.dismissTime = value.dismissTime;
                }

                if (value.isAgreeSpecified)
                {
                    _exitRes.isAgree = value.isAgree;
                }

                if (value.nameSpecified)
                {
                    _exitRes.name = value.name;
                }

                if (value.resultSpecified)
                {
                    _exitRes.result = value.result;
                }

                if (value.uidSpecified)
                {
                    _exitRes.uid = value.uid;
                }

                // The dismiss list is replaced, not merged: an update with an empty list leaves it
                // empty.
                _exitRes.dismiss.Clear();

                foreach (string item in value.dismiss)
                {
                    _exitRes.dismiss.Add(item);
                }
            }
        }
    }
    /// <summary>
    /// Only updates a player already in roomPlayerDic; an unknown uid is ignored. The player info
    /// panel is redrawn when it is showing this uid.
    /// </summary>
    public void UpdateRoomPlayerInfo(HPRoomGetPlayerRes res)
    {
        RoomPlayerInfo info;
        if (roomPlayerDic.TryGetValue(res.uid, out info))
        {
            if (res.roundSpecified)
            {
                info.round = res.round;
            }
            if (res.praiseSpecified)
            {
                info.praise = res.praise;
            }

            if (res.totalSpecified)
            {
                info.total = res.total;
            }
            if (PlayerInfoUI.Instance != null && PlayerInfoUI.Instance.isShow && PlayerInfoUI.Instance.UID == res.uid)
            {
                PlayerInfoUI.Instance.RenderView(info);
            }
        }
    }

    /// <summary>
    /// Merges each incoming entry into the stored one, or stores the incoming object itself when
    /// the uid is new.
    /// </summary>
    public void UpdateRoomPlayerInfo(List<RoomPlayerInfo> list)
    {
        foreach (RoomPlayerInfo res in list)
        {
            RoomPlayerInfo info;
            if (roomPlayerDic.TryGetValue(res.uid, out info))
            {                
                if (res.iconSpecified)
                {
                    info.icon = res.icon;
                }

                if (res.nameSpecified)
                {
                    info.name = res.name;
                }

                if (res.positionSpecified)
                {
                    info.position = res.position;
                }

                if (res.scoreSpecified)
                {
                    info.score = res.score;
                }

                if (res.statusSpecified)
                {
                    info.status = res.status;
                }

                if (res.sexSpecified)
                {
                    info.sex = res.sex;
                }

                if (res.addressSpecified)
                {
                    info.address = res.address;
                }
               
                if (res.praiseSpecified)
                {
                    info.praise = res.praise;
                }

                if (res.roundSpecified)
                {
                    info.round = res.round;
                }

                if (res.totalSpecified)
                {
                    info.total = res.total;
                }
               
            }
            else
            {
                roomPlayerDic.Add(res.uid, res);
            }
            // Reads back from the dictionary so the panel shows the merged entry, not the partial
            // one received.
            if (PlayerInfoUI.Instance != null && PlayerInfoUI.Instance.isShow && PlayerInfoUI.Instance.UID == res.uid)
            {
                PlayerInfoUI.Instance.RenderView(roomPlayerDic[res.uid]);
            }
        }
    }

    /// <summary>
    /// Merges game data per uid in the same way, except that a known player's cards are replaced.
    /// </summary>
    public void UpdateGamePlayerInfo(List<GamePlayerInfo> list)
    {
        foreach (GamePlayerInfo res in list)
        {
            GamePlayerInfo info;
            if (gamePlayerDic.TryGetValue(res.uid, out info))
            {

                if (res.cardNumSpecified)
                {
                    info.cardNum = res.cardNum;
                }

                if (res.teamSpecified)
                {
                    info.team = res.team;
                }

                if (res.winLevelSpecified)
                {
                    info.winLevel = res.winLevel;
                }
                if (res.scoreSpecified)
                {
                    info.score = res.score;
                }
                info.cards.Clear();

                foreach (BetCard card in res.cards)
                {
                    info.cards.Add(card);
                }
                // The copied hand is reversed, e.g. received [A, B, C] is kept as [C, B, A]; a
                // player seen for the first time is stored as received, without this reversal.
                info.cards.Reverse();
            }
            else
            {
                gamePlayerDic.Add(res.uid, res);
            }
        }
    }

    /// <summary>
    /// Copies only the team of players already known; other fields and unknown uids are left alone.
    /// </summary>
    public void UpdateGamePlayerTeam(List<GamePlayerInfo> list)
    {

        foreach (GamePlayerInfo res in list)
        {
            GamePlayerInfo info;
            if (gamePlayerDic.TryGetValue(res.uid, out info))
            {

                if (res.teamSpecified)
                {
                    info.team = res.team;
                }
            }

        }
    }

    //刷新手牌列表
    public void RemoveMyCards(List<BetCard> list)
    {

        List<BetCard> myCards = GetMySelfGameInfo().cards;
        

        foreach (BetCard item in list)
        {
            foreach (BetCard sc in myCards)
            {
                if (item.value == sc.value && item.color == sc.color)
                {
                    myCards.Remove(sc);
                    // Leaving the inner loop at once is needed because the list was just changed,
                    // and continuing the foreach over it would throw.
                    break;
                }
            }
        }

    }

    /// <summary>
    /// The first call stores the given object; later calls copy only the flagged fields into it.
    /// </summary>
    public void UpdateRoomInfo(RoomInfo info)
    {
        if (roomInfo == null)
        {
            roomInfo = info;
        }
        else
        {
            if (info.currSpecified)
            {
                roomInfo.curr = info.curr;
            }

            if (info.isOwnerSpecified)
            {
                roomInfo.isOwner = info.isOwner;
            }

            if (info.roomNoSpecified)
            {
                roomInfo.roomNo = info.roomNo;
            }

            if (info.roundSpecified)
            {
                roomInfo.round = info.round;
            }

            if (info.statusSpecified)
            {
                roomInfo.status = info.status;
            }

            if (info.typeSpecified)
            {
                roomInfo.type = info.type;
            }
        }
    }

    /// <summary>
    /// Returns null when the logged-in user's uid has no entry.
    /// </summary>
    public RoomPlayerInfo GetMySelfRoomInfo()
    {
        RoomPlayerInfo info;
        if (roomPlayerDic.TryGetValue(BaseSingle<LoginManager>.GetInstance().userId, out info))
        {
            return info;
        }

        return null;
    }

    public GamePlayerInfo GetMySelfGameInfo()
    {
        GamePlayerInfo info;
        if (gamePlayerDic.TryGetValue(BaseSingle<LoginManager>.GetInstance().userId, out info))
        {
            return info;
        }

        return null;
    }

    public RoomPlayerInfo GetRoomPlayerInfo(string uid)
    {

        RoomPlayerInfo info;
        if (roomPlayerDic.TryGetValue(uid, out info))
        {
            return info;
        }
        
        return null;
    }

    public GamePlayerInfo GetGamePlayerInfo(string uid)
    {

        GamePlayerInfo info;
        if (gamePlayerDic.TryGetValue(uid, out info))
        {
            return info;
        }

        return null;
    }

    /// <summary>
    /// Clears both dictionaries through the singleton instance and drops the room, result,
    /// last-turn and exit data; turnUid, turnCtrl, baoId, gameState, cardSortType and the HC3 and
    /// joker lists are kept.
    /// </summary>
    public void ClenaUpData()
    {
        BaseSingle<GameManager>.GetInstance().gamePlayerDic.Clear();
        BaseSingle<GameManager>.GetInstance().roomPlayerDic.Clear();
        roomInfo = null;
        overData = null;
        preTurnInfo = null;
        _exitRes = null;
    }
}
