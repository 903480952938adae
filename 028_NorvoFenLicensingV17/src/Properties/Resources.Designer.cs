namespace NorvoFen.LicensingV17.Properties
{
    /// <summary>
    ///  A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        ///  Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NorvoFen.LicensingV17.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///  Overrides the current thread's CurrentUICulture property for all
        ///  resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string LicenseActivationFailedException_LicenseActivationFailedException_Error_code
        {
            get
            {
                return ResourceManager.GetString("LicenseActivationFailedException_LicenseActivationFailedException_Error_code", resourceCulture);
            }
        }

        internal static string LicenseActivationFailedException_Message__0__1_Error_code____2__
        {
            get
            {
                return ResourceManager.GetString("LicenseActivationFailedException_Message__0__1_Error_code____2__", resourceCulture);
            }
        }

        internal static string LicenseKeyer_SetAlphabet_Alphabet__Duplicate_character___0___
        {
            get
            {
                return ResourceManager.GetString("LicenseKeyer_SetAlphabet_Alphabet__Duplicate_character___0___", resourceCulture);
            }
        }

        internal static string LicenseKeyer_SetAlphabet_Alphabet__Invalid_length__must_be_36_
        {
            get
            {
                return ResourceManager.GetString("LicenseKeyer_SetAlphabet_Alphabet__Invalid_length__must_be_36_", resourceCulture);
            }
        }

        internal static string LicenseManager_doActivateLicense_Activation_failed_
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_doActivateLicense_Activation_failed_", resourceCulture);
            }
        }

        internal static string LicenseManager_doActivateLicense_Connection_error__Please_provide_proxy_server_if_present_
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_doActivateLicense_Connection_error__Please_provide_proxy_server_if_present_", resourceCulture);
            }
        }

        internal static string LicenseManager_doActivateLicense_Invalid_activation_code_
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_doActivateLicense_Invalid_activation_code_", resourceCulture);
            }
        }

        internal static string LicenseManager_doActivateLicense_License_activation_failed_
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_doActivateLicense_License_activation_failed_", resourceCulture);
            }
        }

        internal static string LicenseManager_doActivateLicense_Trying_to_activate_your_license___
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_doActivateLicense_Trying_to_activate_your_license___", resourceCulture);
            }
        }

        internal static string LicenseManager_doDeactivateLicense_Deactivation_failed_
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_doDeactivateLicense_Deactivation_failed_", resourceCulture);
            }
        }

        internal static string LicenseManager_doDeactivateLicense_License_deactivation_failed_
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_doDeactivateLicense_License_deactivation_failed_", resourceCulture);
            }
        }

        internal static string LicenseManager_RestoreLicenseFromPersistentStorage_
        {
            get
            {
                return ResourceManager.GetString("LicenseManager_RestoreLicenseFromPersistentStorage_", resourceCulture);
            }
        }
    }
}
