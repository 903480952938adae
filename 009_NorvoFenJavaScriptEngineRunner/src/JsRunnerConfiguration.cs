/*
 * Names the preferred engine; null, empty or unparsable values select Jint.
 */
namespace NorvoFen.JavaScriptEngineRunner;

public sealed class JsRunnerConfiguration
{
    public string? PreferedImplementation { get; set; }
}
