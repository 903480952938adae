/*
 * Logging sink used by the wrappers; IsLoggingActive gates script logging and run counting.
 */
using System;

namespace NorvoFen.JavaScriptEngineRunner.Logging;

public interface IJsRunnerLogger
{
    bool IsLoggingActive { get; }

    void Log(string text);

    void Log(Exception x, string text = "");

    JsRunnerStatistics Statistics { get; }
}
