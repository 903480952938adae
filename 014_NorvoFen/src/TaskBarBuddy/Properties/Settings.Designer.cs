using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace NorvoFen.TaskBarBuddy.Properties;

[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.8.7.0")]
internal sealed class Settings : ApplicationSettingsBase
{
    private static Settings defaultInstance = (Settings)Synchronized(new Settings());

    public static Settings Default => defaultInstance;

    [ApplicationScopedSetting]
    [DebuggerNonUserCode]
    [SpecialSetting(SpecialSetting.WebServiceUrl)]
    [DefaultSettingValue("https://backend.example/16.8/WebServices/NorvoFenBuddyCommunication.asmx")]
    public string producer_tbb_BackendCommunication_NorvoFenBuddyCommunication => (string)this["producer_tbb_BackendCommunication_NorvoFenBuddyCommunication"];

    [ApplicationScopedSetting]
    [DebuggerNonUserCode]
    [SpecialSetting(SpecialSetting.WebServiceUrl)]
    [DefaultSettingValue("https://backend.example/16.8/WebServices/MiscHelper.asmx")]
    public string producer_tbb_MiscHelper_MiscHelper => (string)this["producer_tbb_MiscHelper_MiscHelper"];
    }
