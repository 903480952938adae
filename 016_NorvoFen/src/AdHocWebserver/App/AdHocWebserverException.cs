/*
 * Exception type raised for invalid input to the tool, such as an empty or incomplete command
 * line.
 */
namespace NorvoFen.AdHocWebserver.App;

[Serializable]
public class AdHocWebserverException : Exception
{
    public AdHocWebserverException() { }

    public AdHocWebserverException(string message) : base(message) { }

    public AdHocWebserverException(string message, Exception inner) : base(message, inner) { }
}
