/*
 * Lazily builds what a recent-project entry shows: the project directory's name, a tooltip of its
 * full path, and a preview image. Each property computes once on first read and then keeps its
 * value, and a setter can replace it. The image and the tooltip both use the first "preview.*"
 * file in the directory. They share _date, which the image load fills in and the tooltip fills
 * only if it is still unset.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using NorvoFen.BaseImaging;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using ZetaShortPaths;

namespace NorvoFen.Main.Websites.UI.Mru;

public class MruProjectInfoModel
{
	/// <summary>
	/// Null means not yet worked out, and DateTime.MinValue means no preview file was found, which
	/// leaves the date out of the tooltip.
	/// </summary>
	private DateTime? _date;
	private Image _previewImage;
	private string _text;
	private string _toolTipText;

	public MruProjectInfoModel(ZspFileOrDirectoryInfo projectPath)
	{
		ProjectPath = projectPath;
	}


	public string ToolTipText
	{
		// A null from getToolTipText, which happens when there is no effective directory, is
		// cached as an empty string, so the tooltip is not worked out again.
		get => _toolTipText ??= getToolTipText() ?? string.Empty;
		set => _toolTipText = value;
	}

	public string Text
	{
		get => _text ??= getText() ?? string.Empty;
		set => _text = value;
	}

	public Image PreviewImage
	{
		get
		{
			return _previewImage ??= doLoadImage();
		}
		set => _previewImage = value;
	}

	public ZspFileOrDirectoryInfo ProjectPath { get; }

	public string PreviewImageFilePath
	{
		get
		{
			if (field == null)
			{
				var fileInfo = ProjectPath.EffectiveDirectory?
					.SafeGetFiles("preview.*")
					.FirstOrDefault();
				// An empty string marks that no preview file was found, so later reads skip the
				// directory search.
				field = (fileInfo?.Exists == true) ? fileInfo.FullName : string.Empty;
			}

			return field;
		}
	}

	private Image doLoadImage()
	{
		var fileInfo = ProjectPath.EffectiveDirectory?
			.SafeGetFiles("preview.*")
			.FirstOrDefault();
		var exists = fileInfo?.Exists == true;
		if (exists)
		{
			_date = fileInfo.LastWriteTime;
			return new ZetaImagingLoaderSaver().LoadImage(fileInfo, false);
		}

		_date = DateTime.MinValue;
		// When there is no preview file, the current skin's no-preview image is used.
		return ProducerSkinManager.Instance.CurrentSkin.ExternalResources.SnapshotResourcesHolder.NoPreviewAvailableImage;
	}

	private string? getText()
	{
		return ProjectPath.EffectiveDirectory?.Name;
	}

	private string? getToolTipText()
	{
		if (!_date.HasValue)
		{
			string path = this.PreviewImageFilePath;
			_date = string.IsNullOrEmpty(path) || !File.Exists(path)
				? DateTime.MinValue
				: new FileInfo(path).LastWriteTime;
		}

		var path2 = ProjectPath.EffectiveDirectory?.FullName;
		// With a preview file this gives the path, a dash and the file date in the current
		// culture's short date format; otherwise it gives just the path.
		return _date > DateTime.MinValue ? $"{path2} — {_date:d}" : path2;
	}
}
