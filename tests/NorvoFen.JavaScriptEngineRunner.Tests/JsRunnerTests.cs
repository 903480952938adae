using System;
using System.Collections.Generic;
using NorvoFen.JavaScriptEngineRunner;
using NorvoFen.JavaScriptEngineRunner.Logging;

namespace NorvoFen.JavaScriptEngineRunner.Tests;

public class JsRunnerTests
{
    public sealed class ResultHolder
    {
        public string Value { get; set; } = "";
    }

    private sealed class ListLogger : IJsRunnerLogger
    {
        public List<string> Lines { get; } = new();
        public bool IsLoggingActive => true;
        public void Log(string text) => Lines.Add(text);
        public void Log(Exception x, string text = "") => Lines.Add(text + " " + x.Message);
        public JsRunnerStatistics Statistics { get; } = new();
    }

    [Theory]
    [InlineData("JavaScriptEngineSwitcher_Jint")]
    [InlineData("javascriptengineswitcher_v8")]
    public void Script_runs_and_hands_its_result_to_a_host_object(string engine)
    {
        var logger = new ListLogger();
        var holder = new ResultHolder();
        using (IJsRunner runner = new JsRunner(logger, new JsRunnerConfiguration { PreferedImplementation = engine }))
        {
            runner.AddHostObject("host", holder);
            runner.Execute("host.Value = [1, 2, 3].map(x => x * 2).join(',');");
        }

        Assert.Equal("2,4,6", holder.Value);
        Assert.Equal(1, logger.Statistics.TotalScriptRuns);
    }

    [Fact]
    public void Script_error_surfaces_as_JsRunnerException_with_its_position()
    {
        using IJsRunner runner = new JsRunner(new ListLogger(), null!);

        var x = Assert.Throws<JsRunnerException>(() => runner.Execute("var a = 1;\nnull.foo();"));

        Assert.Equal(2, x.LineNumber);
        Assert.Equal("null.foo();", x.SourceLine);
        Assert.Contains("TypeError", x.Message);
    }
}
