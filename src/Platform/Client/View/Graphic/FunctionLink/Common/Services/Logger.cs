using System;
using System.Diagnostics;
using System.Globalization;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services
{
    /// <summary>
    /// Writes the trace and debug messages of Function Link.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Built once with the type; the private constructor leaves Instance as the only one.
        /// </summary>
        private static readonly Logger instance = new Logger();

        private Logger()
        {
        }

        /// <summary>
        /// Gets the single instance.
        /// </summary>
        public static Logger Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Writes a trace message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Trace(string message)
        {
            // Trace.WriteLine is compiled out where TRACE is not defined.
            System.Diagnostics.Trace.WriteLine(message);
        }

        /// <summary>
        /// Writes a debug message that a timed step begins.
        /// </summary>
        /// <param name="method">The method timed.</param>
        /// <param name="message">The message.</param>
        /// <returns>The time the step started.</returns>
        public static DateTime DebugStartTime(string method, string message)
        {
            // Compiled out without DEBUG, but the start time below is still returned.
            Debug.WriteLine(method + ": " + message);
            // Local wall-clock time, so a clock change between start and end skews the measured
            // milliseconds.
            return DateTime.Now;
        }

        /// <summary>
        /// Writes a debug message that a timed step ends, with the milliseconds it took.
        /// </summary>
        /// <param name="startTime">The time the step started.</param>
        /// <param name="method">The method timed.</param>
        /// <param name="message">The message.</param>
        public static void DebugEndTime(DateTime startTime, string method, string message)
        {
            // Invariant culture fixes the decimal point: method Load, message done and 15.6 ms
            // print as "Load: done (15.6 ms)" in any locale.
            Debug.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: {1} ({2} ms)", method, message, (DateTime.Now - startTime).TotalMilliseconds));
        }
    }
}
