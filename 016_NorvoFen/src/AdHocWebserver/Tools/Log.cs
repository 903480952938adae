/*
 * Exposes an NLog logger, fetched from LogManager on each access.
 */
using NLog;

namespace NorvoFen.AdHocWebserver.Tools;

public static class Log
{
    public static Logger Instance => LogManager.GetCurrentClassLogger();
}
