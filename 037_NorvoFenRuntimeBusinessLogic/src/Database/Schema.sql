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
    [Active] BIT NOT NULL DEFAULT 1,
    [Visible] BIT NOT NULL DEFAULT 1,
    [HideInTree] BIT NOT NULL DEFAULT 0,
    [OrderPosition] INT NOT NULL DEFAULT 0,
    [Language2] NVARCHAR(20) NULL,
    [ProjectFolderTemplatePageID] INT NOT NULL DEFAULT 0,
    [BuildState] INT NOT NULL DEFAULT 0,
    [PreviewBuildState] INT NOT NULL DEFAULT 0,
    [CreateDate] DATETIME NULL,
    [ModifyDate] DATETIME NULL,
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
    CONSTRAINT [PK_Attribute] PRIMARY KEY ([ID])
)
