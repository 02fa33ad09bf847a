// Stand-in for the TalkingData analytics SDK (TalkingDataPlugin): prints and keeps what it is told.
using System.Collections.Generic;
using UnityEngine;

public static class TalkingDataPlugin
{
    /// <summary>Every call, in order ("SessionStarted appId channel", "TrackPageBegin page", ...).</summary>
    public static readonly List<string> Calls = new List<string>();
    static void Record(string call) { Calls.Add(call); Engine.Output?.Invoke("[TalkingData] " + call); }
    public static void SetLogEnabled(bool on) => Record("SetLogEnabled " + on);
    public static void SetExceptionReportEnabled(bool on) => Record("SetExceptionReportEnabled " + on);
    public static void SessionStarted(string appId, string channel) => Record("SessionStarted " + appId + " " + channel);
    public static void TrackPageBegin(string page) => Record("TrackPageBegin " + page);
    public static void TrackPageEnd(string page) => Record("TrackPageEnd " + page);
    public static void SessionStoped() => Record("SessionStoped");
}
