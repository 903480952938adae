using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

public partial class WebProject
{
    /// <summary>When the website was last published (the publish record's time); DateTime.MinValue when never.</summary>
    public DateTime PublishDate
    {
        get
        {
            if (!IsLoaded) return DateTime.MinValue;
            var file = new PublishFileOperationManager(this, StoreInformation.All).StateFilePath;
            file.Refresh();
            return file.Exists ? file.LastWriteTime : DateTime.MinValue;
        }
    }
}
