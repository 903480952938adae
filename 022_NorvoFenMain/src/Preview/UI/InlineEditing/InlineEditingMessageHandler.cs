/*
 * Accepts inline-editing commands given as string-to-string dictionaries and returns an already
 * completed task without reading them; the constructor does not keep the main-form context.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing
{
    using System.Threading.Tasks;
    using NorvoFen.Main.Shell.MainWindow.Context;

    public sealed class
    InternalPreviewInlineEditingMessageHandler
    {
        public InternalPreviewInlineEditingMessageHandler(NorvoFen.Main.Shell.MainWindow.Context.MainFormContext context) { }

        public Task HandleInlineEditingCommand(CommonInterfaces.StringStringDictionary data)
        {
            return Task.CompletedTask;
        }
    }

}
