/*
 * Defines the fixed set of application commands as named UICommand objects, one static read-only
 * field per action, grouped by area: editing, page and article structure, web project settings,
 * preview, building, publishing, website files, management views and a generic entry. Each field
 * is created once, when the class is first used, and that same object is then shared by all code
 * that reads it. UICommand keeps only a name and inherits reference equality, so these fields are
 * the objects that identify each command; a new UICommand built with the same name is a different
 * object.
 */
using NorvoFen.Main.CommandRouting.Core;

namespace NorvoFen.Main.CommandRouting;

/// <summary>
/// Being static, the class cannot be instantiated; the commands are reached only as
/// AppCommandTypes.FieldName.
/// </summary>
public static class AppCommandTypes
{
    /// <summary>
    /// Every string passed here matches its field name, so ToString on a command returns that name;
    /// for example, Cut.ToString() gives "Cut".
    /// </summary>
    public static readonly UICommand Cut = new("Cut");
    public static readonly UICommand Copy = new("Copy");
    public static readonly UICommand Paste = new("Paste");
    public static readonly UICommand PasteLink = new("PasteLink");
    public static readonly UICommand Delete = new("Delete");
    public static readonly UICommand Properties = new("Properties");

    public static readonly UICommand InsertNewPage = new("InsertNewPage");
    public static readonly UICommand MoveUp = new("MoveUp");
    public static readonly UICommand MoveDown = new("MoveDown");
    public static readonly UICommand SetActiveInactive = new("SetActiveInactive");
    public static readonly UICommand CopyUrl = new("CopyUrl");

    public static readonly UICommand InsertNewArticle = new("InsertNewArticle");

    public static readonly UICommand EditWebSettings = new("EditWebSettings");
    public static readonly UICommand ConfigureWebProjectCssStyles = new("ConfigureWebProjectCssStyles");
    public static readonly UICommand ConfigureWebProject = new("ConfigureWebProject");
    public static readonly UICommand ShowUserManagement = new("ShowUserManagement");
    public static readonly UICommand CreateBackup = new("CreateBackup");
    public static readonly UICommand ConfigureLayout = new("ConfigureLayout");

    public static readonly UICommand ShowWebsiteLocalPreview = new("ShowWebsiteLocalPreview");
    public static readonly UICommand ShowWebsiteServerPreview = new("ShowWebsiteServerPreview");
    public static readonly UICommand ShowPageInPreview = new("ShowPageInPreview");


    /// <summary>
    /// The build group has five commands and the build-and-publish group below has three; neither
    /// the current page nor the dirty shop items has a combined build-and-publish command.
    /// </summary>
    public static readonly UICommand BuildWebsiteCurrentPage = new("BuildWebsiteCurrentPage");
    public static readonly UICommand BuildWebsiteSimple = new("BuildWebsiteSimple");
    public static readonly UICommand BuildDirtyShopItems = new("BuildDirtyShopItems");
    public static readonly UICommand BuildWebsiteComplete = new("BuildWebsiteComplete");
    public static readonly UICommand BuildWebsiteConfigurable = new("BuildWebsiteConfigurable");

    public static readonly UICommand BuildAndPublishWebsiteSimple = new("BuildAndPublishWebsiteSimple");
    public static readonly UICommand BuildAndPublishWebsiteComplete = new("BuildAndPublishWebsiteComplete");
    public static readonly UICommand BuildAndPublishWebsiteConfigurable = new("BuildAndPublishWebsiteConfigurable");
    public static readonly UICommand Publish = new("Publish");
    public static readonly UICommand ConfigurePublishing = new("ConfigurePublishing");

    /// <summary>
    /// The name is used as it stands; its string matches the field name exactly, including case.
    /// </summary>
    public static readonly UICommand ToggleSpaltenansicht = new("ToggleSpaltenansicht");
    
    public static readonly UICommand ExecuteNewWebsite = new("ExecuteNewWebsite");
    public static readonly UICommand OpenWebsiteWithFileOpenDialog = new("OpenWebsiteWithFileOpenDialog");
    public static readonly UICommand OpenWebsite = new("OpenWebsite");
    public static readonly UICommand PrintWebsite = new("PrintWebsite");
    public static readonly UICommand OpenRecycler = new("OpenRecycler");
    public static readonly UICommand ShowHtmlSource = new("ShowHtmlSource");

    public static readonly UICommand ImportWebsite = new("ImportWebsite");
    
    public static readonly UICommand InternalLists = new("InternalLists");
    public static readonly UICommand ShowBuildPublishProtocol = new("ShowBuildPublishProtocol");
    public static readonly UICommand DirectlyOpenWebsite = new("DirectlyOpenWebsite");
    public static readonly UICommand CheckAndApplyTemplateModification = new("CheckAndApplyTemplateModification");
    public static readonly UICommand OnlineManual = new("OnlineManual");

    public static readonly UICommand ShowImageManagement = new("ShowImageManagement");
    public static readonly UICommand ShowFileManagement = new("ShowFileManagement");

    public static readonly UICommand OpenProjectFolderInWindowsFileExplorer = new("OpenProjectFolderInWindowsFileExplorer");
    public static readonly UICommand OpenLayoutFolderInWindowsFileExplorer = new("OpenLayoutFolderInWindowsFileExplorer");
    
    public static readonly UICommand ShowAttributes = new("ShowAttributes");
    public static readonly UICommand ShowShopArticles = new("ShowShopArticles");
    
    public static readonly UICommand ShowSearchFindForm = new("ShowSearchFindForm");

    public static readonly UICommand DeveloperLiveMode = new("DeveloperLiveMode");

    public static readonly UICommand ShowWidgets = new("ShowWidgets");

    public static readonly UICommand ShowLicensingWizard = new("ShowLicensingWizard");

    #region generic commands
    /// <summary>
    /// This is the only command in the generic region, and it carries nothing but the name
    /// "Generic", so any detail that tells one generic request from another has to travel outside
    /// the command object, for example in UICommandArgs values.
    /// </summary>
    public static readonly UICommand Generic = new("Generic");
    #endregion // generic commands
}
