/*
 * Turns the process's command-line arguments into a transport mode, either stdio or HTTP, plus the
 * arguments left over for the application. Parse removes the --stdio and --http switches, matched
 * without regard to case, and refuses a command line that carries both. With neither switch it
 * infers HTTP when a --urls argument is present, and stdio otherwise. The flags on the result tell
 * whether the mode was set explicitly or inferred, so a caller can report how it was chosen.
 */
namespace NorvoFen.AutomationServer;

public sealed class AutomationServerLaunchOptions
{
    /// <summary>
    /// Private, so instances come only from Parse, which keeps the two flags consistent with the
    /// mode.
    /// </summary>
    private AutomationServerLaunchOptions(AutomationServerTransportMode transportMode, bool explicitTransportMode, bool usedHttpCompatibilityInference, string[] applicationArgs)
    {
        TransportMode = transportMode;
        ExplicitTransportMode = explicitTransportMode;
        UsedHttpCompatibilityInference = usedHttpCompatibilityInference;
        ApplicationArgs = applicationArgs;
    }

    public AutomationServerTransportMode TransportMode { get; }

    public bool ExplicitTransportMode { get; }

    /// <summary>
    /// True only when neither switch was given and a --urls argument was found.
    /// </summary>
    public bool UsedHttpCompatibilityInference { get; }

    /// <summary>
    /// The arguments in their original order with every --stdio and --http removed; --urls and its
    /// value stay in.
    /// </summary>
    public string[] ApplicationArgs { get; }

    /// <summary>
    /// Any mode other than Http is reported as "stdio".
    /// </summary>
    public string TransportModeName => TransportMode == AutomationServerTransportMode.Http ? "http" : "stdio";

    public static AutomationServerLaunchOptions Parse(string[] args)
    {
        var applicationArgs = new System.Collections.Generic.List<string>();
        var explicitStdio = false;
        var explicitHttp = false;

        // A switch may appear more than once; repeats only set the same flag again.
        foreach (var arg in args)
        {
            if (string.Equals(arg, "--stdio", System.StringComparison.OrdinalIgnoreCase))
            {
                explicitStdio = true;
                continue;
            }

            if (string.Equals(arg, "--http", System.StringComparison.OrdinalIgnoreCase))
            {
                explicitHttp = true;
                continue;
            }

            applicationArgs.Add(arg);
        }

        // The check runs after the loop, so the order of the two switches makes no difference.
        if (explicitStdio && explicitHttp)
        {
            throw new System.InvalidOperationException("AutomationServer kann nicht gleichzeitig mit --stdio und --http gestartet werden.");
        }

        if (explicitHttp)
        {
            return new AutomationServerLaunchOptions(AutomationServerTransportMode.Http, explicitTransportMode: true, usedHttpCompatibilityInference: false, applicationArgs.ToArray());
        }

        if (explicitStdio)
        {
            return new AutomationServerLaunchOptions(AutomationServerTransportMode.Stdio, explicitTransportMode: true, usedHttpCompatibilityInference: false, applicationArgs.ToArray());
        }

        // For example, ["--urls", "x"] or ["--urls=x"] gives Http with the inference flag set,
        // while an empty list gives Stdio with both flags false.
        var usesHttpCompatibilityInference = HasHttpStartupIndicator(applicationArgs);
        return new AutomationServerLaunchOptions(
            usesHttpCompatibilityInference ? AutomationServerTransportMode.Http : AutomationServerTransportMode.Stdio,
            explicitTransportMode: false,
            usedHttpCompatibilityInference: usesHttpCompatibilityInference,
            applicationArgs.ToArray());
    }

    private static bool HasHttpStartupIndicator(System.Collections.Generic.IEnumerable<string> args)
    {
        // Matches the separate form "--urls" and the joined form "--urls=...", but not a longer
        // name such as "--urlsx".
        return args.Any(arg => string.Equals(arg, "--urls", System.StringComparison.OrdinalIgnoreCase) ||
                               arg.StartsWith("--urls=", System.StringComparison.OrdinalIgnoreCase));
    }
}
