using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;

namespace NorvoFen.Main.WebAccess
{
    internal static partial class WebView2Helper
    {
        /// <summary>
        /// Creates the one WebView2 environment on first call (with the runtime and user data folders
        /// of this class) and returns it; later calls return the same environment.
        /// </summary>
        public static async Task<CoreWebView2Environment> GetEnvironmentAsync()
        {
            if (!HasEnvironment())
            {
                var environment = await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(
                    GetRuntimeFolderPath(), GetUserDataFolderPath());

                // Another caller may have set it while this one awaited.
                if (!HasEnvironment())
                {
                    CoreWebView2Environment = environment;
                }
            }

            return CoreWebView2Environment;
        }
    }
}
