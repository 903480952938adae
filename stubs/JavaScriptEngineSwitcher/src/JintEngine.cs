// Stand-in for JavaScriptEngineSwitcher.Jint (not served by the registry): runs scripts on the Jint
// interpreter (served package) and turns its errors into JsRuntimeException.
using System;
using Acornima;
using Jint;
using Jint.Runtime;
using JavaScriptEngineSwitcher.Core;

namespace JavaScriptEngineSwitcher.Jint
{
    public sealed class JintJsEngine : IJsEngine
    {
        public const string EngineName = "JintJsEngine";

        private readonly JintScriptHost _host = new(EngineName);

        public string Name => EngineName;

        public void EmbedHostObject(string itemName, object value) => _host.EmbedHostObject(itemName, value);

        public void Execute(string code) => _host.Execute(code);

        public object Evaluate(string expression) => _host.Evaluate(expression);

        public void Dispose() => _host.Dispose();
    }

    public sealed class JintJsEngineFactory : IJsEngineFactory
    {
        public string EngineName => JintJsEngine.EngineName;

        public IJsEngine CreateEngine() => new JintJsEngine();
    }

    public static class JsEngineFactoryCollectionExtensions
    {
        public static JsEngineFactoryCollection AddJint(this JsEngineFactoryCollection source)
        {
            return source.Add(new JintJsEngineFactory());
        }
    }

    /// <summary>
    /// One Jint engine behind a switcher engine name; shared by the Jint and V8 stand-ins.
    /// </summary>
    internal sealed class JintScriptHost : IDisposable
    {
        private readonly string _engineName;
        private Engine _engine = new();

        public JintScriptHost(string engineName)
        {
            _engineName = engineName;
        }

        public void EmbedHostObject(string itemName, object value)
        {
            checkNotDisposed().SetValue(itemName, value);
        }

        public void Execute(string code)
        {
            run(code, engine => engine.Execute(code));
        }

        public object Evaluate(string expression)
        {
            object result = null;
            run(expression, engine => result = engine.Evaluate(expression).ToObject());
            return result;
        }

        public void Dispose()
        {
            var engine = _engine;
            _engine = null;
            engine?.Dispose();
        }

        private Engine checkNotDisposed()
        {
            return _engine ?? throw new ObjectDisposedException(_engineName);
        }

        private void run(string code, Action<Engine> action)
        {
            var engine = checkNotDisposed();
            try
            {
                action(engine);
            }
            catch (JavaScriptException x)
            {
                throw create(x, x.Error.IsObject() ? x.Error.AsObject().Get("name").ToString() : "Error", x.Location.Start.Line, x.Location.Start.Column, code);
            }
            catch (ParseErrorException x)
            {
                throw create(x, "SyntaxError", x.LineNumber, x.Column, code);
            }
            catch (JintException x)
            {
                throw create(x, x.GetType().Name, 0, 0, code);
            }
        }

        private JsRuntimeException create(Exception x, string type, int line, int column, string code)
        {
            var description = x is ParseErrorException parse ? parse.Description : x.Message;
            var message = line > 0
                ? $"{type}: {description} at line {line}, column {column + 1}"
                : $"{type}: {description}";

            return new JsRuntimeException(message, x)
            {
                EngineName = _engineName,
                Source = _engineName,
                Description = description,
                Type = type,
                LineNumber = line,
                ColumnNumber = line > 0 ? column + 1 : 0,
                SourceFragment = getLine(code, line),
                CallStack = (x as JavaScriptException)?.JavaScriptStackTrace ?? string.Empty
            };
        }

        private static string getLine(string code, int lineNumber)
        {
            var lines = (code ?? string.Empty).Replace("\r\n", "\n").Split('\n');
            return lineNumber >= 1 && lineNumber <= lines.Length ? lines[lineNumber - 1].Trim() : string.Empty;
        }
    }
}
