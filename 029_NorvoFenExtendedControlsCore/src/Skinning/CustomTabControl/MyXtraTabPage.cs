namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;

/// <summary>
/// This is to distinguish tabpages that must not be skinned by the front- and backstage skinning code.
/// One good example are slider controls, where the tab color is the same as the front-/backstage background color
/// and THOSE IS NOT SEEN :()
/// </summary>
public class MyXtraTabPage : XtraTabPage
{ }
