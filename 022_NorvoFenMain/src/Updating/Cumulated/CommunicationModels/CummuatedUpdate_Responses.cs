/*
 * Plain property bags with no behavior, shaped as the request and result payloads of a cumulated
 * update check across widgets, layouts, project templates, article groups and packaging generic
 * folders. A request holds the client environment plus one per-kind section, each listing the
 * items the client has and the version it holds. A result holds per-kind arrays of single results
 * carrying content bytes, a target folder, a returned version and an up-to-date flag. InfoValue
 * pairs can be attached at almost every level. Nothing here validates or defaults values, so unset
 * references stay null and flags stay false.
 */
using System;

namespace NorvoFen.Main.Updating.Cumulated.CommunicationModels
{
    /// <summary>
    /// A free-form string pair. No key set is fixed by this type, and duplicates are not prevented.
    /// </summary>
    public sealed class InfoValue
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
    /// <summary>
    /// Describes the calling installation. LCIDs are Windows locale identifiers, for example 1031
    /// for de-DE. Version numbers travel as strings, while VersionDate is a DateTime.
    /// </summary>
    public sealed class SafeApplicationEnvironmentInformation
    {
        public int CurrentCultureLCID { get; set; }
        public int CurrentUICultureLCID { get; set; }
        public bool Is64BitOperatingSystem { get; set; }
        public bool Is64BitProcess { get; set; }
        public string LicenseKey { get; set; }
        public string LicenseName { get; set; }
        public string NetVersion { get; set; }
        public string OS { get; set; }
        public string PCID { get; set; }
        public string UsedUILanguage3 { get; set; }
        public DateTime VersionDate { get; set; }
        public string VersionNo { get; set; }
    }
    /// <summary>
    /// Root of a request. It carries one optional section per component kind. The top-level flags
    /// repeat names that also appear in each section. BranchInfo is typed as object, so any
    /// serializable value fits.
    /// </summary>
    public sealed class CumulatedComponentsUpdateCheckInformation
    {
        public InfoValue[] AdditionalInfos { get; set; }
        public string ApiKey { get; set; }
        public SimpleOnlineArticleGroupLibraryDownloadLayoutInformation ArticleGroupInfo { get; set; }
        public object BranchInfo { get; set; }
        public bool DontAddNewElements { get; set; }
        public bool DownloadNewElementsMinimalOnly { get; set; }
        public SafeApplicationEnvironmentInformation EnvironmentInfo { get; set; }
        public SimpleOnlineLayoutLibraryDownloadLayoutInformation LayoutInfo { get; set; }
        public bool OnlyCheckForExistNoDownload { get; set; }
        public SimpleOnlinePackagingGenericFolderLibraryDownloadLayoutInformation PackagingGenericFolderInfo { get; set; }
        public SimpleOnlineProjectTemplateLibraryDownloadProjectTemplateInformation ProjectTemplateInfo { get; set; }
        public bool WantSingleElementOnly { get; set; }
        public SimpleOnlineWidgetLibraryDownloadWidgetInformation WidgetInfo { get; set; }
    }
    /// <summary>
    /// Root of a result. It carries one array per component kind plus response-wide AdditionalInfos
    /// and two top-level booleans, MustRebuild and NeedApplyLayout.
    /// </summary>
    public sealed class CumulatedComponentsUpdateCheckResult
    {
        public InfoValue[] AdditionalInfos { get; set; }
        public OnlineArticleGroupLibrarySingleArticleGroupResult[] ArticleGroupResults { get; set; }
        public object BranchResults { get; set; }
        public OnlineLayoutLibrarySingleLayoutResult[] LayoutResults { get; set; }
        public bool MustRebuild { get; set; }
        public bool NeedApplyLayout { get; set; }
        public bool OnlyCheckForExistNoDownload { get; set; }
        public OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderResult[] PackagingGenericFolderResults { get; set; }
        public OnlineProjectTemplateLibrarySingleProjectTemplateResult[] ProjectTemplateResults { get; set; }
        public OnlineWidgetLibrarySingleWidgetResult[] WidgetResults { get; set; }
    }
    /// <summary>
    /// Widget section of a request. It shares its flag set, including Ignore, with the layout,
    /// project template, article group and packaging sections.
    /// </summary>
    public sealed class SimpleOnlineWidgetLibraryDownloadWidgetInformation
    {
        public InfoValue[] AdditionalInfos { get; set; }
        public bool DontAddNewElements { get; set; }
        public bool DownloadNewElementsMinimalOnly { get; set; }
        public bool Ignore { get; set; }
        public bool OnlyCheckForExistNoDownload { get; set; }
        public bool WantSingleElementOnly { get; set; }
        public OnlineWidgetLibrarySingleWidgetInfo[] WidgetInfos { get; set; }
    }
    /// <summary>
    /// One widget the client holds. It is identified by WidgetID and by its folder name, with the
    /// version as a string.
    /// </summary>
    public sealed class OnlineWidgetLibrarySingleWidgetInfo
    {
        public InfoValue[] AdditionalInfos { get; set; }
        public string HaveWidgetVersionNumber { get; set; }
        public bool IsIncomplete { get; set; }
        public string WidgetFolderName { get; set; }
        public string WidgetID { get; set; }
    }
    /// <summary>
    /// One widget answer. It has the same shape as the layout, project template and article group
    /// results apart from the ID property and the name of the NotAllowedToSelect flag.
    /// </summary>
    public sealed class OnlineWidgetLibrarySingleWidgetResult
    {
        public InfoValue[] AdditionalInfos { get; set; }
        public byte[] ContentBytes { get; set; }
        public string ContentFolderName { get; set; }
        public string DirectDownloadFromUrl { get; set; }
        /// <summary>
        /// The returned version is a string, so these types impose no version format or ordering.
        /// </summary>
        public string IsVersionNumber { get; set; }
        public bool NotAllowedToSelectWidget { get; set; }
        public string WidgetID { get; set; }
        public bool YourVersionIsUpToDate { get; set; }
    }
    public sealed class SimpleOnlineLayoutLibraryDownloadLayoutInformation
    {
        public InfoValue[] AdditionalInfos { get; set; }
        public bool DontAddNewElements { get; set; }
        public bool DownloadNewElementsMinimalOnly { get; set; }
        public bool Ignore { get; set; }
        public OnlineLayoutLibrarySingleLayoutInfo[] LayoutInfos { get; set; }
        public bool OnlyCheckForExistNoDownload { get; set; }
        public bool WantSingleElementOnly { get; set; }
    }
    /// <summary>
    /// One layout the client holds. Unlike the widget and article group infos, it carries a
    /// check-only flag.
    /// </summary>
    public sealed class OnlineLayoutLibrarySingleLayoutInfo
    {
        public InfoValue[] AdditionalInfos { get; set; }
        public string HaveLayoutVersionNumber { get; set; }
        public bool IsIncomplete { get; set; }
        public string LayoutFolderName { get; set; }
        public string LayoutID { get; set; }
        /// <summary>
        /// Layout and project template infos have this kind of flag in this file; the widget and
        /// article group infos do not.
        /// </summary>
        public bool UseOnlyWhileCheckingForNewLayouts { get; set; }
    }
    /// <summary>
    /// One layout answer. ContentBytes and ContentFolderName sit beside DirectDownloadFromUrl with
    /// no rule here on which one is filled.
    /// </summary>
    public sealed class OnlineLayoutLibrarySingleLayoutResult
    {
        public InfoValue[] AdditionalInfos { get; set; }
        public byte[] ContentBytes { get; set; }
        public string ContentFolderName { get; set; }
        public string DirectDownloadFromUrl { get; set; }
        public string IsVersionNumber { get; set; }
        public string LayoutID { get; set; }
        public bool NotAllowedToSelectLayout { get; set; }
        public bool YourVersionIsUpToDate { get; set; }
    }
    public sealed class SimpleOnlineProjectTemplateLibraryDownloadProjectTemplateInformation
    {
        public InfoValue[] AdditionalInfos { get; set; }
        public bool DontAddNewElements { get; set; }
        public bool DownloadNewElementsMinimalOnly { get; set; }
        public bool Ignore { get; set; }
        public bool OnlyCheckForExistNoDownload { get; set; }
        public OnlineProjectTemplateLibrarySingleProjectTemplateInfo[] ProjectTemplateInfos { get; set; }
        public bool WantSingleElementOnly { get; set; }
    }
    /// <summary>
    /// One project template the client holds. Like the layout info, it carries a check-only flag.
    /// </summary>
    public sealed class OnlineProjectTemplateLibrarySingleProjectTemplateInfo
    {
        public InfoValue[] AdditionalInfos { get; set; }
        public string HaveProjectTemplateVersionNumber { get; set; }
        public bool IsIncomplete { get; set; }
        public string ProjectTemplateFolderName { get; set; }
        public string ProjectTemplateID { get; set; }
        public bool UseOnlyWhileCheckingForNewProjectTemplates { get; set; }
    }
    public sealed class OnlineProjectTemplateLibrarySingleProjectTemplateResult
    {
        public InfoValue[] AdditionalInfos { get; set; }
        public byte[] ContentBytes { get; set; }
        public string ContentFolderName { get; set; }
        public string DirectDownloadFromUrl { get; set; }
        public string IsVersionNumber { get; set; }
        public bool NotAllowedToSelectProjectTemplate { get; set; }
        public string ProjectTemplateID { get; set; }
        public bool YourVersionIsUpToDate { get; set; }
    }
    /// <summary>
    /// Article group section of a request. It is named with "Layout" but holds ArticleGroupInfos.
    /// </summary>
    public sealed class SimpleOnlineArticleGroupLibraryDownloadLayoutInformation
    {
        public InfoValue[] AdditionalInfos { get; set; }
        public OnlineArticleGroupLibrarySingleArticleGroupInfo[] ArticleGroupInfos { get; set; }
        public bool DontAddNewElements { get; set; }
        public bool DownloadNewElementsMinimalOnly { get; set; }
        public bool Ignore { get; set; }
        public bool OnlyCheckForExistNoDownload { get; set; }
        public bool WantSingleElementOnly { get; set; }
    }
    /// <summary>
    /// One article group the client holds. It carries an ID and a folder name but no check-only
    /// flag.
    /// </summary>
    public sealed class OnlineArticleGroupLibrarySingleArticleGroupInfo
    {
        public InfoValue[] AdditionalInfos { get; set; }
        public string ArticleGroupFolderName { get; set; }
        public string ArticleGroupID { get; set; }
        public string HaveArticleGroupVersionNumber { get; set; }
        public bool IsIncomplete { get; set; }
    }
    /// <summary>
    /// One article group answer. An outdated result is identified by ArticleGroupID and lands in
    /// ContentFolderName.
    /// </summary>
    public sealed class OnlineArticleGroupLibrarySingleArticleGroupResult
    {
        public InfoValue[] AdditionalInfos { get; set; }
        public string ArticleGroupID { get; set; }
        public byte[] ContentBytes { get; set; }
        public string ContentFolderName { get; set; }
        public string DirectDownloadFromUrl { get; set; }
        public string IsVersionNumber { get; set; }
        public bool NotAllowedToSelectArticleGroup { get; set; }
        public bool YourVersionIsUpToDate { get; set; }
    }
    public sealed class SimpleOnlinePackagingGenericFolderLibraryDownloadLayoutInformation
    {
        public InfoValue[] AdditionalInfos { get; set; }
        public bool DontAddNewElements { get; set; }
        public bool DownloadNewElementsMinimalOnly { get; set; }
        public bool Ignore { get; set; }
        public bool OnlyCheckForExistNoDownload { get; set; }
        public OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderInfo[] PackagingGenericFolderInfos { get; set; }
        public bool WantSingleElementOnly { get; set; }
    }
    /// <summary>
    /// One packaging folder the client holds. It is identified by an ID and a relative content
    /// folder, and lists its files instead of a single item folder name.
    /// </summary>
    public sealed class OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderInfo
    {
        public InfoValue[] AdditionalInfos { get; set; }
        public GenericFolderInfoSingleFileInfo[] FileInfos { get; set; }
        public string HaveVersionNumber { get; set; }
        public string PackagingGenericFolderID { get; set; }
        public string RelativeContentFolderName { get; set; }
    }
    /// <summary>
    /// Describes one file by relative folder, name, size and last-modified time.
    /// </summary>
    public sealed class GenericFolderInfoSingleFileInfo
    {
        public DateTime FileLastModified { get; set; }
        public string FileName { get; set; }
        public long FileSize { get; set; }
        public string RelativeFolderPath { get; set; }
    }
    /// <summary>
    /// One packaging answer. Instead of a NotAllowedToSelect flag it carries
    /// DeleteDestinationContentBeforeCopyingNew, and it targets a relative folder.
    /// </summary>
    public sealed class OnlinePackagingGenericFolderLibrarySinglePackagingGenericFolderResult
    {
        public InfoValue[] AdditionalInfos { get; set; }
        public byte[] ContentBytes { get; set; }
        public bool DeleteDestinationContentBeforeCopyingNew { get; set; }
        public string DirectDownloadFromUrl { get; set; }
        public string IsVersionNumber { get; set; }
        public string PackagingGenericFolderID { get; set; }
        public string RelativeContentFolderName { get; set; }
        public bool YourVersionIsUpToDate { get; set; }
    }
}
