// A stand-in for the game's server (not the real one): chat relay (6002 → 6001), mail (8002),
// records (2002), replays (2006 and the JSON that ReplayViewUI reads) and the HTTP routes.
using System;
using System.Collections.Generic;
using System.Text;
using Game;
using LitJson;

namespace GameServer
{
    public partial class Server
    {
        public const int PageSize = 10;

        /// <summary>A 1x1 PNG, the answer to any image request (avatars, share image).</summary>
        public static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGP4DwQACfsD/fteaysAAAAASUVORK5CYII=");

        // 6002
        private void OnChat(Account a, Chat.HPChatSend req)
        {
            Chat.HPChatSendRes res = new Chat.HPChatSendRes();
            if (a.Room == null)
            {
                res.result = ErrorConst.NO_IN_ROOM;
                Send(a, 6002, res);
                return;
            }
            res.result = 0;
            Send(a, 6002, res);
            Chat.HPChatRes chat = new Chat.HPChatRes();
            chat.type = req.type;
            chat.uid = a.Uid;
            chat.msg = req.msg ?? new byte[0];
            Broadcast(a.Room, 6001, chat);
        }

        // 8002
        private void OnMailGet(Account a, Extra.HPMailGet req)
        {
            List<MailLine> mails = data.Mails();
            int pages = (mails.Count + PageSize - 1) / PageSize;
            int page = req.page < 1 ? 1 : req.page;
            Extra.HPMailGetRes res = new Extra.HPMailGetRes();
            res.result = 0;
            res.page = page;
            res.total = pages;
            for (int i = (page - 1) * PageSize; i < Math.Min(mails.Count, page * PageSize); i++)
            {
                Extra.MailInfo info = new Extra.MailInfo();
                info.content = mails[i].Content;
                info.time = mails[i].Time;
                res.list.Add(info);
            }
            if (page >= pages)
            {
                a.MailSeen = mails.Count;
            }
            Send(a, 8002, res);
        }

        /// <summary>Rooms the player played at least one finished round in, newest first.</summary>
        private List<List<RoundRecord>> RoomsPlayedBy(string uid)
        {
            Dictionary<int, List<RoundRecord>> byRoom = new Dictionary<int, List<RoundRecord>>();
            List<int> order = new List<int>();
            foreach (RoundRecord rec in records)
            {
                if (!rec.Players.Exists(p => p.Uid == uid))
                {
                    continue;
                }
                List<RoundRecord> list;
                if (!byRoom.TryGetValue(rec.RoomId, out list))
                {
                    list = new List<RoundRecord>();
                    byRoom[rec.RoomId] = list;
                    order.Add(rec.RoomId);
                }
                list.Add(rec);
            }
            order.Reverse();
            List<List<RoundRecord>> result = new List<List<RoundRecord>>();
            foreach (int id in order)
            {
                result.Add(byRoom[id]);
            }
            return result;
        }

        // 2002
        private void OnRecords(Account a, Player.HPPlayerRecord req)
        {
            List<List<RoundRecord>> played = RoomsPlayedBy(a.Uid);
            int pages = (played.Count + PageSize - 1) / PageSize;
            int page = req.page < 1 ? 1 : req.page;
            Player.HPPlayerRecordRes res = new Player.HPPlayerRecordRes();
            res.total = pages;
            res.page = page;
            for (int i = (page - 1) * PageSize; i < Math.Min(played.Count, page * PageSize); i++)
            {
                List<RoundRecord> rounds = played[i];
                RoundRecord last = rounds[rounds.Count - 1];
                Player.PlayerRecord pr = new Player.PlayerRecord();
                pr.roomId = last.RoomId;
                pr.roomNo = last.RoomNo;
                pr.date = last.Date.ToString("yyyy-MM-dd HH:mm");
                RecordPlayer me = last.Players.Find(p => p.Uid == a.Uid);
                pr.result = me != null && me.TotalAfter > 0 ? 1 : 0;
                foreach (RecordPlayer p in last.Players)
                {
                    Player.PlayerScore ps = new Player.PlayerScore();
                    ps.uid = p.Uid;
                    ps.name = p.Name;
                    ps.score = p.TotalAfter.ToString();
                    pr.players.Add(ps);
                }
                res.records.Add(pr);
            }
            Send(a, 2002, res);
        }

        // 2006
        private void OnVideos(Account a, Player.HPPlayerVideo req)
        {
            Player.HPPlayerVideoRes res = new Player.HPPlayerVideoRes();
            foreach (RoundRecord rec in records)
            {
                if (rec.RoomId != req.roomId)
                {
                    continue;
                }
                Player.PlayerVideo v = new Player.PlayerVideo();
                v.id = rec.VideoId;
                v.type = rec.OverType;
                v.date = rec.Date.ToString("yyyy-MM-dd HH:mm");
                v.path = BaseUrl + "/replay/" + rec.VideoId + ".json";
                foreach (RecordPlayer p in rec.Players)
                {
                    Player.PlayerScore ps = new Player.PlayerScore();
                    ps.uid = p.Uid;
                    ps.name = p.Name;
                    ps.score = p.RoundTotal.ToString();
                    v.players.Add(ps);
                }
                res.videos.Add(v);
            }
            Send(a, 2006, res);
        }

        // ---- HTTP ----

        private HttpReply HandleHttp(string path, string query)
        {
            lock (sync)
            {
                string name = path;
                int slash = name.LastIndexOf('/');
                if (slash >= 0)
                {
                    name = name.Substring(slash + 1);
                }
                string lower = name.ToLowerInvariant();
                if (lower == "version_android.txt" || lower == "_version_android.txt")
                {
                    string text = data.ConfigText(name, TcpPort);
                    return text != null ? HttpReply.Text(text) : HttpReply.NotFound(path);
                }
                if (lower == "charge.txt")
                {
                    string text = data.ReadText("charge.txt");
                    return text != null ? HttpReply.Text(text) : HttpReply.NotFound(path);
                }
                if (lower == "notice.txt")
                {
                    return HttpReply.Text(data.NoticeText());
                }
                if (path.StartsWith("/replay/") && lower.EndsWith(".json"))
                {
                    int id;
                    RoundRecord rec = null;
                    if (int.TryParse(name.Substring(0, name.Length - 5), out id))
                    {
                        rec = records.Find(x => x.VideoId == id);
                    }
                    return rec != null ? HttpReply.Text(ReplayJson(rec), "application/json; charset=utf-8") : HttpReply.NotFound(path);
                }
                if (lower.EndsWith(".txt") || lower.EndsWith(".json"))
                {
                    return HttpReply.NotFound(path);
                }
                if (lower.EndsWith(".html") || lower.EndsWith(".htm"))
                {
                    return HttpReply.Text("<html><body>game server stand-in</body></html>", "text/html; charset=utf-8");
                }
                // Anything else is taken for an image: avatars and WeChat head images are blank.
                return new HttpReply { ContentType = "image/png", Body = BlankPng };
            }
        }

        private static void WriteCards(JsonWriter w, IEnumerable<BetCard> cards)
        {
            w.WriteArrayStart();
            foreach (BetCard c in cards)
            {
                w.WriteObjectStart();
                w.WritePropertyName("value"); w.Write(c.value);
                w.WritePropertyName("color"); w.Write(c.color);
                w.WriteObjectEnd();
            }
            w.WriteArrayEnd();
        }

        /// <summary>
        /// The replay of one round, with the field names ReplayViewUI reads (and the classes of
        /// src/Progress): info {gameId, roomId, roomNo, creator, betType, roundType, currRound,
        /// time, players [{id, name, icon, position, score, pokers}]}, progress {rounds: one per
        /// trick, [{players: [{id, type (0 = pass), pokers, winLevel, updates [{uid,
        /// addGameScore}]}]}]}, result {end, win, time, players [{id, name, icon, base, bomb,
        /// joker, total, win}]}. A result row's win is the rank counted from 0 (first out 0), as
        /// GameOverPlayerItemUI reads it; -1 for no rank.
        /// </summary>
        public static string ReplayJson(RoundRecord rec)
        {
            StringBuilder sb = new StringBuilder();
            JsonWriter w = new JsonWriter(sb);
            string time = rec.Date.ToString("yyyy-MM-dd HH:mm");
            w.WriteObjectStart();

            w.WritePropertyName("info");
            w.WriteObjectStart();
            w.WritePropertyName("gameId"); w.Write(rec.VideoId);
            w.WritePropertyName("roomId"); w.Write(rec.RoomId);
            w.WritePropertyName("roomNo"); w.Write(rec.RoomNo);
            w.WritePropertyName("creator"); w.Write(int.Parse(rec.OwnerUid));
            w.WritePropertyName("betType"); w.Write(rec.BetType);
            w.WritePropertyName("roundType"); w.Write(rec.RoundType);
            w.WritePropertyName("currRound"); w.Write(rec.RoundNo);
            w.WritePropertyName("time"); w.Write(time);
            w.WritePropertyName("players");
            w.WriteArrayStart();
            foreach (RecordPlayer p in rec.Players)
            {
                w.WriteObjectStart();
                w.WritePropertyName("id"); w.Write(int.Parse(p.Uid));
                w.WritePropertyName("name"); w.Write(p.Name);
                w.WritePropertyName("icon"); w.Write(p.Icon ?? string.Empty);
                w.WritePropertyName("position"); w.Write(p.Pos);
                w.WritePropertyName("score"); w.Write(p.TotalBefore);
                w.WritePropertyName("pokers"); WriteCards(w, p.Dealt);
                w.WriteObjectEnd();
            }
            w.WriteArrayEnd();
            w.WriteObjectEnd();

            w.WritePropertyName("progress");
            w.WriteObjectStart();
            w.WritePropertyName("rounds");
            w.WriteArrayStart();
            foreach (List<PlayAction> trick in rec.Tricks)
            {
                if (trick.Count == 0)
                {
                    continue;
                }
                w.WriteObjectStart();
                w.WritePropertyName("players");
                w.WriteArrayStart();
                foreach (PlayAction act in trick)
                {
                    w.WriteObjectStart();
                    w.WritePropertyName("id"); w.Write(int.Parse(act.Uid));
                    w.WritePropertyName("type"); w.Write(act.Type == PlayRules.Pass ? 0 : act.Type);
                    w.WritePropertyName("pokers"); WriteCards(w, act.Cards);
                    if (act.WinLevel > 0)
                    {
                        w.WritePropertyName("winLevel"); w.Write(act.WinLevel);
                    }
                    if (act.Updates.Count > 0)
                    {
                        w.WritePropertyName("updates");
                        w.WriteArrayStart();
                        foreach (KeyValuePair<string, int[]> u in act.Updates)
                        {
                            w.WriteObjectStart();
                            w.WritePropertyName("uid"); w.Write(int.Parse(u.Key));
                            w.WritePropertyName("addScore"); w.Write(u.Value[0]);
                            w.WritePropertyName("addGameScore"); w.Write(u.Value[1]);
                            w.WriteObjectEnd();
                        }
                        w.WriteArrayEnd();
                    }
                    w.WriteObjectEnd();
                }
                w.WriteArrayEnd();
                w.WriteObjectEnd();
            }
            w.WriteArrayEnd();
            w.WriteObjectEnd();

            w.WritePropertyName("result");
            w.WriteObjectStart();
            w.WritePropertyName("end"); w.Write(1);
            w.WritePropertyName("win"); w.Write(rec.OverType);
            w.WritePropertyName("time"); w.Write(time);
            w.WritePropertyName("players");
            w.WriteArrayStart();
            List<RecordPlayer> ranked = new List<RecordPlayer>(rec.Players);
            ranked.Sort((x, y) =>
            {
                int lx = x.WinLevel > 0 ? x.WinLevel : 99;
                int ly = y.WinLevel > 0 ? y.WinLevel : 99;
                return lx != ly ? lx.CompareTo(ly) : x.Pos.CompareTo(y.Pos);
            });
            foreach (RecordPlayer p in ranked)
            {
                w.WriteObjectStart();
                w.WritePropertyName("id"); w.Write(int.Parse(p.Uid));
                w.WritePropertyName("name"); w.Write(p.Name);
                w.WritePropertyName("icon"); w.Write(p.Icon ?? string.Empty);
                w.WritePropertyName("base"); w.Write(p.Base);
                w.WritePropertyName("bomb"); w.Write(p.Bomb);
                w.WritePropertyName("joker"); w.Write(p.Punish);
                w.WritePropertyName("total"); w.Write(p.TotalAfter);
                w.WritePropertyName("win"); w.Write(p.WinLevel > 0 ? p.WinLevel - 1 : -1);
                w.WriteObjectEnd();
            }
            w.WriteArrayEnd();
            w.WriteObjectEnd();

            w.WriteObjectEnd();
            return sb.ToString();
        }
    }
}
