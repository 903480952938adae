/*
 * Connects the header overview control, the header edit container and the image canvas, and acts
 * as their shared hub. Connect creates a fresh StoreController, gives each control a reference
 * back to this controller, and re-raises their editing and zoom events as its own. The public
 * methods pass image and zoom calls on to the canvas. Connect must run before ApplyEditing,
 * SetImages, Zoom, ResetImage or ZoomToFitWindow, because these use the stored controls with the
 * null-forgiving operator.
 */
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI.Canvas;
using NorvoFen.ImageEditing.UI.HeaderContainers;

namespace NorvoFen.ImageEditing.UI;

public sealed class UIControlsController
{
    internal HeaderOverviewControl? HeaderControl { get; private set; }
    internal HeaderEditContainerControl? HeaderEditContainerControl { get; private set; }
    internal ImageCanvasControl? CanvasControl { get; private set; }
    /// <summary>
    /// Stays null until Initialize stores the feature switches passed in by the host.
    /// </summary>
    internal UIControlsControllerParameters Parameters { get; private set; } = null!;
    public StoreController StoreController { get; private set; } = null!;

    /// <summary>
    /// Returns false before Connect, when no header control is stored.
    /// </summary>
    public bool IsHome => this.HeaderControl?.IsHome ?? false;

    public void Connect(
        HeaderOverviewControl headerControl,
        HeaderEditContainerControl headerEditContainerControl,
        ImageCanvasControl canvasControl)
    {
        // The store is created before the controls are initialized, so their Initialize calls find
        // it already set on this controller.
        this.StoreController = new StoreController();

        this.HeaderControl = headerControl;
        this.HeaderEditContainerControl = headerEditContainerControl;
        this.CanvasControl = canvasControl;

        headerControl.Initialize(this);
        headerEditContainerControl.Initialize(this);
        canvasControl.Initialize(this);
        
        // The controls' events are re-raised with this controller as the sender. The editing
        // events pass EventArgs.Empty instead of the original arguments, while Zoomed passes the
        // canvas's own arguments object through.
        this.HeaderControl.StartedEditing += this.OnHeaderControlOnStartedEditing;
        this.HeaderControl.FinishedEditing += this.OnHeaderControlOnFinishedEditing;
        this.CanvasControl.Zoomed += this.CanvasControlOnZoomed;
    }

    public void ApplyEditing()
    {
        this.HeaderControl!.ApplyEditing();
    }

    private void CanvasControlOnZoomed(object? sender, ZoomedEventArgs eventArgs)
    {
        Zoomed?.Invoke(this, eventArgs);
    }

    private void OnHeaderControlOnFinishedEditing(object? sender, EventArgs e)
    {
        FinishedEditing?.Invoke(this, EventArgs.Empty);
    }

    private void OnHeaderControlOnStartedEditing(object? sender, EventArgs e)
    {
        StartedEditing?.Invoke(this, EventArgs.Empty);
    }

    public void Disconnect()
    {
        // Does nothing when Connect has not run.
        if (this.HeaderControl is not null)
        {
            this.HeaderControl.StartedEditing -= this.OnHeaderControlOnStartedEditing;
            this.HeaderControl.FinishedEditing -= this.OnHeaderControlOnFinishedEditing;
        }
    }

    public event EventHandler? SomethingChanged;

    public void NotifySomethingChanged()
    {
        SomethingChanged?.Invoke(this, EventArgs.Empty);
    }

    public event EventHandler? StartedEditing;
    public event EventHandler? FinishedEditing;
    public event EventHandler<ZoomedEventArgs>? Zoomed;

    public void SetImages(Image workingCopyImage, Image originalImage, bool forcePictureBoxResize = false, bool forceApplyImagesAgain = false)
    {
        this.CanvasControl!.SetImages(workingCopyImage, originalImage, forcePictureBoxResize, forceApplyImagesAgain);
    }

    public void Zoom(int percent)
    {
        this.CanvasControl!.Zoom(percent);
    }

    public void ResetImage()
    {
        this.CanvasControl!.ResetImage();
    }

    public void Initialize(UIControlsControllerParameters parameters)
    {
        Parameters = parameters;
    }

    public void ZoomToFitWindow()
    {
        this.CanvasControl!.ZoomToFitWindow();
    }
}

public class UIControlsControllerParameters
{
    public bool AllowResize { get; set; }
    public bool AllowRotate { get; set; }
    public bool AllowFilter { get; set; }
    public bool AllowFrames { get; set; }
    public bool AllowCrop { get; set; }
    public bool AllowCropZoom { get; set; }
    /// <summary>
    /// Focus-point editing is the only Allow switch enabled by default; every other Allow switch
    /// starts false.
    /// </summary>
    public bool AllowFocusPoint { get; set; } = true;
    public bool AllowNonRectangularCrop { get; set; }
    public bool UseEmbeddedColorManagement { get; set; }
    public Action? HandleInfoLinkClick { get; set; }
    public Size ForceCropZoomSize { get; set; }
    public InitialTabPage? InitialTabPage { get; set; }
}
