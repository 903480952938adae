/*
 * Internal contract the engine wrappers fulfil; JsRunner forwards its calls here and uses
 * TranslateException to turn engine errors into JsRunnerException.
 */
using System;

using NorvoFen.JavaScriptEngineRunner.Logging;

namespace NorvoFen.JavaScriptEngineRunner.Implementations;
internal interface IJsRunnerEngineImplementation: IDisposable
{
    string EngineName { get; }

    void SetLogger(IJsRunnerLogger logger);

    void AddHostObject(string name, object obj);

    void Execute(string script);

    JsRunnerException TranslateException(Exception exception);

    void ThrowHostException(Exception exception);
}
