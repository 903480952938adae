using NorvoFen.RuntimeBusinessLogic.Webbing.Base;

namespace NorvoFen.RuntimeBase.Model
{
    /// <summary>
    /// Whether a project object (an asset, article, page ...) is really there: not null and stored.
    /// Lies in 037 because it names 037's objects (the namespace is the callers').
    /// </summary>
    public static class WebObjectNullOrEmptyExtensions
    {
        public static bool IsNullOrEmpty(this WebObjectBase? obj) => obj == null || obj.IsNew;
    }
}
