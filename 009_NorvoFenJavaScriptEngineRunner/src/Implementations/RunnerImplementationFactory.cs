/*
 * Chooses and builds an engine wrapper from the configuration's preferred-implementation string,
 * falling back to Jint, then attaches the logger and logs the engine's name.
 */
using System;

using NorvoFen.JavaScriptEngineRunner.Implementations.JavaScriptEngineSwitcher;

using NorvoFen.JavaScriptEngineRunner.Logging;

namespace NorvoFen.JavaScriptEngineRunner.Implementations;

internal enum RunnerImplementationType
{
    JavaScriptEngineSwitcher_Jint,
    JavaScriptEngineSwitcher_V8
}

internal static class RunnerImplementationFactory
{
    private const RunnerImplementationType Default = RunnerImplementationType.JavaScriptEngineSwitcher_Jint;

    public static IJsRunnerEngineImplementation Create(IJsRunnerLogger logger, JsRunnerConfiguration configuration)
    {
        return Create(getEngineType(configuration.PreferedImplementation), logger);
    }

    /// <summary>
    /// Parsing ignores case but needs the full enum name: "javascriptengineswitcher_v8" selects V8,
    /// while "V8" fails and yields Jint. Numeric text also parses, so "1" selects V8 and "7"
    /// reaches the throwing default arm in Create.
    /// </summary>
    private static RunnerImplementationType getEngineType(string? name)
    {
        if (String.IsNullOrEmpty(name))
        {
            return Default;
        }

        return Enum.TryParse(
            name,
            ignoreCase: true,
            out RunnerImplementationType result)
              ? result
              : Default;
    }

    private static IJsRunnerEngineImplementation Create(RunnerImplementationType type, IJsRunnerLogger logger)
    {
        IJsRunnerEngineImplementation retval = (type switch
        {
            RunnerImplementationType.JavaScriptEngineSwitcher_Jint => new JsesEngineJintWrapper(),
            RunnerImplementationType.JavaScriptEngineSwitcher_V8 => new JsesEngineV8Wrapper(),
            _ => throw new ArgumentOutOfRangeException(nameof(type), type, null)
        });
        // The logger is attached before the wrapper is returned, so its first Execute can already
        // log.
        retval.SetLogger(logger);
        logger.Log($"Created JavaScript engine '{retval.EngineName}'.");
        return retval;
    }
}
