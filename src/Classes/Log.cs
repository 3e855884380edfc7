/*
 * Keeps an in-memory list of log entries stamped with the time of day only, and opens one reusable
 * viewer window. Headers and exception reports are framed by dash lines as long as the message.
 */
using System;
using System.Collections.Generic;
using FFsplit.Forms;

namespace FFsplit.Classes
{
    public static class Log
    {
        /// <summary>
        /// Entries are only ever appended here, never removed.
        /// </summary>
        public static readonly List<Entry> LogList = new List<Entry>();
        private static LogViewer _logview;

        public static void Add(string message, Type logtype = Type.Default)
        {
            var now = DateTime.Now;
            var logTime = now.ToString("HH:mm:ss");

            var entry = new Entry
            {
                LogTime = logTime,
                Message = message,
                Type    = logtype
            };
            LogList.Add(entry);
        }

        public static void Add(string message, Exception exception, Type logtype = Type.Error)
        {
            var now = DateTime.Now;
            var logTime = now.ToString("HH:mm:ss");
            // Takes the last line of the stack trace, trims leading spaces and drops three
            // characters, which in the usual .NET format is the "at " prefix.
            var stackTrace = exception.StackTrace.Split('\n');
            var stackLine = stackTrace[stackTrace.Length - 1];
            stackLine = stackLine.TrimStart(' ').Remove(0, 3);
            var exLog = $"Error type: {exception.GetType()}"
                      + $"\nMessage:    {exception.Message}"
                      + $"\nError in:   {stackLine}";

            var entry = new Entry
            {
                LogTime = logTime,
                Message = exLog,
                Type    = logtype
            };
            // Writes separator, message, separator, the error details and a closing separator as
            // five separate entries.
            Add(Seperator(message));
            Add(message);
            Add(Seperator(message));
            LogList.Add(entry);
            Add(Seperator(message));
        }

        public static void AddHeader(string message)
        {
            Add(Seperator(message));
            Add(message);
            Add(Seperator(message));
            // The blank entry leaves a gap after the framed header.
            Add("");
        }

        private static string Seperator(string str)
        {
            var seperator = "";
            // Builds one dash per character. For example, "Start" becomes "-----".
            for (var i = 0; i < str.Length; i++) seperator += "-";
            return seperator;
        }

        public static void Show()
        {
            // A new viewer is created only if none exists yet or the previous one was closed and
            // disposed.
            if (_logview == null || _logview.IsDisposed)
                _logview = new LogViewer();
            _logview.Show();
            _logview.Activate();
        }

        public class Entry
        {
            public string LogTime;
            public string Message;
            public Type Type;
        }

        public enum Type
        {
            Default,
            Error,
            FFmpeg
        }
    }
}
