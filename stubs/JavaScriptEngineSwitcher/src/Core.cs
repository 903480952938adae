// Stand-in for JavaScriptEngineSwitcher.Core (not served by the registry): the engine switcher, its
// factory list, the engine contract and the script error type.
using System;
using System.Collections.Generic;

namespace JavaScriptEngineSwitcher.Core
{
    public interface IJsEngine : IDisposable
    {
        string Name { get; }

        void EmbedHostObject(string itemName, object value);

        void Execute(string code);

        object Evaluate(string expression);
    }

    public interface IJsEngineFactory
    {
        string EngineName { get; }

        IJsEngine CreateEngine();
    }

    public sealed class JsEngineFactoryCollection
    {
        private readonly Dictionary<string, IJsEngineFactory> _factories = new(StringComparer.Ordinal);

        /// <summary>
        /// A factory added again under the same engine name replaces the earlier one.
        /// </summary>
        public JsEngineFactoryCollection Add(IJsEngineFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            lock (_factories)
            {
                _factories[factory.EngineName] = factory;
            }

            return this;
        }

        public IJsEngineFactory Get(string engineName)
        {
            lock (_factories)
            {
                return _factories.TryGetValue(engineName, out var factory) ? factory : null;
            }
        }
    }

    public sealed class JsEngineSwitcher
    {
        private static readonly Lazy<JsEngineSwitcher> Instance = new(() => new JsEngineSwitcher());

        public static JsEngineSwitcher Current => Instance.Value;

        public JsEngineFactoryCollection EngineFactories { get; } = new();

        public string DefaultEngineName { get; set; } = string.Empty;

        public IJsEngine CreateEngine(string name)
        {
            var factory = EngineFactories.Get(name)
                          ?? throw new InvalidOperationException($"No JavaScript engine is registered under the name '{name}'.");
            return factory.CreateEngine();
        }

        public IJsEngine CreateDefaultEngine()
        {
            return CreateEngine(DefaultEngineName);
        }
    }

    /// <summary>
    /// A script failed while compiling or running.
    /// </summary>
    [Serializable]
    public class JsRuntimeException : Exception
    {
        public JsRuntimeException(string message)
            : base(message)
        {
        }

        public JsRuntimeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public string EngineName { get; set; } = string.Empty;

        /// <summary>
        /// The engine's own error text, without position.
        /// </summary>
        public string Description { get; set; } = string.Empty;

        public string Type { get; set; } = string.Empty;

        public string DocumentName { get; set; } = string.Empty;

        public int LineNumber { get; set; }

        public int ColumnNumber { get; set; }

        /// <summary>
        /// The text of the script line the error is on.
        /// </summary>
        public string SourceFragment { get; set; } = string.Empty;

        public string CallStack { get; set; } = string.Empty;
    }
}
