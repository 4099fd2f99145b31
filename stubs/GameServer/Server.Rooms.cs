// A stand-in for the game's server (not the real one): rooms of four seats (3001-3011, 2007),
// the dissolve vote and the player look-up in a room. Refusals use src/ErrorConst.cs's codes.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>Room cards a room costs: 1 for 5 rounds, 2 for 10 (what CreateRoomUI shows).</summary>
        public static int CostOf(int roundType)
        {
            return roundType == 1 ? 1 : 2;
        }

        public static int RoundsOf(int roundType)
        {
            return roundType == 1 ? 5 : 10;
        }

        private int NewRoomNo()
        {
            // Six digits, never starting with 0 (JoinRoomUI parses the typed digits as an int).
            while (true)
            {
                int no = rng.Next(100000, 1000000);
                if (!rooms.ContainsKey(no))
                {
                    return no;
                }
            }
        }

        public Room.RoomInfo RoomInfoOf(GameRoom room)
        {
            Room.RoomInfo info = new Room.RoomInfo();
            info.roomNo = room.No;
            info.isOwner = room.OwnerUid;
            info.round = room.TotalRounds;
            info.curr = room.Curr;
            info.status = room.Playing ? (int)RoomStatus.Playing : (int)RoomStatus.Ready;
            info.type = room.BetType;
            if (room.Vote != null)
            {
                info.dismiss.AddRange(room.Vote.Agreed);
                info.dismissTime = VoteSecondsLeft(room.Vote);
            }
            return info;
        }

        public Room.RoomPlayerInfo RoomPlayerOf(Seat s)
        {
            Room.RoomPlayerInfo p = new Room.RoomPlayerInfo();
            p.uid = s.Acc.Uid;
            p.icon = s.Acc.Icon ?? string.Empty;
            p.name = s.Acc.Name ?? string.Empty;
            p.sex = s.Acc.Sex;
            p.ip = s.Acc.Ip ?? string.Empty;
            p.address = s.Acc.Address ?? string.Empty;
            p.status = s.Status;
            p.position = s.Pos;
            p.score = s.Score;
            p.praise = s.Acc.Praise;
            p.round = s.Acc.Rounds;
            p.total = s.Acc.Total;
            return p;
        }

        /// <summary>3001 for one player: the room, every seat (the caller's included) and, while a
        /// round is played, every player's game state with the caller's own hand.</summary>
        private Room.HPRoomRes RoomResFor(GameRoom room, Account a, bool withGame)
        {
            Room.HPRoomRes res = new Room.HPRoomRes();
            res.room = RoomInfoOf(room);
            foreach (Seat s in room.Occupied())
            {
                res.roomPlayers.Add(RoomPlayerOf(s));
            }
            if (withGame && room.Playing)
            {
                foreach (Game.GamePlayerInfo g in GamePlayersFor(room, a))
                {
                    res.gamePlayers.Add(g);
                }
            }
            return res;
        }

        private void Broadcast(GameRoom room, int code, object message, Account except = null)
        {
            foreach (Seat s in room.Occupied())
            {
                if (s.Acc != except)
                {
                    Send(s.Acc, code, message);
                }
            }
        }

        private Seat AddToRoom(GameRoom room, Account a, int pos)
        {
            Seat s = new Seat { Acc = a, Pos = pos, Status = (int)PlayerRoomStatus.DEFAULT };
            room.Seats[pos - 1] = s;
            a.Room = room;
            return s;
        }

        private int FreePos(GameRoom room)
        {
            for (int i = 0; i < 4; i++)
            {
                if (room.Seats[i] == null)
                {
                    return i + 1;
                }
            }
            return 0;
        }

        // 3002
        private void OnCreateRoom(Account a, Room.HPRoomCreate req)
        {
            Room.HPRoomCreateRes res = new Room.HPRoomCreateRes();
            int roundType = req.roundType == 1 ? 1 : 2;
            if (a.Room != null)
            {
                res.result = ErrorConst.ALLREADY_IN_ROOM;
            }
            else if (a.Cards < CostOf(roundType))
            {
                res.result = ErrorConst.NO_ENOUGH_CARD;
            }
            if (res.result != 0)
            {
                Send(a, 3002, res);
                return;
            }

            a.Cards -= CostOf(roundType);
            GameRoom room = new GameRoom
            {
                Id = nextRoomId++,
                No = NewRoomNo(),
                OwnerUid = a.Uid,
                RoundType = roundType,
                TotalRounds = RoundsOf(roundType),
                BetType = req.betType & 0x3F,
            };
            rooms[room.No] = room;
            AddToRoom(room, a, 1);
            Log("   room " + room.No + " created by " + a.Uid + ": " + room.TotalRounds + " rounds, bets " + room.BetType + ", cost " + CostOf(roundType));

            res.result = 0;
            Send(a, 3002, res);
            SendPlayerInfo(a);
            Send(a, 3001, RoomResFor(room, a, false));
        }

        // 3003
        private void OnJoinRoom(Account a, Room.HPRoomJoin req)
        {
            Room.HPRoomJoinRes res = new Room.HPRoomJoinRes();
            GameRoom room;
            rooms.TryGetValue(req.roomNo, out room);
            if (room != null && a.Room == room)
            {
                // Joining the room one already sits in (a row of the own-room list): back in.
                res.result = 0;
                Send(a, 3003, res);
                SendRoomBack(a);
                return;
            }
            if (a.Room != null)
            {
                res.result = ErrorConst.ALLREADY_IN_ROOM;
            }
            else if (room == null)
            {
                res.result = ErrorConst.NO_EXIST_ROOM;
            }
            else if (room.Playing)
            {
                res.result = ErrorConst.ROOM_IN_GAME;
            }
            else if (FreePos(room) == 0)
            {
                res.result = ErrorConst.ROOM_ENOUGH_PEOPLE;
            }
            if (res.result != 0)
            {
                Send(a, 3003, res);
                return;
            }

            Seat seat = AddToRoom(room, a, FreePos(room));
            Send(a, 3003, res);
            Send(a, 3001, RoomResFor(room, a, false));
            Room.HPRoomAddRes add = new Room.HPRoomAddRes();
            add.players.Add(RoomPlayerOf(seat));
            Broadcast(room, 3004, add, a);
        }

        // 3006
        private void OnExitRoom(Account a)
        {
            Room.HPRoomExitRes res = new Room.HPRoomExitRes();
            GameRoom room = a.Room;
            if (room == null)
            {
                res.result = ErrorConst.NO_IN_ROOM;
            }
            else if (room.Playing)
            {
                res.result = ErrorConst.ROOM_IN_GAME;
            }
            if (res.result != 0)
            {
                Send(a, 3006, res);
                return;
            }

            RemoveFromRoom(room, a);
            Send(a, 3006, res);
            if (room.HumanCount() == 0)
            {
                // Nobody left but stand-in players: they leave too; the room stays for its owner's list.
                foreach (Seat s in new List<Seat>(room.Occupied()))
                {
                    RemoveFromRoom(room, s.Acc);
                }
            }
            if (room.Vote != null)
            {
                room.Vote.Agreed.Remove(a.Uid);
                CheckVote(room);
            }
        }

        private void RemoveFromRoom(GameRoom room, Account a)
        {
            Seat s = room.SeatOf(a.Uid);
            if (s == null)
            {
                return;
            }
            room.Seats[s.Pos - 1] = null;
            if (a.Room == room)
            {
                a.Room = null;
            }
            Room.HPRoomRemoveRes remove = new Room.HPRoomRemoveRes();
            remove.ids.Add(a.Uid);
            Broadcast(room, 3005, remove);
        }

        // 3007
        private void OnGetRoom(Account a)
        {
            if (a.Room == null)
            {
                Log("   " + a.Uid + " asked for its room but sits in none");
                Room.HPRoomExitRes res = new Room.HPRoomExitRes();
                res.result = 0;
                // The client waits in ReBack with its loading overlay: 3006 sends it to the lobby.
                Send(a, 3006, res);
                return;
            }
            SendRoomBack(a);
        }

        /// <summary>3001 with the game state, then 4006 (the current trick) and 4005 (whose turn).</summary>
        private void SendRoomBack(Account a)
        {
            GameRoom room = a.Room;
            Send(a, 3001, RoomResFor(room, a, true));
            if (room.Playing)
            {
                Game.HPGameLastRes last = new Game.HPGameLastRes();
                last.result = 0;
                foreach (Game.PlayerBetCard p in room.Round.TrickPlays)
                {
                    last.cards.Add(CopyPlay(p));
                }
                Send(a, 4006, last);
                Send(a, 4005, TurnRes(room.Round));
            }
        }

        // 3008
        private void OnAskExit(Account a, Room.HPRoomAskExit req)
        {
            GameRoom room = a.Room;
            Room.HPRoomAskExitRes res = new Room.HPRoomAskExitRes();
            if (room == null)
            {
                res.result = ErrorConst.NO_IN_ROOM;
                Send(a, 3008, res);
                return;
            }
            DissolveVote vote = room.Vote;
            if (vote == null)
            {
                if (req.isAgree == 0)
                {
                    res.result = ErrorConst.OTHER_ERROR;
                    Send(a, 3008, res);
                    return;
                }
                vote = new DissolveVote
                {
                    AskerUid = a.Uid,
                    AskerName = a.Name,
                    Deadline = DateTime.UtcNow.AddSeconds(DissolveSeconds),
                };
                room.Vote = vote;
                vote.Agreed.Add(a.Uid);
                foreach (Seat s in room.Occupied())
                {
                    if (s.Acc.IsBot)
                    {
                        vote.Agreed.Add(s.Acc.Uid);
                    }
                }
                int roomNo = room.No;
                int roomId = room.Id;
                After(DissolveSeconds * 1000, () =>
                {
                    if (room.Vote == vote && !room.Closed)
                    {
                        Log("   room " + roomNo + ": the dissolve vote ran out of time, dissolved");
                        Dissolve(room);
                    }
                });
                Log("   room " + room.No + ": " + a.Uid + " asks to dissolve (" + DissolveSeconds + " s)");
            }
            else if (req.isAgree == 0)
            {
                // One refusal ends the vote for everyone.
                room.Vote = null;
                res.result = 0;
                res.isAgree = 0;
                res.uid = a.Uid;
                res.name = a.Name;
                res.dismissTime = 0;
                Broadcast(room, 3008, res);
                Log("   room " + room.No + ": " + a.Uid + " refused, the vote ends");
                return;
            }
            else if (vote.Agreed.Contains(a.Uid))
            {
                res.result = ErrorConst.ALLREADY_ASK_EXIT;
                Send(a, 3008, res);
                return;
            }
            else
            {
                vote.Agreed.Add(a.Uid);
            }

            res.result = 0;
            res.isAgree = 1;
            res.uid = vote.AskerUid;
            res.name = vote.AskerName;
            res.dismiss.AddRange(vote.Agreed);
            res.dismissTime = VoteSecondsLeft(vote);
            Broadcast(room, 3008, res);
            CheckVote(room);
        }

        private static int VoteSecondsLeft(DissolveVote vote)
        {
            return Math.Max(0, (int)Math.Ceiling((vote.Deadline - DateTime.UtcNow).TotalSeconds));
        }

        private void CheckVote(GameRoom room)
        {
            DissolveVote vote = room.Vote;
            if (vote == null || room.Closed)
            {
                return;
            }
            foreach (Seat s in room.Occupied())
            {
                if (!vote.Agreed.Contains(s.Acc.Uid))
                {
                    return;
                }
            }
            Log("   room " + room.No + ": everyone agreed, dissolved");
            Dissolve(room);
        }

        /// <summary>Closes the room: the round under way is dropped, finished rounds stay in the
        /// records, and every player gets 3006 (back to the lobby).</summary>
        private void Dissolve(GameRoom room)
        {
            room.Vote = null;
            if (room.Round != null)
            {
                room.Round.Over = true;
            }
            foreach (Seat s in new List<Seat>(room.Occupied()))
            {
                room.Seats[s.Pos - 1] = null;
                if (s.Acc.Room == room)
                {
                    s.Acc.Room = null;
                }
                Room.HPRoomExitRes res = new Room.HPRoomExitRes();
                res.result = 0;
                Send(s.Acc, 3006, res);
            }
            CloseRoom(room);
        }

        private void CloseRoom(GameRoom room)
        {
            room.Closed = true;
            GameRoom current;
            if (rooms.TryGetValue(room.No, out current) && current == room)
            {
                rooms.Remove(room.No);
            }
        }

        // 3009
        private void OnGetPlayer(Account a, Room.HPRoomGetPlayer req)
        {
            Account target;
            accountsByUid.TryGetValue(req.uid ?? string.Empty, out target);
            Send(a, 3009, PlayerStatsRes(target, req.uid, 0));
        }

        private Room.HPRoomGetPlayerRes PlayerStatsRes(Account target, string uid, int result)
        {
            Room.HPRoomGetPlayerRes res = new Room.HPRoomGetPlayerRes();
            res.uid = uid ?? string.Empty;
            if (target == null)
            {
                res.result = ErrorConst.NO_PLAYER_ID;
                return res;
            }
            res.result = result;
            res.round = target.Rounds;
            res.praise = target.Praise;
            res.total = target.Total;
            return res;
        }

        // 2012: counted; refusals 2006 (yourself) and 2007 (the same player again the same day, as
        // ErrorConst's text says). The client has no 2012 listener: the answer is 3009 with the
        // praised player's new count (or the refusal as its result), which GameController shows.
        private void OnPraise(Account a, Player.HPPlayerPraise req)
        {
            Account target;
            accountsByUid.TryGetValue(req.uid ?? string.Empty, out target);
            if (target == null)
            {
                Send(a, 3009, PlayerStatsRes(null, req.uid, 0));
                return;
            }
            if (target == a)
            {
                Send(a, 3009, PlayerStatsRes(target, req.uid, 2006));
                return;
            }
            string key = target.Uid + "|" + DateTime.Now.ToString("yyyy-MM-dd");
            int given;
            a.PraisesGiven.TryGetValue(key, out given);
            if (given >= 1)
            {
                Send(a, 3009, PlayerStatsRes(target, req.uid, 2007));
                return;
            }
            a.PraisesGiven[key] = given + 1;
            target.Praise++;
            Log("   " + a.Uid + " praised " + target.Uid + " (now " + target.Praise + ")");
            Send(a, 3009, PlayerStatsRes(target, req.uid, 0));
        }

        // 3010 / 3011
        private void OnChangeSeat(Account a, Room.HPRoomChange req)
        {
            Room.HPRoomChangeRes res = new Room.HPRoomChangeRes();
            GameRoom room = a.Room;
            if (room == null)
            {
                res.result = ErrorConst.NO_IN_ROOM;
            }
            else if (room.Playing)
            {
                res.result = ErrorConst.ROOM_IN_GAME;
            }
            else if (req.pos < 1 || req.pos > 4)
            {
                res.result = 3011;
            }
            else if (room.Seats[req.pos - 1] != null)
            {
                res.result = 3010;
            }
            if (res.result != 0)
            {
                Send(a, 3010, res);
                return;
            }
            Seat s = room.SeatOf(a.Uid);
            room.Seats[s.Pos - 1] = null;
            s.Pos = req.pos;
            room.Seats[s.Pos - 1] = s;
            Send(a, 3010, res);
            Room.HPRoomUpdatePosRes upd = new Room.HPRoomUpdatePosRes();
            upd.uid = a.Uid;
            upd.pos = s.Pos;
            Broadcast(room, 3011, upd);
        }

        // 2007
        private void OnOwnRooms(Account a)
        {
            Player.HPPlayerOwnRoomRes res = new Player.HPPlayerOwnRoomRes();
            List<GameRoom> list = new List<GameRoom>(rooms.Values);
            list.Sort((x, y) => x.Id.CompareTo(y.Id));
            foreach (GameRoom room in list)
            {
                if (room.OwnerUid != a.Uid && room.SeatOf(a.Uid) == null)
                {
                    continue;
                }
                Player.OwnRoomInfo info = new Player.OwnRoomInfo();
                info.roomNo = room.No;
                info.round = room.TotalRounds;
                info.type = room.BetType;
                info.status = room.Playing ? (int)RoomStatus.Playing : (int)RoomStatus.Ready;
                foreach (Seat s in room.Occupied())
                {
                    info.icons.Add(s.Acc.Icon ?? string.Empty);
                }
                res.infos.Add(info);
            }
            Send(a, 2007, res);
        }

        // 2011
        private void OnInvite(Account a, Extra.HPPlayerInvite req)
        {
            Extra.HPPlayerInviteRes res = new Extra.HPPlayerInviteRes();
            Account inviter;
            accountsByUid.TryGetValue(req.uid.ToString(), out inviter);
            if (a.Invited != 0)
            {
                res.result = 2005;
            }
            else if (inviter == null || inviter == a || inviter.IsBot)
            {
                res.result = ErrorConst.NO_PLAYER_ID;
            }
            else
            {
                a.Invited = req.uid;
                a.InviteName = inviter.Name;
                res.result = 0;
            }
            Send(a, 2011, res);
            if (res.result == 0)
            {
                SendPlayerInfo(a);
            }
        }
    }
}
