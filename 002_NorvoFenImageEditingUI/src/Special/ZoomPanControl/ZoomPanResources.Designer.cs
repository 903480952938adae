using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace NorvoFen.ImageEditing.UI.Special.ZoomPanControl
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class ZoomPanResources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal ZoomPanResources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("NorvoFen.ImageEditing.UI.Special.ZoomPanControl.ZoomPanResources", typeof(ZoomPanResources).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        internal static Bitmap checkerboard
        {
            get
            {
                object obj = ResourceManager.GetObject("checkerboard", resourceCulture);
                return (Bitmap) obj;
            }
        }
    }
}
