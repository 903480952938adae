/*
 * Test hook that always returns false, so Main continues normally.
 */
namespace NorvoFen.AdHocWebserver.App;

public static class Test
{
    public static bool DoTest() {
        bool result =
            false;

        return result;
    }
}
