// Stand-in for Z.Expressions.EvalManager of the paid expression evaluator (written from its callers):
// the program hands its licence for the evaluator in at start. The stand-in (over DynamicExpresso)
// needs none and keeps the name only.
namespace Z.Expressions;

public static class EvalManager
{
    public static string LicenseName { get; private set; }

    public static void AddLicense(string licenseName, string licenseKey)
    {
        LicenseName = licenseName;
    }
}
