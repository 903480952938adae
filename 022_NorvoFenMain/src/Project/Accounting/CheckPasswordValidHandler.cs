/*
 * Delegate that returns a bool verdict for a user name and an untyped userState object.
 */
namespace NorvoFen.Main.Project.Accounting;

public delegate bool CheckPasswordValidHandler(string userName, object userState);
