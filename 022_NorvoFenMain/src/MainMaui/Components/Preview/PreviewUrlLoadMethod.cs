/*
 * Three ways the preview loads: full outer load, load URL, or open content URL.
 */
namespace NorvoFen.Main.MainMaui.Components.Preview;

public enum PreviewUrlLoadMethod
{
    FullOuterLoad,
    LoadUrl,
    OpenContentUrl
}
