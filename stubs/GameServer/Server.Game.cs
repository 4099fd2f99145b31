// A stand-in for the game's server (not the real one): the round (4001-4011). When every seated
// player is ready, stand-in players fill the empty seats and ready at once; two decks are dealt,
// 27 cards each; the holders of the heart 3s are one team; plays are checked with the project's
// own rules; a trick's 5s, 10s and Ks go to its winner; the round ends when a player has played
// his last card.
using System;
using System.Collections.Generic;
using Game;

namespace GameServer
{
    public partial class Server
    {
        private static readonly string[] BotNames = { "小明", "小红", "小刚", "小丽", "阿强", "阿珍" };

        private Account NewBot()
        {
            int n = nextBot++;
            Account bot = new Account
            {
                OpenId = "bot-" + n,
                Uid = (900000 + n).ToString(),
                Name = "机器人" + BotNames[(n - 1) % BotNames.Length],
                Sex = n % 2 == 1 ? 1 : 2,
                IsBot = true,
                Ip = "127.0.0.1",
                Address = string.Empty,
            };
            bot.Icon = AvatarUrl(bot.Uid);
            accountsByUid[bot.Uid] = bot;
            return bot;
        }

        private Game.HPGameReadyRes ReadyRes(string uid, int ready)
        {
            Game.HPGameReadyRes res = new Game.HPGameReadyRes();
            res.result = 0;
            res.uid = uid;
            res.ready = ready;
            return res;
        }

        // 4002
        private void OnReady(Account a)
        {
            GameRoom room = a.Room;
            if (room == null)
            {
                Game.HPGameReadyRes no = new Game.HPGameReadyRes();
                no.result = ErrorConst.NO_IN_ROOM;
                Send(a, 4002, no);
                return;
            }
            if (room.Playing)
            {
                Game.HPGameReadyRes no = new Game.HPGameReadyRes();
                no.result = ErrorConst.ROOM_IN_GAME;
                Send(a, 4002, no);
                return;
            }
            Seat seat = room.SeatOf(a.Uid);
            seat.Status = (int)PlayerRoomStatus.READY;
            Broadcast(room, 4002, ReadyRes(a.Uid, seat.Status));

            foreach (Seat s in room.Occupied())
            {
                if (!s.Acc.IsBot && s.Status != (int)PlayerRoomStatus.READY)
                {
                    return;
                }
            }

            // Everyone seated is ready: stand-in players take the empty seats and ready at once.
            while (FreePos(room) != 0)
            {
                Seat botSeat = AddToRoom(room, NewBot(), FreePos(room));
                Room.HPRoomAddRes add = new Room.HPRoomAddRes();
                add.players.Add(RoomPlayerOf(botSeat));
                Broadcast(room, 3004, add, botSeat.Acc);
                botSeat.Status = (int)PlayerRoomStatus.READY;
                Broadcast(room, 4002, ReadyRes(botSeat.Acc.Uid, botSeat.Status));
                Log("   room " + room.No + ": stand-in " + botSeat.Acc.Uid + " sits at " + botSeat.Pos);
            }
            StartRound(room);
        }

        private void StartRound(GameRoom room)
        {
            room.Curr++;
            RoundPlay r = new RoundPlay { No = room.Curr };
            room.Round = r;

            List<BetCard> deck = PlayRules.TwoDecks();
            for (int i = deck.Count - 1; i > 0; i--)
            {
                int j = rng.Next(i + 1);
                BetCard t = deck[i];
                deck[i] = deck[j];
                deck[j] = t;
            }
            for (int pos = 1; pos <= 4; pos++)
            {
                Seat s = room.Seats[pos - 1];
                s.Status = (int)PlayerRoomStatus.PAY;
                string uid = s.Acc.Uid;
                r.Order.Add(uid);
                List<BetCard> hand = deck.GetRange((pos - 1) * 27, 27);
                hand.Sort(PokerRuleUtility.CompareCard);
                r.Hands[uid] = hand;
                r.Dealt[uid] = PlayRules.Copy(hand);
                r.Points[uid] = 0;
                r.Bomb[uid] = 0;
                r.WinLevel[uid] = 0;
                foreach (BetCard c in hand)
                {
                    if (c.value == 3 && c.color == PlayRules.HeartColor)
                    {
                        r.HeartThree.Add(uid);
                    }
                }
            }
            foreach (string uid in r.Order)
            {
                r.Team[uid] = r.HeartThree.Contains(uid) ? (int)Team.A : (int)Team.B;
            }
            List<string> holders = new List<string>();
            foreach (string uid in r.HeartThree)
            {
                if (!holders.Contains(uid)) { holders.Add(uid); }
            }

            // The first round is led by the first holder of a heart 3, later ones by whoever went
            // out first in the round before.
            r.TurnUid = room.NextLeader != null && r.Order.Contains(room.NextLeader) ? room.NextLeader : holders[0];
            r.Leading = true;
            r.Tricks.Add(new List<PlayAction>());
            Log("   room " + room.No + ": round " + room.Curr + "/" + room.TotalRounds + " dealt; heart 3s: " + string.Join(",", r.HeartThree) + "; " + r.TurnUid + " leads");

            foreach (Seat s in room.Occupied())
            {
                if (s.Acc.IsBot)
                {
                    continue;
                }
                // The room's header (round count) and status first, then the deal.
                Send(s.Acc, 3001, RoomResFor(room, s.Acc, false));
                Game.HPGameRes res = new Game.HPGameRes();
                res.result = 0;
                foreach (Game.GamePlayerInfo g in GamePlayersFor(room, s.Acc))
                {
                    res.players.Add(g);
                }
                res.uids.AddRange(holders);
                Send(s.Acc, 4001, res);
            }
            Broadcast(room, 4005, TurnRes(r));
            ScheduleBot(room);
        }

        private List<Game.GamePlayerInfo> GamePlayersFor(GameRoom room, Account viewer)
        {
            RoundPlay r = room.Round;
            List<Game.GamePlayerInfo> list = new List<Game.GamePlayerInfo>();
            foreach (string uid in r.Order)
            {
                Game.GamePlayerInfo g = new Game.GamePlayerInfo();
                g.uid = uid;
                g.cardNum = r.Hands[uid].Count;
                g.team = r.Team[uid];
                g.winLevel = r.WinLevel[uid];
                g.score = r.Points[uid];
                if (viewer != null && viewer.Uid == uid)
                {
                    g.cards.AddRange(PlayRules.Copy(r.Hands[uid]));
                }
                list.Add(g);
            }
            return list;
        }

        private static Game.HPGameTurnRes TurnRes(RoundPlay r)
        {
            Game.HPGameTurnRes res = new Game.HPGameTurnRes();
            res.uid = r.TurnUid;
            res.ctrl = r.Leading ? (int)TurnCtrlType.Proactive : (int)TurnCtrlType.Passive;
            return res;
        }

        private static Game.PlayerBetCard CopyPlay(Game.PlayerBetCard p)
        {
            Game.PlayerBetCard c = new Game.PlayerBetCard();
            c.uid = p.uid;
            c.type = p.type;
            c.cards.AddRange(PlayRules.Copy(p.cards));
            return c;
        }

        // 4003
        private void OnSend(Account a, Game.HPGameSend req)
        {
            GameRoom room = a.Room;
            Game.HPGameSendRes res = new Game.HPGameSendRes();
            List<BetCard> cards = new List<BetCard>(req.cards);
            if (room == null || !room.Playing)
            {
                res.result = ErrorConst.NO_IN_GAME;
            }
            else if (room.Round.TurnUid != a.Uid)
            {
                res.result = ErrorConst.NO_IN_TURN;
            }
            else
            {
                res.result = PlayRules.Check(room.Round.Hands[a.Uid], room.Round.Leading ? null : room.Round.Last, req.type, cards);
            }
            if (res.result != 0)
            {
                Log("   " + a.Uid + " play refused: " + res.result + " " + ErrorConst.GetErrorMsg(res.result));
                Send(a, 4003, res);
                return;
            }
            Send(a, 4003, res);
            Play(room, a.Uid, cards.Count == 0 ? PlayRules.Pass : req.type, cards);
        }

        /// <summary>Applies a checked play or pass: 4004 to all, then the rank, the trick's points
        /// and the next turn (or the end of the round).</summary>
        private void Play(GameRoom room, string uid, int type, List<BetCard> cards)
        {
            RoundPlay r = room.Round;
            r.Step++;
            Game.PlayerBetCard play = new Game.PlayerBetCard();
            play.uid = uid;
            play.type = type;
            play.cards.AddRange(PlayRules.Copy(cards));
            PlayAction action = new PlayAction { Uid = uid, Type = type, Cards = PlayRules.Copy(cards) };
            r.Tricks[r.Tricks.Count - 1].Add(action);
            r.TrickPlays.Add(CopyPlay(play));

            if (type != PlayRules.Pass)
            {
                PlayRules.Remove(r.Hands[uid], cards);
                r.Last = play;
                r.TrickPoints += PlayRules.PointsOf(cards);
                if (type == (int)PokerCombo.Bomb)
                {
                    // A bomb of n cards takes n-3 from each other player.
                    int unit = cards.Count - 3;
                    foreach (string other in r.Order)
                    {
                        r.Bomb[other] += other == uid ? 3 * unit : -unit;
                    }
                }
            }

            Game.HPGameSyncRes sync = new Game.HPGameSyncRes();
            sync.card = play;
            Broadcast(room, 4004, sync);

            if (r.Hands[uid].Count == 0)
            {
                int level = 1;
                foreach (int l in r.WinLevel.Values) { if (l > 0) { level++; } }
                r.WinLevel[uid] = level;
                action.WinLevel = level;
                Game.HPGameUpdateRes upd = new Game.HPGameUpdateRes();
                upd.uid = uid;
                upd.winLevel = level;
                Broadcast(room, 4010, upd);
                TakeTrick(room, uid, action);
                EndRound(room, uid);
                return;
            }

            string next = NextOf(r, uid);
            if (r.Last != null && next == r.Last.uid)
            {
                // Everyone else passed: the trick goes to the last player and he leads.
                TakeTrick(room, next, action);
                r.Leading = true;
                r.Last = null;
                r.TrickPlays.Clear();
                r.Tricks.Add(new List<PlayAction>());
            }
            else
            {
                r.Leading = false;
            }
            r.TurnUid = next;
            Broadcast(room, 4005, TurnRes(r));
            ScheduleBot(room);
        }

        private static string NextOf(RoundPlay r, string uid)
        {
            int i = r.Order.IndexOf(uid);
            return r.Order[(i + 1) % r.Order.Count];
        }

        private void TakeTrick(GameRoom room, string winner, PlayAction action)
        {
            RoundPlay r = room.Round;
            int points = r.TrickPoints;
            r.TrickPoints = 0;
            if (points <= 0)
            {
                return;
            }
            r.Points[winner] += points;
            action.Updates.Add(new KeyValuePair<string, int[]>(winner, new[] { points, r.Points[winner] }));
            Game.HPGameScoreRes res = new Game.HPGameScoreRes();
            Game.PlayerScore ps = new Game.PlayerScore();
            ps.uid = winner;
            ps.score = r.Points[winner];
            ps.addScore = points;
            res.players.Add(ps);
            Broadcast(room, 4011, res);
        }

        private void ScheduleBot(GameRoom room)
        {
            RoundPlay r = room.Round;
            Seat s = room.SeatOf(r.TurnUid);
            if (s == null || !s.Acc.IsBot)
            {
                return;
            }
            int step = r.Step;
            After(BotDelayMs, () =>
            {
                if (room.Round != r || r.Over || r.Step != step || room.Closed)
                {
                    return;
                }
                string uid = r.TurnUid;
                if (r.Leading)
                {
                    // A stand-in player leads its smallest single and passes otherwise.
                    List<BetCard> single = new List<BetCard> { PlayRules.Smallest(r.Hands[uid]) };
                    Play(room, uid, (int)PokerCombo.Singal, single);
                }
                else
                {
                    Play(room, uid, PlayRules.Pass, new List<BetCard>());
                }
            });
        }

        /// <summary>
        /// The banner (HPGameOverRes.type) of a round that ended with a player going out, for one
        /// viewer: Win/Lose when the going-out team also took more points, Draw on equal points,
        /// Roundtimeover (hands revealed, base 1) when it took fewer but at least half as many,
        /// OverAllEvent (hands revealed, base 0.5) when it took less than half.
        /// </summary>
        public static int OverTypeFor(bool viewerWon, int winnerTeamPoints, int otherTeamPoints)
        {
            if (winnerTeamPoints > otherTeamPoints)
            {
                return viewerWon ? (int)GameOverType.Win : (int)GameOverType.Lose;
            }
            if (winnerTeamPoints == otherTeamPoints)
            {
                return (int)GameOverType.Draw;
            }
            return winnerTeamPoints * 2 >= otherTeamPoints ? (int)GameOverType.Roundtimeover : (int)GameOverType.OverAllEvent;
        }

        private void EndRound(GameRoom room, string winner)
        {
            RoundPlay r = room.Round;
            r.Over = true;
            DateTime now = DateTime.Now;
            int winTeam = r.Team[winner];
            int winPoints = 0;
            int otherPoints = 0;
            foreach (string uid in r.Order)
            {
                if (r.Team[uid] == winTeam) { winPoints += r.Points[uid]; } else { otherPoints += r.Points[uid]; }
            }

            RoundRecord rec = new RoundRecord
            {
                VideoId = nextVideoId++,
                RoomId = room.Id,
                RoomNo = room.No,
                OwnerUid = room.OwnerUid,
                BetType = room.BetType,
                RoundType = room.RoundType,
                RoundNo = r.No,
                TotalRounds = room.TotalRounds,
                OverType = OverTypeFor(true, winPoints, otherPoints),
                Date = now,
                Tricks = r.Tricks,
            };

            List<Game.PlayerResultInfo> results = new List<Game.PlayerResultInfo>();
            List<Game.PlayerBetCard> left = new List<Game.PlayerBetCard>();
            foreach (string uid in r.Order)
            {
                Seat s = room.SeatOf(uid);
                int roundTotal = r.Points[uid] + r.Bomb[uid];
                int before = s.Score;
                s.Score += roundTotal;
                if (!s.Acc.IsBot)
                {
                    s.Acc.Rounds++;
                    s.Acc.Total += roundTotal;
                }
                Game.PlayerResultInfo p = new Game.PlayerResultInfo();
                p.uid = uid;
                p.name = s.Acc.Name;
                p.icon = s.Acc.Icon;
                p.winLevel = r.WinLevel[uid];
                p.baseScore = r.Points[uid];
                p.bombScore = r.Bomb[uid];
                p.punishScore = 0;
                p.totalScore = s.Score;
                results.Add(p);
                if (r.Hands[uid].Count > 0)
                {
                    Game.PlayerBetCard pc = new Game.PlayerBetCard();
                    pc.uid = uid;
                    pc.type = PlayRules.Pass;
                    pc.cards.AddRange(PlayRules.Copy(r.Hands[uid]));
                    left.Add(pc);
                }
                rec.Players.Add(new RecordPlayer
                {
                    Uid = uid,
                    Name = s.Acc.Name,
                    Icon = s.Acc.Icon,
                    Pos = s.Pos,
                    Dealt = r.Dealt[uid],
                    Left = PlayRules.Copy(r.Hands[uid]),
                    Base = r.Points[uid],
                    Bomb = r.Bomb[uid],
                    Punish = 0,
                    RoundTotal = roundTotal,
                    TotalBefore = before,
                    TotalAfter = s.Score,
                    WinLevel = r.WinLevel[uid],
                });
            }
            // Ranked players first, then by position.
            results.Sort((x, y) =>
            {
                int lx = x.winLevel > 0 ? x.winLevel : 99;
                int ly = y.winLevel > 0 ? y.winLevel : 99;
                return lx != ly ? lx.CompareTo(ly) : room.SeatOf(x.uid).Pos.CompareTo(room.SeatOf(y.uid).Pos);
            });
            records.Add(rec);
            Log("   room " + room.No + ": round " + r.No + " over, " + winner + " went out; points " + winPoints + " to " + otherPoints);

            foreach (Seat s in room.Occupied())
            {
                if (s.Acc.IsBot)
                {
                    continue;
                }
                Game.HPGameOverRes over = new Game.HPGameOverRes();
                over.roomNo = room.No;
                over.currRound = room.Curr;
                over.totalRound = room.TotalRounds;
                over.date = now.ToString("yyyy-MM-dd HH:mm");
                over.type = OverTypeFor(r.Team[s.Acc.Uid] == winTeam, winPoints, otherPoints);
                over.isForceExit = 0;
                over.players.AddRange(results);
                over.cards.AddRange(left);
                Send(s.Acc, 4007, over);
            }

            room.NextLeader = winner;
            if (room.Curr >= room.TotalRounds)
            {
                // The last round: the room closes; the clients go back to the lobby from the result panel.
                foreach (Seat s in new List<Seat>(room.Occupied()))
                {
                    room.Seats[s.Pos - 1] = null;
                    if (s.Acc.Room == room)
                    {
                        s.Acc.Room = null;
                    }
                }
                CloseRoom(room);
                Log("   room " + room.No + ": last round played, room closed");
                return;
            }
            foreach (Seat s in room.Occupied())
            {
                s.Status = s.Acc.IsBot ? (int)PlayerRoomStatus.READY : (int)PlayerRoomStatus.DEFAULT;
            }
            foreach (Seat s in room.Occupied())
            {
                if (s.Acc.IsBot)
                {
                    Broadcast(room, 4002, ReadyRes(s.Acc.Uid, s.Status));
                }
            }
        }
    }
}
