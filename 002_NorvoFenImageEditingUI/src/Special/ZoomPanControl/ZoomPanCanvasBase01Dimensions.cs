/*
 * Holds the canvas state that painting, panning and zooming read and write: the image, its
 * in-memory scale, its offset from the crop rectangle, the crop size and the on-screen scale. Each
 * settable property stores the value and raises PropertyChanged with its own name. The setters do
 * not compare against the old value, so assigning an unchanged value still notifies. Derived
 * classes read these properties when painting and write the offset and the in-memory zoom factor
 * from mouse input.
 */
using System.ComponentModel;

namespace NorvoFen.ImageEditing.UI.Special.ZoomPanControl;

public class ZoomPanCanvasBase01Dimensions : Control, INotifyPropertyChanged
{
    private float _inMemoryImageZoomFactor;
    private Point _inMemoryImageToCropRectOffset;
    private Size _inMemoryCropSize;
    private Image? _inMemoryImage;
    private float _onScreenUserZoomFactor;

    [ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
    public virtual float InMemoryImageZoomFactor
    {
        get => _inMemoryImageZoomFactor;
        set
        {
            _inMemoryImageZoomFactor = value;
            OnPropertyChanged(nameof(InMemoryImageZoomFactor));
        }
    }
    
    [ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
    public virtual Point InMemoryImageToCropRectOffset
    {
        get => _inMemoryImageToCropRectOffset;
        set
        {
            _inMemoryImageToCropRectOffset = value;
            OnPropertyChanged(nameof(InMemoryImageToCropRectOffset));
        }
    }

    /// <summary>
    /// Gives the image size after the in-memory zoom, each side rounded to the nearest pixel, or
    /// Size.Empty when no image is set. For example, a 1000x600 image at factor 0.25 gives 250x150.
    /// </summary>
    public virtual Size InMemoryContentImageSize
    {
        get
        {
            if (InMemoryContentImage is null)
            {
                return Size.Empty;
            }

            return new Size(
                (int)Math.Round(InMemoryContentImage.Width * InMemoryImageZoomFactor),
                (int)Math.Round(InMemoryContentImage.Height * InMemoryImageZoomFactor));
        }
    }

    [ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
    public virtual Size InMemoryCropSize
    {
        get => _inMemoryCropSize;
        set
        {
            _inMemoryCropSize = value;
            OnPropertyChanged(nameof(InMemoryCropSize));
        }
    }

    /// <summary>
    /// Goes through the InMemoryCropSize setter, so it raises the same notification.
    /// </summary>
    public virtual void ApplyNewInMemoryCropSize(int width, int height)
    {
        this.InMemoryCropSize = new Size(width, height);
    }

    [ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
    public virtual Image? InMemoryContentImage
    {
        get => _inMemoryImage; 
        // The canvas takes ownership of the image it holds. Assigning a different image, or null,
        // disposes the previous one, while reassigning the same instance leaves it alive. A caller
        // must not use an image after replacing it here.
        set
        {
            if (!ReferenceEquals(_inMemoryImage, value))
            {
                _inMemoryImage?.Dispose();
            }
            _inMemoryImage = value;

            OnPropertyChanged(nameof(InMemoryContentImage));
        }
    }

    [ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
    public virtual float OnScreenZoomFactor
    {
        get => _onScreenUserZoomFactor;
        set
        {
            _onScreenUserZoomFactor = value;
            OnPropertyChanged(nameof(OnScreenZoomFactor));
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged;
    
    protected virtual void OnPropertyChanged(string name)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
