/*
 * Opens modal dialogs to edit or scale an image, and runs a rotate step with no dialog; each call
 * first checks that the parameters give an original and a working-copy path. Edit and Scale create
 * their form, initialize it from the parameters and show it modally. They read the result only
 * when the dialog closes with OK and return null otherwise. Rotate calls Initialize, Rotate and
 * GetResult on its controller in that order. In all three, the form or controller is disposed
 * before DoGarbageCollect runs and the result is returned.
 */
using System;
using System.Windows.Forms;
using NorvoFen.ImageEditing.UIFull.Forms;
using NorvoFen.ImageEditing.UIFull.Parameters;
using NorvoFen.ImageEditing.UIFull.Utility;

namespace NorvoFen.ImageEditing.UIFull;

public static class FullUIOperationsController
{
    public static EditImageResult? EditImage(EditImageParameters parameters)
    {
        validate(parameters);

        EditImageResult? dr;
        using (var f1 = new EditImageForm())
        {
            f1.Initialize(parameters);
            // GetResult is read inside the using block, before the form is disposed; with no Owner
            // the currently active form becomes the dialog's owner.
            dr = f1.ShowDialog(parameters.Owner ?? Form.ActiveForm) == DialogResult.OK ?
                f1.GetResult() : null;
        }

        // This runs after the using block, so the form has already been disposed when the
        // collection is requested.
        ZetaShortPaths.ZspSimpleFileAccessProtector.DoGarbageCollect(true, true);
        return dr;
    }

    public static ScaleImageResult? ScaleImage(ScaleImageParameters parameters)
    {
        validate(parameters);

        ScaleImageResult? dr;
        using (var f1 = new ScaleImageForm())
        {
            f1.Initialize(parameters);
            dr = f1.ShowDialog(parameters.Owner ?? Form.ActiveForm) == DialogResult.OK ?
                f1.GetResult() : null;
        }

        ZetaShortPaths.ZspSimpleFileAccessProtector.DoGarbageCollect(true, true);
        return dr;
    }

    public static RotateImageResult? RotateImage(RotateImageParameters parameters)
    {
        validate(parameters);

        RotateImageResult? r;
        using (var x = new RotateImageController())
        {
            x.Initialize(parameters);
            // Rotate must follow Initialize, because it works on the paths and options that
            // Initialize received.
            x.Rotate();
            r = x.GetResult();
        }

        ZetaShortPaths.ZspSimpleFileAccessProtector.DoGarbageCollect(true, true);
        return r;
    }

    /// <summary>
    /// Only null is rejected, so an empty path string passes. The two path exceptions carry a
    /// message but an empty parameter name.
    /// </summary>
    private static void validate(IImageEditingParameters parameters)
    {
        _ = parameters ?? throw new ArgumentNullException(nameof(parameters));
        _ = parameters.OriginalImageFilePath ?? throw new ArgumentNullException(string.Empty,
            "Original image file path not specified.");
        _ = parameters.WorkingCopyImageFilePath ?? throw new ArgumentNullException(string.Empty,
            "Working copy image file path not specified.");
    }
}
