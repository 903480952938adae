namespace NorvoFen.Main.InternalWebServer.Controllers
{
   /// <summary>
   /// The answer of the internal web server's status call: the server is up and answers.
   /// </summary>
   public sealed record NorvoFenApiStatusResult(bool Success);
}
