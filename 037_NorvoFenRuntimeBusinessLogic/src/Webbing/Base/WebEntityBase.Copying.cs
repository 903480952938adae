using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Base;

public abstract partial class WebEntityBase
{
    /// <summary>Makes the object belong to another project (a copy that is stored there after <see cref="ResetUnique"/>).</summary>
    public void ChangeWebProject(WebProject webProject) => WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));

    /// <summary>
    /// Forgets what ties the object to the row it was read from, so that the next Store inserts it as a new row;
    /// the object ID (what values name it by) is kept.
    /// </summary>
    public virtual void ResetUnique() => ResetID();
}
