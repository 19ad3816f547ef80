/*
 * Writes a line to the trace listeners through Trace.WriteLine.
 */
namespace PelnoVel
{
    using System.Diagnostics;

    public class Debug
    {
        public static void LogTrace(string message)
        {
            Trace.WriteLine(message);
        }
    }
}
