/*
 * Shared NLog logger slot; it stays null until some caller assigns it.
 */
using NLog;

namespace SimpleEOD.Logic
{
    public static class TWLogger
    {
        public static Logger Logger { get; set; }
    }
}
