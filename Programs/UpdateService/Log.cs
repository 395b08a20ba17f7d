using System.Diagnostics;

namespace UpdateService
{
    /// <summary>
    /// The log of the update service: the LogService's log with debug lines
    /// </summary>
    public class Log : LANDAVEL.LogService.Log
    {
        public Log(EventLog log)
            : base(log)
        {
        }

        public void Debug(string message)
        {
            Write(message);
        }
    }
}
