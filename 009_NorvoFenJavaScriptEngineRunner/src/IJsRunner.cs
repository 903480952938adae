/*
 * Public contract for exposing host objects to scripts, running script text, raising host
 * exceptions and disposing.
 */
using System;

using NorvoFen.JavaScriptEngineRunner.Logging;

namespace NorvoFen.JavaScriptEngineRunner;

public interface IJsRunner: IDisposable
{
    IJsRunnerLogger Logger { get; }

    void AddHostObject(string name, object obj);

    void Execute(string script);
    void ThrowHostException(Exception exception);
}
