namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

public partial class WebPage : IWebPage
{
}
