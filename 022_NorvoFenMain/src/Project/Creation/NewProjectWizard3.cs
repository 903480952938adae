/*
 * Provides the tile models for a gallery of project templates and recently used projects, plus a
 * registry probe. ProjectTemplateInfo3 fixes its license badge in the constructor and builds its
 * text and preview image on first read. MruProjectInfo3 derives its text, tooltip and preview from
 * the project's effective directory and a "preview.*" file inside it. Both cache through the
 * pattern base.X ?? (base.X = ...), so a computed null is not stored and is recomputed on the next
 * read. PreviousVersionChecker walks a fixed list of current-user registry keys and can be
 * cancelled between probes.
 */
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using System.Drawing.Imaging;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.BaseImaging;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Large;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Configuration;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.Creation;
using NorvoFen.Main.Project.Creation.Additions;
using NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;
using ZetaShortPaths;

// ReSharper disable LocalizableElement

namespace NorvoFen.Main.Project.Creation;

internal sealed class ProjectTemplateInfo3 : BaseLayoutInfo
{
   public ProjectTemplateInfo3(RuntimeBusinessLogic.ProjectTemplates.Core.ProjectTemplate projectTemplate)
   {
      ProjectTemplate = projectTemplate;
      // The badge is computed once, so a license feature gained later does not change an existing
      // instance.
      BadgeKind = getBadgeKind();
   }

   /// <summary>
   /// Free never gets a badge. Start and Shop get their badge only when the matching license
   /// feature is missing. A null template makes the switch value null, so it falls to the default
   /// branch and throws, as any unlisted enum value does.
   /// </summary>
   private BadgeKind getBadgeKind()
   {
      switch (ProjectTemplate?.Configuration.MinLic)
      {
         case MinimumLayoutLicense.Free:
         {
            return BadgeKind.NoBadge;
         }

         case MinimumLayoutLicense.Start:
         {
            return LicenseManager.Instance.HasFeature(FeatureTypes.ZetaWebStart) ? BadgeKind.NoBadge : BadgeKind.Start;
         }

         case MinimumLayoutLicense.Shop:
         {
            return LicenseManager.Instance.HasFeature(FeatureTypes.ZetaWebShop) ? BadgeKind.NoBadge : BadgeKind.Shop;
         }

         default:
         {
            throw new ArgumentOutOfRangeException(nameof(ProjectTemplate.Configuration.MinLic), ProjectTemplate?.Configuration.MinLic, null);
         }
      }
   }

   public override string Text
   {
      get { return base.Text ?? (base.Text = getToolTipText()); }

      set { base.Text = value; }
   }

   public override Image PreviewImage
   {
      get { return base.PreviewImage ?? (base.PreviewImage = getPreviewImage()); }

      set { base.PreviewImage = value; }
   }

   public RuntimeBusinessLogic.ProjectTemplates.Core.ProjectTemplate ProjectTemplate { get; }

   private Image getPreviewImage()
   {
      return doLoadImage(ProjectTemplate.GetPreviewLargeImageFilePath());
   }

   /// <summary>
   /// A null path or a missing file yields the skin's empty layout preview instead of loading an
   /// image.
   /// </summary>
   private static Image doLoadImage(FileInfo filePath)
   {
      if (filePath is { Exists: true })
      {
         return new ZetaImagingLoaderSaver().LoadImage(filePath);
      }

      return ProducerSkinManager.Instance.CurrentSkin.ExternalResources.WebsiteGenerationResourcesHolder
         .LayoutPreviewEmpty;
   }

   private string getToolTipText()
   {
      return ProjectTemplate?.Name;
   }
}

public class MruProjectInfo3 : BaseLayoutInfo
{
   /// <summary>
   /// Null means the preview date has not been looked up yet; DateTime.MinValue means it was looked
   /// up and no preview file was found.
   /// </summary>
   private DateTime? _date;
   private string _previewImageFilePath;

   public MruProjectInfo3(ZetaShortPaths.ZspFileOrDirectoryInfo projectPath)
   {
      ProjectPath = projectPath;
      BadgeKind = BadgeKind.NoBadge;
      ShowHoverButton = false;

      AllowCrop = true;
   }

   public override string ToolTipText
   {
      // A null tooltip is returned as empty but not cached, so it is recomputed on each read.
      get { return base.ToolTipText ?? (base.ToolTipText = getToolTipText()) ?? string.Empty; }

      set { base.ToolTipText = value; }
   }

   public override string Text
   {
      get { return base.Text ?? (base.Text = getText()) ?? string.Empty; }

      set { base.Text = value; }
   }

   public override Image PreviewImage
   {
      get { return base.PreviewImage ?? (base.PreviewImage = doLoadImage()); }

      set { base.PreviewImage = value; }
   }

   public ZetaShortPaths.ZspFileOrDirectoryInfo ProjectPath { get; }

   public string PreviewImageFilePath
   {
      get
      {
         // An empty string records that the search already ran and found nothing, so the directory
         // is searched only once. When several "preview.*" files exist, the first one returned is
         // used.
         if (_previewImageFilePath == null)
         {
            FileInfo file = ProjectPath.EffectiveDirectory?.SafeGetFiles("preview.*").FirstOrDefault();
            _previewImageFilePath = file is { Exists: true } ? file.FullName : string.Empty;
         }

         return _previewImageFilePath;
      }
   }

   /// <summary>
   /// This does its own file search and sets _date as a side effect. A tooltip built after the
   /// image was loaded therefore reuses that timestamp instead of checking the file again.
   /// </summary>
   private Image doLoadImage()
   {
      FileInfo file = ProjectPath.EffectiveDirectory?.SafeGetFiles("preview.*").FirstOrDefault();
      if (file is { Exists: true })
      {
         _date = file.LastWriteTime;
         return new ZetaImagingLoaderSaver().LoadImage(file);
      }

      _date = DateTime.MinValue;
      return ProducerSkinManager.Instance.CurrentSkin.ExternalResources.SnapshotResourcesHolder
         .NoPreviewAvailableImage;
   }

   private string getText()
   {
      return ProjectPath.EffectiveDirectory?.Name;
   }

   private string getToolTipText()
   {
      string path, retval;
      // If no image has been loaded yet, the date comes from the cached preview path, or MinValue
      // when there is none.
      if (_date == null)
      {
         path = PreviewImageFilePath;
         _date = !string.IsNullOrEmpty(path) && File.Exists(path) ? new FileInfo(path).LastWriteTime : DateTime.MinValue;
      }

      path = ProjectPath.EffectiveDirectory?.FullName;
      // The date is appended in the current culture's short date format, "d", only when a real
      // timestamp exists; otherwise the tooltip is just the directory path, which is null when the
      // directory is unknown.
      retval = (_date.HasValue && _date.Value > DateTime.MinValue) ? $"{path} — {_date:d}" : path;

      return retval;
   }
}

internal static class PreviousVersionChecker
{
   /// <summary>
   /// Keys are probed in list order. A cancellation check runs before each probe, so cancelling
   /// stops the walk between probes. The method returns true at the first key that opens and false
   /// when none does.
   /// </summary>
   public static bool CheckForPreviousVersions(Cancelable cancelable)
   {
      string[] previousVersions = [@"Software\NorvoFen 14",
                                   @"Software\NorvoFen 13",
                                   @"Software\NorvoFen 12.5",
                                   @"Software\NorvoFen 12",
                                   @"Software\NorvoFen 11",
                                   @"Software\NorvoFen 10",
                                   @"Software\NorvoFen Desktop 9"];
      foreach (string prevVers in previousVersions)
      {
         CancelHelper.CheckThrowCancel(cancelable);
         using Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(prevVers);
         if (registryKey != null)
         {
            registryKey.Close();
            return true;
         }
      }

      return false;
   }
}
