/*
 * Adapts the JavaScriptEngineSwitcher Jint engine to the runner's engine contract. The static
 * constructor registers the Jint factory before any instance initializer asks the switcher for an
 * engine, so each wrapper owns its own engine. Execute wraps the engine call with script logging
 * and a run counter, both used only when logging is active. TranslateException maps engine runtime
 * errors into JsRunnerException, and disposal drops the engine reference so later calls skip the
 * engine.
 */
using System;

using JavaScriptEngineSwitcher.Jint;

using JavaScriptEngineSwitcher.Core;

using NorvoFen.JavaScriptEngineRunner.Logging;

namespace NorvoFen.JavaScriptEngineRunner.Implementations.JavaScriptEngineSwitcher;
internal sealed class JsesEngineJintWrapper : IJsRunnerEngineImplementation
{
    /// <summary>
    /// Runs once per process before the first instance is built, and also sets Jint as the
    /// switcher's default engine name.
    /// </summary>
    static JsesEngineJintWrapper()
    {
        // Use JINT as JS engine
        JsEngineSwitcher.Current.EngineFactories.AddJint();
        JsEngineSwitcher.Current.DefaultEngineName = JintJsEngine.EngineName;
    }

    private IJsEngine? _engine = JsEngineSwitcher.Current.CreateEngine(JintJsEngine.EngineName);

    private IJsRunnerLogger? _logger;

    ~JsesEngineJintWrapper()
    {
        doDispose();
    }

    public string EngineName => "JavaScriptEngineSwitcher Jint";

    public void SetLogger(IJsRunnerLogger logger)
    {
        _logger = logger;
    }

    public void AddHostObject(string name, object obj)
    {
        _engine?.EmbedHostObject(name, obj);
    }

    public void Execute(string script)
    {

        if (_logger?.IsLoggingActive ?? false)
        {
            _logger.Log("About to execute the following script:");
            _logger.Log("---------");
            _logger.Log(script);
            _logger.Log("---------");
        }

        _engine?.Execute(script);

        // Reached only when the engine call returned normally, so the counter counts successful
        // runs made while logging is active.
        if (_logger?.IsLoggingActive ?? false)
        {
            _logger.Statistics.TotalScriptRuns += 1;

            _logger.Log("Finished executing the following script:");
            _logger.Log("---------");
            _logger.Log(script);
            _logger.Log("---------");
            _logger.Statistics.Dump(_logger);
            _logger.Log("---------");
        }
    }

    public JsRunnerException TranslateException(Exception exception)
    {
        // Runtime script errors keep their position and source details; any other exception keeps
        // only its message, and line and column stay at zero.
        if (exception is JsRuntimeException jsRuntimeException)
        {
            
            return new JsRunnerException(jsRuntimeException.Message, jsRuntimeException)
            {
                LineNumber = jsRuntimeException.LineNumber,
                ColumnNumber = jsRuntimeException.ColumnNumber,
                Description = jsRuntimeException.Description,
                Source = jsRuntimeException.SourceFragment,
                FullSourceCode = jsRuntimeException.Source,
                SourceLine = jsRuntimeException.SourceFragment,
            };
        }
        
        // Just Fallback
        return new JsRunnerException(exception.Message, exception);
    }

    public void ThrowHostException(Exception exception)
    {
        if (_logger?.IsLoggingActive ?? false)
        {
            _logger.Log("About to throw the following host exception:");
            _logger.Log("---------");
            _logger.Log(exception);
            _logger.Log("---------");
        }

        throw exception;
    }


    void IDisposable.Dispose()
    {
        GC.SuppressFinalize(this);
        doDispose();
    }

    /// <summary>
    /// Clears the field before disposing, so a second call finds null and does nothing, and
    /// AddHostObject and Execute skip the engine afterwards.
    /// </summary>
    private void doDispose()
    {
        var tmp = _engine as IDisposable;
        _engine = null;

        tmp?.Dispose();
    }
}
