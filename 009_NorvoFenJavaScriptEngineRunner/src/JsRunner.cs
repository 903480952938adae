/*
 * Public runner that picks an engine wrapper once, in its constructor, and forwards every call to
 * it. Execution failures are logged, then thrown again as the wrapper's translated
 * JsRunnerException. After disposal the wrapper reference is null, and every forwarded call
 * silently does nothing.
 */
using System;

using NorvoFen.JavaScriptEngineRunner.Implementations;
using NorvoFen.JavaScriptEngineRunner.Logging;

namespace NorvoFen.JavaScriptEngineRunner;

public sealed class JsRunner : IJsRunner
{
#pragma warning disable IDE0032 // → false warning
    private IJsRunnerEngineImplementation? _impl;
#pragma warning restore IDE0032

    private readonly JsRunnerConfiguration _configuration;

    public JsRunner(IJsRunnerLogger logger, JsRunnerConfiguration configuration)
    {
        Logger = logger;
        // A null configuration falls back to an empty one, which the factory resolves to Jint.
        _configuration = configuration ?? new JsRunnerConfiguration();

        createImplementation();
    }

    private void createImplementation()
    {
        if (_impl != null)
        {
            throw new InvalidOperationException("Implementation already created.");
        }

        _impl = RunnerImplementationFactory.Create(Logger, _configuration);
    }

    ~JsRunner()
    {
        doDispose();
    }

    public IJsRunnerLogger Logger { get; }

    public void AddHostObject(string name, object obj)
    {
        _impl?.AddHostObject(name, obj);
    }

    public void Execute(string script)
    {
        try
        {
            _impl?.Execute(script);
        }
        catch (Exception x)
        {
            Logger.Log(x, "Error while executing script.");

            // Translated is null only when no wrapper exists; in that case the original exception
            // is rethrown with its stack.
            var translated = _impl?.TranslateException(x);
            if (translated == null)
            {
                throw;
            }

            throw translated;
        }
    }

    public void ThrowHostException(Exception exception)
    {
        _impl?.ThrowHostException(exception);
    }

    void IDisposable.Dispose()
    {
        GC.SuppressFinalize(this);
        doDispose();
    }

    private void doDispose()
    {
        // Disposes the wrapper, which in turn releases its engine.
        _impl?.Dispose();
        _impl = null;
    }
}
