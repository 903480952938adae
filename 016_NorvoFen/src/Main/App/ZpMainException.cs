/*
 * Exception type for the main application with the standard message and inner-exception
 * constructors.
 */
namespace NorvoFen.Main.App;

[Serializable]
public class ZpMainException : Exception
{
    public ZpMainException() : base()
    {
    }
    
    public ZpMainException(string message)
        : base(message)
    {
    }
    
    public ZpMainException(string message, Exception inner)
        : base(message, inner)
    {
    }
}
