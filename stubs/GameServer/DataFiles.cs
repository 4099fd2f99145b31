// A stand-in for the game's server (not the real one): reads the data files kept beside it in
// data/ (config, notice, recharge text, notice push, mail, debug-mode ids). They are read again on
// every use, so a person can edit them while the server runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GameServer
{
    public class MailLine
    {
        public string Time;
        public string Content;
    }

    public class NoticeLine
    {
        public int Times;
        public string Text;
    }

    public class DataFiles
    {
        public readonly string Dir;

        public DataFiles(string dir)
        {
            Dir = dir;
        }

        public string PathOf(string name)
        {
            return Path.Combine(Dir, name);
        }

        /// <summary>The file's text, or null when it does not exist.</summary>
        public string ReadText(string name)
        {
            string path = PathOf(name);
            if (!File.Exists(path))
            {
                return null;
            }
            return File.ReadAllText(path, Encoding.UTF8);
        }

        /// <summary>Non-empty lines, without comment lines (starting with #).</summary>
        public List<string> ReadLines(string name)
        {
            List<string> result = new List<string>();
            string text = ReadText(name);
            if (text == null)
            {
                return result;
            }
            foreach (string raw in text.Replace("\r\n", "\n").Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                result.Add(line);
            }
            return result;
        }

        /// <summary>
        /// The config file as served: LF lines (the client splits on "\n"), with the server's own
        /// TCP port in the two port lines (5 and 11).
        /// </summary>
        public string ConfigText(string name, int tcpPort)
        {
            string text = ReadText(name);
            if (text == null)
            {
                return null;
            }
            List<string> lines = new List<string>(text.Replace("\r\n", "\n").Split('\n'));
            while (lines.Count > 0 && lines[lines.Count - 1].Length == 0)
            {
                lines.RemoveAt(lines.Count - 1);
            }
            if (lines.Count > 4)
            {
                lines[4] = tcpPort.ToString();
            }
            if (lines.Count > 10)
            {
                lines[10] = tcpPort.ToString();
            }
            return string.Join("\n", lines) + "\n";
        }

        /// <summary>The notice text with CRLF line ends (LoginManager.LoadNotice splits on CRLF).</summary>
        public string NoticeText()
        {
            string text = ReadText("notice.txt") ?? string.Empty;
            return text.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        public List<MailLine> Mails()
        {
            List<MailLine> mails = new List<MailLine>();
            foreach (string line in ReadLines("mail.txt"))
            {
                int bar = line.IndexOf('|');
                if (bar < 0)
                {
                    mails.Add(new MailLine { Time = string.Empty, Content = line });
                }
                else
                {
                    mails.Add(new MailLine { Time = line.Substring(0, bar).Trim(), Content = line.Substring(bar + 1).Trim() });
                }
            }
            return mails;
        }

        public List<NoticeLine> NoticePushes()
        {
            List<NoticeLine> list = new List<NoticeLine>();
            foreach (string line in ReadLines("notice_push.txt"))
            {
                int bar = line.IndexOf('|');
                int times;
                if (bar > 0 && int.TryParse(line.Substring(0, bar).Trim(), out times))
                {
                    list.Add(new NoticeLine { Times = times, Text = line.Substring(bar + 1).Trim() });
                }
                else
                {
                    list.Add(new NoticeLine { Times = 1, Text = line });
                }
            }
            return list;
        }

        public bool IsDebugId(string openId, string uid)
        {
            foreach (string line in ReadLines("debug_ids.txt"))
            {
                if (line == openId || line == uid)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Last write time of a file (MinValue when missing), to notice edits.</summary>
        public DateTime Stamp(string name)
        {
            string path = PathOf(name);
            return File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
        }
    }
}
