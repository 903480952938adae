using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

public partial class WebImageAsset
{
    /// <summary>The reference to the image in texts and values (<c>oid://image/&lt;ObjectID&gt;</c>).</summary>
    public string BuildObjectIDString() => WebHelper.BuildObjectIDString(this);
}
