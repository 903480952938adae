using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;

namespace NorvoFen.RuntimeGui.MiscControls;

/// <summary>
/// Shows a picture (a bitmap or an SVG image) scaled into the control, keeping its proportions;
/// the picture shown is handed back as it was given (<see cref="BitmapImage"/> or <see cref="SvgImage"/>).
/// </summary>
public class ImagePreviewUserControl : XtraUserControl
{
	private Image? _bitmapImage;
	private byte[]? _svgImage;
	private Image? _svgRendered;
	private string? _error;

	public ImagePreviewUserControl()
	{
		DoubleBuffered = true;
		ResizeRedraw = true;
	}

	/// <summary>The bitmap shown, or null.</summary>
	public Image? BitmapImage
	{
		get => _bitmapImage;
		set
		{
			_bitmapImage = value;
			if (value != null) clearSvg();
			Invalidate();
		}
	}

	/// <summary>The SVG image shown (its file bytes), or null.</summary>
	public byte[]? SvgImage
	{
		get => _svgImage;
		set
		{
			clearSvg();
			_svgImage = value;
			if (value != null) _bitmapImage = null;
			Invalidate();
		}
	}

	public bool HasImage() => _bitmapImage != null || _svgImage != null;

	public void DisplayBitmapImage(Image image) => BitmapImage = image;

	public void DisplaySvgImage(byte[] svg) => SvgImage = svg;

	/// <summary>
	/// Shows the picture of a file: an .svg file as SVG image, any other as bitmap (with the colour
	/// profile embedded in the file when <paramref name="useColorProfile"/> is set). The file is not kept open.
	/// A file that cannot be read shows the error's message instead of a picture.
	/// Returns the picture's size (empty for a file that cannot be read).
	/// </summary>
	public Size DisplayFile(FileInfo file, bool useColorProfile)
	{
		Size size;
		try
		{
			if (string.Equals(file.Extension, ".svg", StringComparison.OrdinalIgnoreCase))
			{
				var svg = File.ReadAllBytes(file.FullName);
				using (var svgImage = new DevExpress.Utils.Svg.SvgImage(new MemoryStream(svg)))
				{
					size = new Size((int)Math.Round(svgImage.Width), (int)Math.Round(svgImage.Height));
				}
				SvgImage = svg;
			}
			else
			{
				using var stream = new MemoryStream(File.ReadAllBytes(file.FullName));
				using var loaded = Image.FromStream(stream, useColorProfile);
				BitmapImage = new Bitmap(loaded);
				size = loaded.Size;
			}

			_error = null;
		}
		catch (Exception x) when (x is IOException or UnauthorizedAccessException or ArgumentException or System.Xml.XmlException)
		{
			_bitmapImage = null;
			clearSvg();
			_error = x.Message;
			Invalidate();
			size = Size.Empty;
		}

		return size;
	}

	/// <summary>The message of the last file that could not be shown, or null.</summary>
	public string? Error => _error;

	/// <summary>Clears a shown error (and the picture with it).</summary>
	public void ResetError() => HideImage();

	public void HideImage()
	{
		_bitmapImage = null;
		_error = null;
		clearSvg();
		Invalidate();
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);

		var image = _bitmapImage;
		if (image == null && _svgImage != null)
		{
			image = _svgRendered ??= renderSvg(_svgImage, ClientSize);
		}

		if (image == null && _error != null)
		{
			TextRenderer.DrawText(e.Graphics, _error, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
			return;
		}

		if (image == null || image.Width <= 0 || image.Height <= 0) return;

		// Scaled down to fit (never up), centred.
		var scale = Math.Min(1f, Math.Min((float)ClientSize.Width / image.Width, (float)ClientSize.Height / image.Height));
		var size = new Size((int)(image.Width * scale), (int)(image.Height * scale));
		var location = new Point((ClientSize.Width - size.Width) / 2, (ClientSize.Height - size.Height) / 2);
		e.Graphics.DrawImage(image, new Rectangle(location, size));
	}

	protected override void OnResize(EventArgs e)
	{
		base.OnResize(e);
		_svgRendered?.Dispose();
		_svgRendered = null;
	}

	private static Image? renderSvg(byte[] svg, Size area)
	{
		var image = new SvgImage(new MemoryStream(svg));
		if (image.Width <= 0 || image.Height <= 0 || area.Width <= 0 || area.Height <= 0) return null;
		var scale = Math.Min(area.Width / image.Width, area.Height / image.Height);
		return image.Render(new Size(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale))));
	}

	private void clearSvg()
	{
		_svgImage = null;
		_svgRendered?.Dispose();
		_svgRendered = null;
	}
}
