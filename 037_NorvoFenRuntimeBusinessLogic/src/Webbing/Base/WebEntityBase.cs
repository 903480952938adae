using NorvoFen.Data.Abstract;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Base;

/// <summary>
/// An object that belongs to one loaded website project and is stored in its database.
/// </summary>
public abstract partial class WebEntityBase : WebObjectBase
{
    protected WebEntityBase(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    [Newtonsoft.Json.JsonIgnore]
    public WebProject WebProject { get; private set; }

    protected override IDataQuerier Querier =>
        WebProject.DataQuerier ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");

    /// <summary>Refused while the project is opened read-only.</summary>
    public override void Store(StoreInformation storeInformation)
    {
        WebProject.CheckThrowCanStoreContent();
        base.Store(storeInformation);
    }

    /// <summary>Refused while the project is opened read-only.</summary>
    public override void Delete(StoreInformation storeInformation)
    {
        WebProject.CheckThrowCanStoreContent();
        base.Delete(storeInformation);
    }

    /// <summary>
    /// A copy with the same values and the same ID, belonging to <paramref name="webProject"/>; it
    /// is not stored (ResetID makes it a new row).
    /// </summary>
    public WebEntityBase Clone(WebProject webProject, StoreInformation storeInformation)
    {
        var copy = (WebEntityBase)MemberwiseClone();
        copy.WebProject = webProject;
        copy.CopyFrom(this, storeInformation);
        return copy;
    }

    public WebEntityBase Clone(StoreInformation storeInformation) => Clone(WebProject, storeInformation);
}
