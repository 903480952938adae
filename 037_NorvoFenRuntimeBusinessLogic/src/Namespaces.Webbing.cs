// Namespaces of 037 (website, folders, settings and common areas) that 022 NorvoFen.Main imports without using a
// type from them: each holds only an internal marker that makes the namespace exist. Names that would hide another
// namespace for code of 037 (Webbing.Layouts, Webbing.Projects.Pages, RuntimeBusinessLogic.Misc/Settings) are left out.

namespace NorvoFen.RuntimeBusinessLogic.Common.SiteStructure.Folders
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Database.UserInterface
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.MiscRuntimeHelpers
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Accounting
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Args.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Args.Core.Assets
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Args.Core.Holistics
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Args.EventArgs
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Args.Helpers
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Articles
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Articles.Structure
{
    internal static class NamespaceMarker
    {
    }
}


namespace NorvoFen.RuntimeBusinessLogic.Webbing.AttachableWidget
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Authors
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Authors.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Authors.SecurityLockers.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Authors.SecurityLockers.Intern
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Authors.SecurityLockers.Primary
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Authors.SecurityLockers.Primary.Placeholders
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Backlinks.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Base.MainOperations
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Base.WysiwygHtmlTexts
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Bodies.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Bodies.Enclosures.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.BuildingRendering
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Codes
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Collections
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Common
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Content.Traffic
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Controls
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Dictionaries
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Editing
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Editors
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Extensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Fields
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Files
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Gallery
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Globals
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Handling
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Holistics.Structures
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Holistics.Structures.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Holistics.Structures.Dialogs.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Holistics.Structures.Logging
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Holistics.Structures.Managers
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Holistics.Structures.Processing
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Holistics.Structures.Validation
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Implementation.Images
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Isolation.Backends
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Languages.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Languages.Cultures
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Languages.Translation
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Locking
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Markings.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Materials
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Messages
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Objects
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageLayout.SectionBox.Impls
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages.PageHelpers
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages.PageHelpers.New.Creation
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages.Structure
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages.Tools
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Presentation.DataProtection
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Printing
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Processes.CacheUpdating
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Articles
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Cloud
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Containers
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.InlineEditing
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Management
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ParagraphColumns
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Paragraphs
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Preparing
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Tools
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings.WebProtocolHosting.Ssl
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Searching.SearchSpot
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Searching.SearchSpot.Items
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Service.New
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Services
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.SiteCommons
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Sitemap.Tools
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Sites
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Source.Database
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Source.File
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Source.Form
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Source.Urls
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.SpecialAreas.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Stateless
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Structure
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Stylesheets
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Synchronization.Intern.Notifications
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Syntax.CodeAnalysing
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Syntax.CodeAnalysing.Contents
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Syntax.CodeAnalysing.Controllers
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Syntax.CodeAnalysing.Statements
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Syntax.Comparing
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Tabular
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Tabular.ReportListParts
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Api.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Api.Core.Highlights
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Api.Localization
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Api.Properties.Results.Processing
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Api.Sorting
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Configuration
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Core.Paging
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Core.Processing
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Events.Processing
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Holistics
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Holistics.Parameters
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Processing.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Renderers
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Renderers.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Renderers.Flags
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Renderers.Fragments
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Renderers.Processing.Basic
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Renderers.Processing.Details
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Resolving.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Tenant
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.Appointments
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Tools
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Tools.LicenseChecking
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Trees
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Validating.Authors
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Validating.Common
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Variables
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.WebProjects
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.WholeBasicOperations.Input
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Project
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Project.Export
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Project.Specification
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Project.WebProject
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Settings
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Settings.Authorization
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Settings.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Settings.Primary.ShortcodePlaceholders.Managers
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Settings.ShortcodePlaceholders.Controllers
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Settings.ShortcodePlaceholders.Entities
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Settings.ShortcodePlaceholders.Entities.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Settings.ShortcodePlaceholders.Managers
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Settings.Shortcuts
{
    internal static class NamespaceMarker
    {
    }
}
