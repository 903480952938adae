using NorvoFen.Data.Caching;
using NorvoFen.Main.CommandRouting;
using Zeta.VoyagerLibrary.Core.Common.InMemoryCaching;

namespace NorvoFen.Main.AppHost
{
    public sealed partial class MainHost
    {
        private AppCommandStateContext _commonUIStateContext;

        /// <summary>
        /// The command state the main window shares between its UI updates; callers recalculate it before they read it.
        /// </summary>
        public AppCommandStateContext CommonUIStateContext => _commonUIStateContext ??= new AppCommandStateContext();

        public DataCacheManager SqlCacheManager => ((global::NorvoFen.RuntimeBase.Caching.ICachingEnvironment)this).SqlCacheManager;

        public MemCacheManager MemCacheManager => ((global::NorvoFen.RuntimeBase.Caching.ICachingEnvironment)this).MemCacheManager;

        public string InternalPreviewBaseFullAbsoluteUrl => ((global::NorvoFen.RuntimeBusinessLogic.Preview.IPreviewOutputWebServerEnvironment)this).InternalPreviewBaseFullAbsoluteUrl;

        public string ExternalPreviewBaseFullAbsoluteUrl => ((global::NorvoFen.RuntimeBusinessLogic.Preview.IPreviewOutputWebServerEnvironment)this).ExternalPreviewBaseFullAbsoluteUrl;
    }
}
