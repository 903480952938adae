namespace NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl.Exceptions;

/// <summary>The logged-in user may not do the operation on the object; the message says which.</summary>
public class WebAccessControlException : UnauthorizedAccessException
{
    public WebAccessControlException(string message) : base(message)
    {
    }
}
