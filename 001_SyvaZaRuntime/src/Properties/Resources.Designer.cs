//------------------------------------------------------------------------------
// Strongly typed access to Properties/Resources.resx.
//------------------------------------------------------------------------------

namespace SyvaZa.Runtime.Properties {
    using System;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SyvaZa.Runtime.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   The FTP server did not accept the user name or the password.
        /// </summary>
        internal static string FtpEngine_DoOpen_InvalidUserNameOrPassword {
            get {
                return ResourceManager.GetString("FtpEngine_DoOpen_InvalidUserNameOrPassword", resourceCulture);
            }
        }

        /// <summary>
        ///   There is no more space on the FTP server (quota exceeded).
        /// </summary>
        internal static string FtpEngine_DoOpen_NoMoreSpace {
            get {
                return ResourceManager.GetString("FtpEngine_DoOpen_NoMoreSpace", resourceCulture);
            }
        }

        /// <summary>
        ///   The FTP server '{0}' is unknown.
        /// </summary>
        internal static string FtpEngine_DoOpen_UnknownServer {
            get {
                return ResourceManager.GetString("FtpEngine_DoOpen_UnknownServer", resourceCulture);
            }
        }
    }
}
