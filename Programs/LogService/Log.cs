/*
 * Sends messages to the Windows event log given at construction, or to the console when that log
 * is null. The format overload and both Error overloads all funnel into Write.
 */
using System;
using System.Diagnostics;

namespace LANDAVEL.LogService
{
    public class Log
    {
        private readonly EventLog _log;

        public Log(EventLog log)
        {
            _log = log;
        }

        public void Write(string message)
        {
            if (_log != null)
                _log.WriteEntry(message);
            else
                Console.WriteLine(message);
        }

        public void Write(string format, params object[] args)
        {
            Write(string.Format(format, args));
        }

        /// <summary>
        /// Logs the error.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Error(string message)
        {
            Write(message);
        }

        /// <summary>
        /// Errors the specified exception.
        /// </summary>
        /// <param name="e">The exception.</param>
        public void Error(Exception e)
        {
            // Uses the exception's ToString, so the entry holds the type, message, inner
            // exceptions and stack trace.
            Write("Error: " + e);
        }
    }
}
