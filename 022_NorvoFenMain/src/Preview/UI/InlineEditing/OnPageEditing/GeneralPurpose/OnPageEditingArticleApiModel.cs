/*
 * Converts between the on-page editing API models and the runtime objects behind them: font
 * usages, articles, insertable widget and article-group entries, image assets and link-entry
 * results. Articles travel as a flat list of named values. ToViewModel puts four headline entries
 * first, then one entry per custom field, and the render overload appends a '_rendered' entry.
 * ToDbModel walks the list back, looking the article up by ID in the host's current project and
 * routing the headline names to their properties. Every image conversion starts from the base
 * ToViewModel(WebImageAsset, project, pageID) and copies its fields into the result type its
 * caller needs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MoreLinq;
using ZetaShortPaths;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.App.AdditionalClientSettings;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;
using NorvoFen.RuntimeBase.App.AdditionalClientSettings;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;
using NorvoFen.RuntimeBusinessLogic.Rendering.Scripting.Dom;
using NorvoFen.RuntimeBusinessLogic.Rendering.SingleArticle;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Generic.Values;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Management;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{
  /// <summary>
  /// An article in transport form: headline, custom and rendered values sit side by side in Values,
  /// told apart by Name and FieldType, so the client can edit them and send them back as one list.
  /// </summary>
  internal sealed class OnPageEditingArticleApiModel
  {
    /// <summary>
    /// ToDbModel uses this ID to find the existing article; an ID that finds none yields a fresh
    /// WebArticle instead of an error.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// ToViewModel fills this in a fixed order: the four headline entries, then custom fields in
    /// the order the article enumerates them, then '_rendered' when render output is added.
    /// </summary>
    public List<OnPageEditingArticleValueApiModel> Values { get; set; }

    /// <summary>
    /// Font selection on text field changed, (face, size, bold, italic, cursive, color, hyperlink...)
    /// => needs to reload some fonts...
    /// </summary>
    public bool FontsChanged { get; set; }
  }

  internal static class OnPageEditingArticleApiModelExtensions
  {
    /// <summary>
    /// Read from the host singleton on each access rather than cached, so conversions work against
    /// whichever project the host holds at the time of the call.
    /// </summary>
    private static WebProject Project => MainHost.Instance.Project;

    /// <summary>
    /// Value names for the headline; the three below add a suffix, e.g. 'zpName-align'. ToViewModel
    /// emits and ToDbModel matches these exact strings, so after changing one, entries sent back
    /// under the old name land in the article's custom values instead of the headline.
    /// </summary>
    private const string KnownKeyHeadline = "zpName";
    private const string KnownKeyHeadlineAlign = KnownKeyHeadline + "-align";
    private const string KnownKeyHeadlineLevel = KnownKeyHeadline + "-level";
    private const string KnownKeyHeadlineColor = KnownKeyHeadline + "-color";



    /// <summary>
    /// FieldType markers for the headline entries and the '_rendered' entry. Custom fields instead
    /// take the type name from the article style's field definition, or null when none is found.
    /// </summary>
    private const string BuiltInFieldType = "built-in";
    private const string RenderedFieldType = "rendered";

    #region Webfonts

    /// <summary>
    /// Returns null for a null sequence; otherwise it returns one entry per usage in input order,
    /// with duplicates kept. A usage whose family has no match in the font list still gets an entry
    /// with Family set and every metadata field null.
    /// </summary>
    public static OnPageEditingUsedWebFontFamiliesApiModel ToViewModel( this IEnumerable<FontUsage> model, IBackendServerCaller bsc )
    {
      if ( model is null )
        return null;

      var entry = new OnPageEditingUsedWebFontFamiliesApiModel
      {
        Values = new List<OnPageEditingUsedWebFontFamilyApiModel>(),
      };
      // A controller is built on each call, and its font list is read again for every usage in the
      // loop.
      WebFontsBusinessController webFontsController = new WebFontsBusinessController( new AdditionalClientSettingsEnvironment(), MainHost.Instance, bsc );
      foreach ( FontUsage fontUsage in model )
      {
        // The first font whose family matches by EqualsNoCase wins. A null AllFonts gives null
        // here instead of throwing, and the ?. chains below then leave the metadata null.
        GoogleFontModel? googleFontModel = webFontsController.AllFonts?.FirstOrDefault( f => f.Family.EqualsNoCase( fontUsage.Family ) );
        entry.Values.Add( new OnPageEditingUsedWebFontFamilyApiModel
        {
          Family = fontUsage.Family,
          WithFallbacks = googleFontModel?.GetFamilyPlusFallbacks( Project ),
          Category = googleFontModel?.Category,
          Kind = googleFontModel?.Kind,
          Version = googleFontModel?.Version,
          Variants = googleFontModel?.Variants?.ToList(),
          Subsets = googleFontModel?.Subsets?.ToList(),
        } );
      }
      return entry;
    }

    #endregion


    #region WebArticle

    /// <summary>
    /// Convert model object to view model object (Info already parsed and rendered...)
    /// </summary>
    /// <param name="model">Model ref to convert</param>
    /// <param name="renderedContent">The rendered content</param>
    /// <returns>View model object</returns>
    public static OnPageEditingArticleApiModel ToViewModel( this WebArticle model, SingleArticleRenderResult renderedContent )
    {
      // A null article makes the ?. below skip the whole Add, so renderedContent is not touched
      // and null is returned. For a non-null article, renderedContent must be non-null.
      var article = ToViewModel( model );
      // Appended after the headline and custom entries; it carries the rendered markup in Value
      // and the head elements in Head.
      article?.Values?.Add( new OnPageEditingArticleValueApiModel()
      {
        Name = "_rendered",
        Value = renderedContent.Text,
        Head = renderedContent.HeadElements,
        FieldType = RenderedFieldType,
      } );

      return article;
    }

    /// <summary>
    /// Returns null for null input. The SVG icon goes out as base64; a missing image gives an empty
    /// byte array and so an empty string, never null.
    /// </summary>
    public static OnPageEditingGetInsertableWidgetEntryModel ToViewEntryModel( this ArticleSelectElementInformation model )
    {
      if ( model == null )
        return null;

      var entry = new OnPageEditingGetInsertableWidgetEntryModel
      {
        AllowedAreas = model.AllowedAreaNames,
        MainCategoryName = model.RootCategoryInternalName,
        MainCategoryUiName = model.RootCategoryUIName,
        CategoryName = model.CategoryInternalName,
        CategoryUiName = model.CategoryUIName,
        NameIntelligent = model.NameIntelligent,
        Name = model.Name,
        UiName = model.UIName,
        IconBase64 = Convert.ToBase64String( model.SvgImage?.Bytes ?? [] ),
        OrderPosition = model.OrderPosition,
        FilterAndSearchKeywords = model.FilterAndSearchKeywords
      };

      // The cast to object lets ?? join two unrelated types, so a style wins over a group when
      // both are set. With both null, or with a group of another type, the entry ends up with
      // neither sub-object.
      switch ( (object)model.ArticleStyle ?? model.ArticleGroup )
      {
        case WebArticleStyle articleStyle:
          entry.ArticleStyle = new OnPageEditingGetInsertableWidgetEntryArticleStyleModel
          {
            FastInserts = articleStyle.FastInserts,
            Name = articleStyle.Name
          };
          break;

        case ArticleGroup articleGroup:
          entry.ArticleGroup = new OnPageEditingGetInsertableWidgetEntryArticleGroupModel
          {
            FastInserts = articleGroup.FastInserts,
            Name = articleGroup.Name
          };
          break;

        default:
          // Only a style that is present but is not a WebArticleStyle throws, and the message
          // names its runtime type.
          if ( model.ArticleStyle != null )
          {
            throw new Exception( $"Unbekannter Artikelstil-Typ '{model.ArticleStyle.GetType()}'." );
          }
          break;
      }

      return entry;

    }

    /// <summary>
    /// Same fields as ToViewEntryModel, but for article-group lists. A base64 bitmap preview takes
    /// the place of the SVG icon and is empty when there is no bitmap; no style or group sub-object
    /// is set.
    /// </summary>
    public static OnPageEditingGetInsertableArticleGroupEntryModel ToViewEntryModel2(this ArticleSelectElementInformation model)
    {
      if (model == null)
        return null;

      var entry = new OnPageEditingGetInsertableArticleGroupEntryModel
      {
        AllowedAreas = model.AllowedAreaNames,
        MainCategoryName = model.RootCategoryInternalName,
        MainCategoryUiName = model.RootCategoryUIName,
        CategoryName = model.CategoryInternalName,
        CategoryUiName = model.CategoryUIName,
        NameIntelligent = model.NameIntelligent,
        Name = model.Name,
        UiName = model.UIName,
        PreviewBase64 = Convert.ToBase64String(model.BitmapImage?.Bytes ?? []),
        OrderPosition = model.OrderPosition,
        FilterAndSearchKeywords = model.FilterAndSearchKeywords,
      };

      return entry;

    }

    /// <summary>
    /// Convert ArticleManager article to view model object
    /// </summary>
    /// <param name="model">Model ref to convert</param>
    /// <returns>View model object</returns>
    public static OnPageEditingArticleApiModel ToViewModel( this WebArticle model )
    {
      if ( model == null )
        return null;

      // The four headline entries come first, each with FieldType 'built-in'.
      var article = new OnPageEditingArticleApiModel
      {
        Id = model.ID,
        Values =
        [
          new OnPageEditingArticleValueApiModel
          {
            Name = KnownKeyHeadline,
            Value = model.Name,
            FieldType = BuiltInFieldType,
          },
          new OnPageEditingArticleValueApiModel
          {
            Name = KnownKeyHeadlineAlign,
            Value = model.NameAlign,
            FieldType = BuiltInFieldType,
          },
          new OnPageEditingArticleValueApiModel
          {
            Name = KnownKeyHeadlineLevel,
            Value = model.NameLevel,
            FieldType = BuiltInFieldType,
          },
          new OnPageEditingArticleValueApiModel
          {
            Name = KnownKeyHeadlineColor,
            Value = model.NameColor,
            FieldType = BuiltInFieldType,
          },
        ],
      };

      // Custom fields follow, one per entry of model.Values. Value goes through ToString, so a
      // null stays null. FieldType comes from the style field definition whose Name equals the
      // key, and the flattened definitions are searched again for each field. With no style, every
      // custom FieldType is null.
      var style = model.ArticleStyle;

      // Custom fields...
      model.Values.ForEach(f => article.Values.Add(new OnPageEditingArticleValueApiModel
      {
        Name = f.Key,
        Value = f.Value?.ToString(),
        FieldType = style?.GetFieldDefinitionsDeepFlat()?.FirstOrDefault( fd => fd.Name == f.Key )?.TypeJsonNameAsString,
      }));

      return article;
    }

    /// <summary>
    /// Convert view model to DB model object
    /// </summary>
    /// <param name="model">The view model oject</param>
    /// <returns>The converted DB model object</returns>
    public static WebArticle ToDbModel( this OnPageEditingArticleApiModel model )
    {
      if ( model == null )
        return null;

      // An article found with this ID is changed in place. With no match, a new WebArticle for the
      // project is created, and model.Id is not copied onto it.
      var article = Project.ArticleManager.GetArticleByID( model.Id ) ?? new WebArticle( Project );
      // Null Values leaves the article as found. Entries apply in list order, so for a repeated
      // name the last one wins; Head and FieldType are ignored.
      model.Values?.ForEach( field =>
      {
        switch ( field.Name )
        {
          case KnownKeyHeadline:
            article.Name = field.Value;
            break;
          case KnownKeyHeadlineAlign:
            article.NameAlign = field.Value;
            break;
          case KnownKeyHeadlineLevel:
            article.NameLevel = field.Value;
            break;
          case KnownKeyHeadlineColor:
            article.NameColor = field.Value;
            break;
          // Entries without a name are skipped.
          case null:
            break;
          // Any other name, including '_rendered' if the client sends it back, is stored or
          // replaced in the article's custom values as the raw string.
          default:
            article.Values[ field.Name ] = field.Value;
            break;
        }
      } );

      return article;
    }

    #endregion


    #region Image Management

    

    /// <summary>
    /// Convert DB model to view model object
    /// </summary>
    /// <param name="model">Model ref to convert</param>
    /// <returns>View model object</returns>
    public static OnPageEditingShowImageInImageManagementFormResultApiModel ToViewModel4( this WebImageAsset model, WebProject project, int pageID )
    {
      // Wraps the base image conversion and copies its nine shared fields into the management-form
      // result.
      var entry = ToViewModel( model, project, pageID );
      return new OnPageEditingShowImageInImageManagementFormResultApiModel
      {
        ImageAssetId = entry.ImageAssetId,
        ImageAssetObjectId = entry.ImageAssetObjectId,
        ImageAssetObjectIdFull = entry.ImageAssetObjectIdFull,
        ImageAssetObjectIdPath = entry.ImageAssetObjectIdPath,
        TemporaryImageUrl = entry.TemporaryImageUrl,
        ImageTitle = entry.ImageTitle,
        ImageAlt = entry.ImageAlt,
        ImageTitlePermanent = entry.ImageTitlePermanent,
        ImageAltPermanent = entry.ImageAltPermanent,
      };
    }

    /// <summary>
    /// Convert DB model to view model object
    /// </summary>
    /// <param name="model">Model ref to convert</param>
    /// <returns>View model object</returns>
    public static OnPageEditingEditImageResultApiModel ToViewModel3( this WebImageAsset model, WebProject project, int pageID )
    {
      // The same copy into the edit result; DidChange is not set here and stays false.
      var entry = ToViewModel( model, project, pageID );
      return new OnPageEditingEditImageResultApiModel
      {
        ImageAssetId = entry.ImageAssetId,
        ImageAssetObjectId = entry.ImageAssetObjectId,
        ImageAssetObjectIdFull = entry.ImageAssetObjectIdFull,
        ImageAssetObjectIdPath = entry.ImageAssetObjectIdPath,
        TemporaryImageUrl = entry.TemporaryImageUrl,
        ImageTitle = entry.ImageTitle,
        ImageAlt = entry.ImageAlt,
        ImageTitlePermanent = entry.ImageTitlePermanent,
        ImageAltPermanent = entry.ImageAltPermanent,
      };
    }

    public static OnPageEditingImageForImageOidApiModel ToViewModel2( this WebImageAsset model, WebProject project, int pageID )
    {
      // The same nine-field copy into OnPageEditingImageForImageOidApiModel.
      var entry = ToViewModel( model, project, pageID );
      return new OnPageEditingImageForImageOidApiModel
      {
        ImageAssetId = entry.ImageAssetId,
        ImageAssetObjectId = entry.ImageAssetObjectId,
        ImageAssetObjectIdFull = entry.ImageAssetObjectIdFull,
        ImageAssetObjectIdPath = entry.ImageAssetObjectIdPath,
        TemporaryImageUrl = entry.TemporaryImageUrl,
        ImageTitle = entry.ImageTitle,
        ImageAlt = entry.ImageAlt,
        ImageTitlePermanent = entry.ImageTitlePermanent,
        ImageAltPermanent = entry.ImageAltPermanent,
      };
    }

    /// <summary>
    /// Adds the asset category's ID and UINameIntelligent, plus the two ImageFileVersion3 output
    /// file names, on top of the shared fields. assetCategory must be non-null.
    /// </summary>
    public static OnPageEditingGetInsertableImageEntryModel ToViewModel5( this WebImageAsset model, WebAssetCategory assetCategory, WebProject project, int pageID )
    {
      var entry = ToViewModel(model, project, pageID);
      return new OnPageEditingGetInsertableImageEntryModel
      {
        CategoryId = assetCategory.ID,
        CategoryName = assetCategory.UINameIntelligent,
        ContentCopyImageFileName = model.GetVisualOutputFileName( ImageFileVersion3.WorkspaceVisualOutput ),
        WorkingCopyImageFileName = model.GetVisualOutputFileName( ImageFileVersion3.WorkingCopyVisualOutput ),
        ImageAssetId = entry.ImageAssetId,
        ImageAssetObjectId = entry.ImageAssetObjectId,
        ImageAssetObjectIdFull = entry.ImageAssetObjectIdFull,
        ImageAssetObjectIdPath = entry.ImageAssetObjectIdPath,
        TemporaryImageUrl = entry.TemporaryImageUrl,
        ImageTitle = entry.ImageTitle,
        ImageAlt = entry.ImageAlt,
        ImageTitlePermanent = entry.ImageTitlePermanent,
        ImageAltPermanent = entry.ImageAltPermanent,
      };
    }

    /// <summary>
    /// Convert model object to view model object
    /// </summary>
    /// <param name="model">Model ref to convert</param>
    /// <returns>View model object</returns>
    public static OnPageEditingInsertImageResultApiModel ToViewModel( this WebImageAsset model, WebProject project, int pageID )
    {
      string fullObjectId = WebHelper.IntelligentBuildObjectIDString( model.ObjectID, ObjectType.Unknow );
      var page = project.PageManager.GetPageByID( pageID );
      var folder = page?.ProjectFolder;
      // When no page or no folder exists for pageID, the language falls back to 'de', which picks
      // the title and alt text below.
      string language = folder?.Language2 ?? "de";

      // Title and Alt hold text resolved now for that language, while the Permanent fields hold
      // templates built on the asset ID; e.g. ID 42 gives '[$=project.imageAltText(42)$]'.
      return new OnPageEditingInsertImageResultApiModel
      {
        ImageAssetId = model.ID,
        ImageAssetObjectId = model.ObjectID,
        ImageAssetObjectIdFull = fullObjectId,
        ImageAssetObjectIdPath = fullObjectId.Substring( "oid://".Length ),
        TemporaryImageUrl = getTemporaryImageUrl( model ),
        ImageTitle = WebProjectScriptObject.getFormatted( model.GetDynamicDescription( language ), "plain" ),
        ImageAlt = model.GetDynamicAltText( language ),
        ImageTitlePermanent = $"[$=project.imageDescription({model.ID}, 'plain')$]",
        ImageAltPermanent = $"[$=project.imageAltText({model.ID})$]",
      };
    }

    /// <summary>
    /// Get file url out of given image asset
    /// </summary>
    /// <param name="model">Ref to use</param>
    /// <returns>The url or null</returns>
    private static string? getTemporaryImageUrl( WebImageAsset model )
    {
      // Always uses the ImageFileVersion1 working-copy output. Unlike ValueExpander, there is no
      // existence check and no fallback to the workspace output.
      FileInfo file = new( model.GetFilePath( NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion1.WorkingCopyVisualOutput ) );
      return MainHost.Instance.PreviewWebServer.MakeGetFileUrl( file );
    }

    #endregion


    #region Flyout Button rendering

    /// <summary>
    /// Convert from url entering form raw result to transportable component
    /// </summary>
    /// <param name="model">Raw ref to use</param>
    /// <returns>The view model ref</returns>
    public static OnPageEditingInsertLinkResultApiModel ToViewModel( this UrlEnterResult model )
    {
      string url, objectIDFull;

      if ( !string.IsNullOrEmpty( model.Url ) && model.Url.StartsWith( "oid://" ) )
      {
        url = model.Url;
        objectIDFull = url.Substring( "oid://".Length );
      }
      else
      {
        url = string.Empty;
        objectIDFull = string.Empty;
      }

      return new OnPageEditingInsertLinkResultApiModel
      {
        Url = model.Url?.TrimEnd( '?', '&' ),
        UrlObjectIdFull = url.TrimEnd( '?', '&' ),
        UrlObjectIdPath = objectIDFull?.TrimEnd( '?', '&' ),
        Target = model.Target,
        NoFollow = model.NoFollow,
        NewWindow = model.NewWindow,
        AdditionalHtmlAttributes = model.AdditionalHtmlAttributes,
        ClosedWithNoUrl = model.ClosedWithNoUrl,
        VisualName = model.VisualName,
      };
    }

    /// <summary>
    /// Convert from arguments to raw entering information
    /// </summary>
    /// <param name="model">The model ref</param>
    /// <returns>Converted model</returns>
    public static UrlEnterInformation ToEnterInformation( this OnPageEditingInsertLinkApiModel model )
    {
      // Unset options become defaults. Each Can* flag defaults to true except
      // CanEnterMoreHtmlAttributes, which defaults to false, and NoFollow and HasNoLinkButton
      // default to false. Url, Target, AdditionalHtmlAttributes and ForbiddenPageID pass through
      // unchanged.
      return new UrlEnterInformation
      {
        CanEnterExternalUrl = model.CanEnterExternalUrl ?? true,
        CanEnterLinkTarget = model.CanEnterLinkTarget ?? true,
        CanSelectFileAssets = model.CanSelectFileAssets ?? true,
        CanSelectImageAssets = model.CanSelectImageAssets ?? true,
        CanSelectLinkAssets = model.CanSelectLinkAssets ?? true,
        CanSelectArticles = model.CanSelectArticles ?? true,
        CanSelectPages = model.CanSelectPages ?? true,

        Url = model.Url,
        Target = model.Target,
        NoFollow = model.NoFollow ?? false,

        AdditionalHtmlAttributes = model.AdditionalHtmlAttributes,
        CanEnterAdditionalQueryString = model.CanEnterAdditionalQueryString ?? true,
        CanEnterMoreHtmlAttributes = model.CanEnterMoreHtmlAttributes ?? false,
        CanEnterNoFollow = model.CanEnterNoFollow ?? true,
        ForbiddenPageID = model.ForbiddenPageID,
        HasNoLinkButton = model.HasNoLinkButton ?? false
      };
    }

    #endregion


  }
}
