using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The debug log shown by OCLogUI: the engine's log lines, the last MaxLines kept. isShow (set
/// from the player's mode) decides whether the settings screen offers the log button.
/// </summary>
public static class OCLog
{
    private const int MaxLines = 200;

    public static bool isShow;

    public static List<string> mLines = new List<string>();

    static OCLog()
    {
        Application.logMessageReceived += OnLogMessage;
    }

    private static void OnLogMessage(string condition, string stackTrace, LogType type)
    {
        lock (mLines)
        {
            mLines.Add(DateTime.Now.ToString("HH:mm:ss") + " " + type + ": " + condition);
            if (mLines.Count > MaxLines)
            {
                mLines.RemoveAt(0);
            }
        }
    }
}
