using NorvoFen.JavaScriptEngineRunner;
using NorvoFen.JavaScriptEngineRunner.Logging;

// Runs the given script (or a sample) on the chosen engine, with a "console" host object, and shows
// a script error the way callers see it.
var engine = args.Length > 0 ? args[0] : "JavaScriptEngineSwitcher_Jint";
var script = args.Length > 1 ? args[1] : "var total = 0; for (var i = 1; i <= 10; i++) total += i; console.Print('1+..+10 = ' + total);";

using IJsRunner runner = new JsRunner(new ConsoleLogger(), new JsRunnerConfiguration { PreferedImplementation = engine });
runner.AddHostObject("console", new ScriptConsole());
try
{
    runner.Execute(script);
}
catch (JsRunnerException x)
{
    Console.WriteLine($"Script error at {x.LineNumber}:{x.ColumnNumber} in '{x.SourceLine}': {x.Description}");
}

public sealed class ScriptConsole
{
    public void Print(string text) => Console.WriteLine(text);
}

internal sealed class ConsoleLogger : IJsRunnerLogger
{
    public bool IsLoggingActive => false;
    public void Log(string text) => Console.WriteLine("[log] " + text);
    public void Log(Exception x, string text = "") => Console.WriteLine("[log] " + text);
    public JsRunnerStatistics Statistics { get; } = new();
}
