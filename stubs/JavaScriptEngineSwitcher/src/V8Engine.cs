// Stand-in for JavaScriptEngineSwitcher.V8 (not served by the registry, and no V8 build here): the
// engine keeps its V8 name but hands the scripts to Jint.
using JavaScriptEngineSwitcher.Core;
using JavaScriptEngineSwitcher.Jint;

namespace JavaScriptEngineSwitcher.V8
{
    public sealed class V8JsEngine : IJsEngine
    {
        public const string EngineName = "V8JsEngine";

        private readonly JintScriptHost _host = new(EngineName);

        public string Name => EngineName;

        public void EmbedHostObject(string itemName, object value) => _host.EmbedHostObject(itemName, value);

        public void Execute(string code) => _host.Execute(code);

        public object Evaluate(string expression) => _host.Evaluate(expression);

        public void Dispose() => _host.Dispose();
    }

    public sealed class V8JsEngineFactory : IJsEngineFactory
    {
        public string EngineName => V8JsEngine.EngineName;

        public IJsEngine CreateEngine() => new V8JsEngine();
    }

    public static class JsEngineFactoryCollectionExtensions
    {
        public static JsEngineFactoryCollection AddV8(this JsEngineFactoryCollection source)
        {
            return source.Add(new V8JsEngineFactory());
        }
    }
}
