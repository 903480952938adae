// Project-wide aliases of 029's namespaces: the files name types through the last part of these
// namespaces (SkinningConfiguration.ProducerSkinManager, HighDpiHelper.HighDpiFormCalculationHelper,
// CustomForm.MyXtraForm, ...), as 029's own project imports them too.
global using SkinningConfiguration = NorvoFen.ExtendedControls.Core.SkinningConfiguration;
global using HighDpiHelper = NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
global using CustomForm = NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
global using CustomUserControl = NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
global using CustomPictureBox = NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
global using CustomLabelEdit = NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
