-- The database of a website project (content.sdf), created with a new project. T-SQL of SQL Server
-- Compact; one statement per block, blocks separated by a line that holds only "GO".
CREATE TABLE [Page] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ObjectID] NVARCHAR(64) NULL,
    [ParentPageID] INT NOT NULL DEFAULT 0,
    [ProjectFolderID] INT NOT NULL DEFAULT 0,
    [IsProjectFolder] BIT NOT NULL DEFAULT 0,
    [Name] NVARCHAR(255) NOT NULL,
    [Title] NVARCHAR(500) NULL,
    [Description] NTEXT NULL,
    [FileName] NVARCHAR(255) NULL,
    [FolderName] NVARCHAR(255) NULL,
    [Folder] NVARCHAR(500) NULL,
    [FileType] NVARCHAR(50) NULL,
    [TargetUrl] NVARCHAR(1000) NULL,
    [TargetTarget] NVARCHAR(50) NULL,
    [TargetNoFollow] BIT NOT NULL DEFAULT 0,
    [SeoKeywords] NVARCHAR(1000) NULL,
    [MetaKeywords] NTEXT NULL,
    [SitemapFlag] BIT NOT NULL DEFAULT 1,
    [AlwaysBuild] BIT NOT NULL DEFAULT 0,
    [CssClass] NVARCHAR(255) NULL,
    [InlineCss] NTEXT NULL,
    [Active] BIT NOT NULL DEFAULT 1,
    [ActiveBegin] DATETIME NULL,
    [ActiveEnd] DATETIME NULL,
    [Visible] BIT NOT NULL DEFAULT 1,
    [HideInTree] BIT NOT NULL DEFAULT 0,
    [OrderPosition] INT NOT NULL DEFAULT 0,
    [Language2] NVARCHAR(20) NULL,
    [ProjectFolderTemplatePageID] INT NOT NULL DEFAULT 0,
    [BuildState] INT NOT NULL DEFAULT 0,
    [PreviewBuildState] INT NOT NULL DEFAULT 0,
    [CreateDate] DATETIME NULL,
    [ModifyDate] DATETIME NULL,
    [FieldValues] NTEXT NULL,
    CONSTRAINT [PK_Page] PRIMARY KEY ([ID])
)
GO
CREATE INDEX [IX_Page_ParentPageID] ON [Page] ([ParentPageID])
GO
CREATE TABLE [PageUrlRewriteInfo] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [PageID] INT NOT NULL,
    [UrlName] NVARCHAR(500) NOT NULL,
    [CreateDate] DATETIME NULL,
    CONSTRAINT [PK_PageUrlRewriteInfo] PRIMARY KEY ([ID])
)
GO
CREATE TABLE [User] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [SamName] NVARCHAR(255) NOT NULL,
    [DomainName] NVARCHAR(255) NULL,
    [Name] NVARCHAR(255) NULL,
    [EMail] NVARCHAR(255) NULL,
    [Password] NVARCHAR(255) NULL,
    [CategoryName] NVARCHAR(255) NULL,
    [Active] BIT NOT NULL DEFAULT 1,
    [IsActiveDirectoryUser] BIT NOT NULL DEFAULT 0,
    [IsAdministrator] BIT NOT NULL DEFAULT 0,
    [IsWebMaster] BIT NOT NULL DEFAULT 0,
    [IsShopMaster] BIT NOT NULL DEFAULT 0,
    [ImportSourceGuid] NVARCHAR(40) NULL,
    CONSTRAINT [PK_User] PRIMARY KEY ([ID])
)
GO
CREATE TABLE [UserGroup] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [Name] NVARCHAR(255) NOT NULL,
    [CategoryName] NVARCHAR(255) NULL,
    [Role] INT NOT NULL DEFAULT 0,
    [Active] BIT NOT NULL DEFAULT 1,
    [IsActiveDirectoryGroup] BIT NOT NULL DEFAULT 0,
    [ImportSourceGuid] NVARCHAR(40) NULL,
    CONSTRAINT [PK_UserGroup] PRIMARY KEY ([ID])
)
GO
CREATE TABLE [UserMembership] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [UserID] INT NOT NULL,
    [UserGroupID] INT NOT NULL,
    CONSTRAINT [PK_UserMembership] PRIMARY KEY ([ID])
)
GO
CREATE TABLE [PagePermission] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [PageID] INT NOT NULL,
    [UserGroupID] INT NOT NULL,
    [Permissions] INT NOT NULL DEFAULT 0,
    [Entail] BIT NOT NULL DEFAULT 0,
    CONSTRAINT [PK_PagePermission] PRIMARY KEY ([ID])
)
GO
CREATE TABLE [Attribute] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [PageID] INT NOT NULL DEFAULT 0,
    [Name] NVARCHAR(255) NOT NULL,
    [Value] NTEXT NULL,
    [Entail] BIT NOT NULL DEFAULT 1,
    [CategoryName] NVARCHAR(255) NULL,
    [UIName] NVARCHAR(255) NULL,
    [OrderPosition] INT NOT NULL DEFAULT 0,
    [IsTemplateAttribute] BIT NOT NULL DEFAULT 0,
    [HiddenIn] INT NOT NULL DEFAULT 0,
    [FieldStyle] NTEXT NULL,
    CONSTRAINT [PK_Attribute] PRIMARY KEY ([ID])
)
GO
-- Page content and assets (Webbing.PageContent, Webbing.Assets): a page holds containers, a container
-- paragraphs, a paragraph columns, a column articles ([PageItem]); assets are the project's images and files in
-- categories.
CREATE TABLE [Container] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ObjectID] NVARCHAR(64) NULL,
    [PageID] INT NOT NULL,
    [AreaName] NVARCHAR(255) NULL,
    [OrderPosition] INT NOT NULL DEFAULT 0,
    [CssClass] NVARCHAR(500) NULL,
    [InlineCss] NTEXT NULL,
    [TargetContainerID] INT NOT NULL DEFAULT 0,
    [FieldValues] NTEXT NULL,
    CONSTRAINT [PK_Container] PRIMARY KEY ([ID])
)
GO
CREATE INDEX [IX_Container_PageID] ON [Container] ([PageID])
GO
CREATE TABLE [Paragraph] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ObjectID] NVARCHAR(64) NULL,
    [PageID] INT NOT NULL,
    [ContainerID] INT NOT NULL,
    [AreaName] NVARCHAR(255) NULL,
    [OrderPosition] INT NOT NULL DEFAULT 0,
    [CssClass] NVARCHAR(500) NULL,
    [InlineCss] NTEXT NULL,
    [TargetParagraphID] INT NOT NULL DEFAULT 0,
    [FieldValues] NTEXT NULL,
    CONSTRAINT [PK_Paragraph] PRIMARY KEY ([ID])
)
GO
CREATE INDEX [IX_Paragraph_PageID] ON [Paragraph] ([PageID])
GO
CREATE TABLE [ParagraphColumn] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ObjectID] NVARCHAR(64) NULL,
    [PageID] INT NOT NULL,
    [ContainerID] INT NOT NULL,
    [ParagraphID] INT NOT NULL,
    [AreaName] NVARCHAR(255) NULL,
    [OrderPosition] INT NOT NULL DEFAULT 0,
    [CssClass] NVARCHAR(500) NULL,
    [InlineCss] NTEXT NULL,
    [TargetParagraphColumnID] INT NOT NULL DEFAULT 0,
    [FieldValues] NTEXT NULL,
    CONSTRAINT [PK_ParagraphColumn] PRIMARY KEY ([ID])
)
GO
CREATE INDEX [IX_ParagraphColumn_PageID] ON [ParagraphColumn] ([PageID])
GO
CREATE TABLE [PageItem] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ObjectID] NVARCHAR(64) NULL,
    [PageID] INT NOT NULL,
    [ContainerID] INT NOT NULL,
    [ParagraphID] INT NOT NULL,
    [ParagraphColumnID] INT NOT NULL,
    [AreaName] NVARCHAR(255) NULL,
    [OrderPosition] INT NOT NULL DEFAULT 0,
    [CssClass] NVARCHAR(500) NULL,
    [InlineCss] NTEXT NULL,
    [Name] NVARCHAR(500) NULL,
    [Index] NVARCHAR(500) NULL,
    [StyleName] NVARCHAR(255) NULL,
    [EditorType] INT NOT NULL DEFAULT 0,
    [ItemTemplateName] NVARCHAR(255) NULL,
    [Active] BIT NOT NULL DEFAULT 1,
    [AlwaysBuild] BIT NOT NULL DEFAULT 0,
    [ActiveBegin] DATETIME NULL,
    [ActiveEnd] DATETIME NULL,
    [RssFlag] BIT NOT NULL DEFAULT 0,
    [Excerpt] NTEXT NULL,
    [TargetArticleID] INT NOT NULL DEFAULT 0,
    [FieldValues] NTEXT NULL,
    [CreateDate] DATETIME NULL,
    [ModifyDate] DATETIME NULL,
    CONSTRAINT [PK_PageItem] PRIMARY KEY ([ID])
)
GO
CREATE INDEX [IX_PageItem_PageID] ON [PageItem] ([PageID])
GO
CREATE TABLE [AssetCategory] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ObjectID] NVARCHAR(64) NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Type] INT NOT NULL,
    [Name] NVARCHAR(255) NOT NULL,
    [UIName] NVARCHAR(255) NULL,
    [OrderPosition] INT NOT NULL DEFAULT 0,
    CONSTRAINT [PK_AssetCategory] PRIMARY KEY ([ID])
)
GO
CREATE TABLE [Asset] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ObjectID] NVARCHAR(255) NULL,
    [Type] INT NOT NULL,
    [CategoryID] INT NOT NULL DEFAULT 0,
    [Name] NVARCHAR(500) NULL,
    [Description] NTEXT NULL,
    [OrderPosition] INT NOT NULL DEFAULT 0,
    [Compression] INT NOT NULL DEFAULT 0,
    [SourceFileName] NVARCHAR(500) NULL,
    [WorkingCopyFileName] NVARCHAR(500) NULL,
    [VisualOutputFileName] NVARCHAR(500) NULL,
    [AlternativeVirtualRelativeOutputFolder] NVARCHAR(500) NULL,
    [LastImportedFilePath] NVARCHAR(1000) NULL,
    [Width] INT NOT NULL DEFAULT 0,
    [Height] INT NOT NULL DEFAULT 0,
    [IsNotDeletable] BIT NOT NULL DEFAULT 0,
    [DynamicSettings] NTEXT NULL,
    [CreateDate] DATETIME NULL,
    [ModifyDate] DATETIME NULL,
    CONSTRAINT [PK_Asset] PRIMARY KEY ([ID])
)
GO
-- Shop: one table per kind of shop object; [ParentID] is the object it belongs to
-- (0 for none), [Data] its values as JSON, written and read by Shop.Infrastructure.ShopStorage.
-- the shop's own settings (one row)
CREATE TABLE [ShopSettings] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopSettings] PRIMARY KEY ([ID])
)
GO
-- legal entities: sellers with language, currency, VAT rates
CREATE TABLE [ShopLegalEntity] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopLegalEntity] PRIMARY KEY ([ID])
)
GO
-- payment methods of a legal entity (ParentID)
CREATE TABLE [ShopPaymentMethod] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopPaymentMethod] PRIMARY KEY ([ID])
)
GO
-- shipment cost sets of a legal entity (ParentID)
CREATE TABLE [ShopShipmentCostSet] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopShipmentCostSet] PRIMARY KEY ([ID])
)
GO
-- shipment costs of a set (ParentID)
CREATE TABLE [ShopShipmentCost] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopShipmentCost] PRIMARY KEY ([ID])
)
GO
-- categories (ParentID = parent category, 0 at the top)
CREATE TABLE [ShopCategory] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopCategory] PRIMARY KEY ([ID])
)
GO
-- articles (products) with their language/currency entries
CREATE TABLE [ShopArticle] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopArticle] PRIMARY KEY ([ID])
)
GO
-- links of articles (ParentID) to categories
CREATE TABLE [ShopArticlesCategories] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopArticlesCategories] PRIMARY KEY ([ID])
)
GO
-- options of an article (ParentID)
CREATE TABLE [ShopArticleOption] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopArticleOption] PRIMARY KEY ([ID])
)
GO
-- values of an option (ParentID)
CREATE TABLE [ShopArticleOptionValue] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopArticleOptionValue] PRIMARY KEY ([ID])
)
GO
-- discount vouchers with their amounts per currency
CREATE TABLE [ShopDiscount] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopDiscount] PRIMARY KEY ([ID])
)
GO
-- articles and categories a discount (ParentID) is restricted to
CREATE TABLE [ShopDiscountRestriction] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopDiscountRestriction] PRIMARY KEY ([ID])
)
GO
-- pictures of an article (ParentID), image assets named by OID
CREATE TABLE [ShopArticleImage] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopArticleImage] PRIMARY KEY ([ID])
)
GO
-- variants of an article (ParentID): a combination of option values with its own number and prices
CREATE TABLE [ShopArticleVariant] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopArticleVariant] PRIMARY KEY ([ID])
)
GO
-- sets of article attributes (properties an article of the set shows)
CREATE TABLE [ShopArticleAttributeSet] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopArticleAttributeSet] PRIMARY KEY ([ID])
)
GO
-- attributes of a set (ParentID)
CREATE TABLE [ShopArticleAttribute] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopArticleAttribute] PRIMARY KEY ([ID])
)
GO
-- an article's (ParentID) values of its set's attributes
CREATE TABLE [ShopArticleAttributeValue] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopArticleAttributeValue] PRIMARY KEY ([ID])
)
GO
-- name/value settings of a page (area CSS of the page's template areas, the bad-URL fallback of a project folder)
CREATE TABLE [PageDynamicSetting] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [PageID] INT NOT NULL,
    [Name] NVARCHAR(255) NOT NULL,
    [Value] NTEXT NULL,
    CONSTRAINT [PK_PageDynamicSetting] PRIMARY KEY ([ID])
)
GO
CREATE INDEX [IX_PageDynamicSetting_PageID] ON [PageDynamicSetting] ([PageID])
GO
-- shop option values: a project's own value of a known option (Shop.Models.OptionValues), by key
CREATE TABLE [ShopOptionValue] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopOptionValue] PRIMARY KEY ([ID])
)
GO
-- shop texts: a project's own wording of a known text (Shop.Models.Texts), by key, per language
CREATE TABLE [ShopText] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [ParentID] INT NOT NULL DEFAULT 0,
    [Data] NTEXT NULL,
    CONSTRAINT [PK_ShopText] PRIMARY KEY ([ID])
)
GO
-- the publish queue: the files of a running (or failed) publish not sent yet (Publishing.PublishFileOperationJobInfo)
CREATE TABLE [PublishFileOperationJob] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [OperationType] INT NOT NULL DEFAULT 0,
    [RelativePath] NVARCHAR(1000) NULL,
    [AbsolutePath] NVARCHAR(2000) NULL,
    [Date] DATETIME NULL,
    [OriginalType] INT NOT NULL DEFAULT 0,
    [OriginalID] INT NOT NULL DEFAULT 0,
    [OriginalSubType] INT NOT NULL DEFAULT 0,
    [ProjectFolderID] INT NOT NULL DEFAULT 0,
    [UserReadableName] NVARCHAR(1000) NULL,
    [ImageCompressionType] INT NOT NULL DEFAULT 0,
    [IsPublishingAsset] BIT NOT NULL DEFAULT 0,
    [IsShopJob] BIT NOT NULL DEFAULT 0,
    [IsServerBackendJob] BIT NOT NULL DEFAULT 0,
    [IsWebFontJob] BIT NOT NULL DEFAULT 0,
    [Digest] NVARCHAR(100) NULL,
    [FileSize] BIGINT NOT NULL DEFAULT 0,
    CONSTRAINT [PK_PublishFileOperationJob] PRIMARY KEY ([ID])
)
GO
-- time planning reminders: a due date with a title, on a page, an article or general (Webbing.TimePlanning.Reminders)
CREATE TABLE [TimePlanningReminder] (
    [ID] INT IDENTITY(1,1) NOT NULL,
    [CreatedAt] DATETIME NULL,
    [Due] DATETIME NULL,
    [Title] NVARCHAR(1000) NULL,
    [Remarks] NTEXT NULL,
    [AssociationType] INT NOT NULL DEFAULT 0,
    [AssociationID] INT NOT NULL DEFAULT 0,
    [SecondaryAssociationType] INT NOT NULL DEFAULT 0,
    [SecondaryAssociationID] INT NOT NULL DEFAULT 0,
    CONSTRAINT [PK_TimePlanningReminder] PRIMARY KEY ([ID])
)
