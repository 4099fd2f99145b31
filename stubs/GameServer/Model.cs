// A stand-in for the game's server (not the real one): what it keeps in memory — accounts,
// rooms with four seats, the round under way and the finished rounds (for records and replay).
using System;
using System.Collections.Generic;
using Game;

namespace GameServer
{
    public class Account
    {
        /// <summary>The id the client signs in with (HPLogin.uid: the typed id or the WeChat unionid).</summary>
        public string OpenId;
        /// <summary>The numeric id shown to players (PlayerInfo.uid); replays and records parse it as an int.</summary>
        public string Uid;
        public string Name;
        public int Sex;
        public string Icon;
        public int Cards;
        public string Ip = string.Empty;
        public string Address = string.Empty;
        /// <summary>The inviter's numeric id, 0 while none is set.</summary>
        public int Invited;
        public string InviteName = string.Empty;
        public int Praise;
        /// <summary>Rounds played and the sum of their scores, for the player info.</summary>
        public int Rounds;
        public int Total;
        /// <summary>"targetUid|yyyy-MM-dd" for each praise given, two a day to the same player at most.</summary>
        public Dictionary<string, int> PraisesGiven = new Dictionary<string, int>();
        /// <summary>How many mails this player has seen (the last page fetched); fewer than the file holds → 8001.</summary>
        public int MailSeen;
        public bool IsBot;
        public Connection Conn;
        public GameRoom Room;
    }

    public class Seat
    {
        public Account Acc;
        /// <summary>1 to 4.</summary>
        public int Pos;
        /// <summary>PlayerRoomStatus: 0 not ready, 1 ready, PAY while a round is played.</summary>
        public int Status;
        /// <summary>Room total of the player over the rounds played.</summary>
        public int Score;
    }

    public class DissolveVote
    {
        public string AskerUid;
        public string AskerName;
        public List<string> Agreed = new List<string>();
        public DateTime Deadline;
        public System.Threading.Timer Timer;
    }

    public class GameRoom
    {
        /// <summary>Unique id of this room (room numbers are reused, ids are not).</summary>
        public int Id;
        public int No;
        public string OwnerUid;
        public int RoundType;
        public int TotalRounds;
        public int BetType;
        /// <summary>Round under way or last played, 0 before the first.</summary>
        public int Curr;
        public Seat[] Seats = new Seat[4];
        public RoundPlay Round;
        public DissolveVote Vote;
        public DateTime Created = DateTime.Now;
        public bool Closed;
        /// <summary>Who led the last round off (the next round is led by who went out first).</summary>
        public string NextLeader;

        public IEnumerable<Seat> Occupied()
        {
            foreach (Seat s in Seats)
            {
                if (s != null)
                {
                    yield return s;
                }
            }
        }

        public Seat SeatOf(string uid)
        {
            foreach (Seat s in Occupied())
            {
                if (s.Acc.Uid == uid)
                {
                    return s;
                }
            }
            return null;
        }

        public int Count()
        {
            int n = 0;
            foreach (Seat s in Occupied()) { n++; }
            return n;
        }

        public int HumanCount()
        {
            int n = 0;
            foreach (Seat s in Occupied()) { if (!s.Acc.IsBot) { n++; } }
            return n;
        }

        public bool Playing { get { return Round != null && !Round.Over; } }
    }

    /// <summary>One action of a round, kept for the replay.</summary>
    public class PlayAction
    {
        public string Uid;
        /// <summary>PokerCombo value; -1 for a pass.</summary>
        public int Type;
        public List<BetCard> Cards = new List<BetCard>();
        /// <summary>Rank reached by this action (the player went out), 0 otherwise.</summary>
        public int WinLevel;
        /// <summary>Points taken when this action closed a trick: uid → (added, round score after).</summary>
        public List<KeyValuePair<string, int[]>> Updates = new List<KeyValuePair<string, int[]>>();
    }

    public class RoundPlay
    {
        public int No;
        public DateTime Started = DateTime.Now;
        /// <summary>Seat order uids (positions 1..4).</summary>
        public List<string> Order = new List<string>();
        public Dictionary<string, List<BetCard>> Hands = new Dictionary<string, List<BetCard>>();
        public Dictionary<string, List<BetCard>> Dealt = new Dictionary<string, List<BetCard>>();
        public Dictionary<string, int> Team = new Dictionary<string, int>();
        public List<string> HeartThree = new List<string>();
        public Dictionary<string, int> Points = new Dictionary<string, int>();
        public Dictionary<string, int> Bomb = new Dictionary<string, int>();
        public Dictionary<string, int> WinLevel = new Dictionary<string, int>();
        public string TurnUid;
        public bool Leading;
        /// <summary>The play to beat in the current trick (null while leading).</summary>
        public PlayerBetCard Last;
        public int TrickPoints;
        /// <summary>Every action of the current trick, for 4006 after a reconnect.</summary>
        public List<PlayerBetCard> TrickPlays = new List<PlayerBetCard>();
        public List<List<PlayAction>> Tricks = new List<List<PlayAction>>();
        public bool Over;
        /// <summary>Counts scheduled bot moves, so a stale timer does nothing.</summary>
        public int Step;
    }

    public class RecordPlayer
    {
        public string Uid;
        public string Name;
        public string Icon;
        public int Pos;
        public List<BetCard> Dealt;
        public List<BetCard> Left;
        public int Base;
        public int Bomb;
        public int Punish;
        public int RoundTotal;
        public int TotalBefore;
        public int TotalAfter;
        public int WinLevel;
    }

    /// <summary>A finished round, kept for records (2002) and replay (2006 and its JSON).</summary>
    public class RoundRecord
    {
        public int VideoId;
        public int RoomId;
        public int RoomNo;
        public string OwnerUid;
        public int BetType;
        public int RoundType;
        public int RoundNo;
        public int TotalRounds;
        public int OverType;
        public DateTime Date;
        public List<RecordPlayer> Players = new List<RecordPlayer>();
        public List<List<PlayAction>> Tricks = new List<List<PlayAction>>();
    }
}
