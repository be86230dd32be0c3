-- SqlServer 数据库表结构（安装程序 ThreadCreatDb 执行，cms_ 换成表前缀）/ SQL Server schema run by the installer
CREATE TABLE [dbo].[cms_Ad] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [AdName] [nvarchar](255) NULL,
    [Link] [nvarchar](max) NULL,
    [FileUrl] [nvarchar](max) NULL,
    [Width] [int] NOT NULL DEFAULT 0,
    [Height] [int] NOT NULL DEFAULT 0,
    [Hits] [int] NOT NULL DEFAULT 0,
    [Order_id] [int] NOT NULL DEFAULT 0,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [Plan_id] [int] NOT NULL DEFAULT 0,
    [OpenBlank] [nvarchar](255) NULL,
    [Intro] [nvarchar](max) NULL,
    CONSTRAINT [PK_cms_Ad] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_AdPlan] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [ADPlanName] [nvarchar](255) NULL,
    [Carousel] [nvarchar](max) NULL,
    [IsShow] [bit] NOT NULL DEFAULT 0,
    [StartTime] [datetime] NULL,
    [EndTime] [datetime] NULL,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [Index] [nvarchar](255) NULL,
    CONSTRAINT [PK_cms_AdPlan] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_AdminGroup] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [GroupName] [nvarchar](255) NULL,
    [AddTime] [datetime] NULL,
    [Powerstr] [nvarchar](max) NULL,
    [PowerIdList] [nvarchar](max) NULL,
    [PowerLanguageId] [nvarchar](max) NULL,
    [WebGroup_Id] [nvarchar](255) NULL,
    [Language_Id] [nvarchar](255) NULL,
    CONSTRAINT [PK_cms_AdminGroup] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_AdminUser] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Username] [nvarchar](255) NULL,
    [Password] [nvarchar](255) NULL,
    [Addtime] [datetime] NULL,
    [Sex] [nvarchar](255) NULL,
    [Info] [nvarchar](max) NULL,
    [Logincounts] [int] NOT NULL DEFAULT 0,
    [Lastlogintime] [datetime] NULL,
    [Lastloginip] [nvarchar](255) NULL,
    [GroupId] [int] NOT NULL DEFAULT 0,
    [GroupName] [nvarchar](255) NULL,
    [DiyHeadMain] [nvarchar](max) NULL,
    CONSTRAINT [PK_cms_AdminUser] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Channel] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [ChannelName] [nvarchar](255) NULL,
    [Order_ID] [int] NOT NULL DEFAULT 0,
    [P_ID] [int] NOT NULL DEFAULT 0,
    [NodePath] [nvarchar](255) NULL,
    [ChildCount] [int] NOT NULL DEFAULT 0,
    [Module_ID] [int] NOT NULL DEFAULT 0,
    [DirName] [nvarchar](255) NULL,
    [Pic] [nvarchar](255) NULL,
    [Intro] [nvarchar](max) NULL,
    [PageTitle] [nvarchar](255) NULL,
    [Keywords] [nvarchar](max) NULL,
    [Description] [nvarchar](max) NULL,
    [PageType] [nvarchar](255) NULL,
    [PageHomeTemplate] [nvarchar](255) NULL,
    [PageListTemplate] [nvarchar](255) NULL,
    [PageDetailTemplate] [nvarchar](255) NULL,
    [RewriteList] [nvarchar](255) NULL,
    [RewriteDetail] [nvarchar](255) NULL,
    [ShowIndex] [bit] NOT NULL DEFAULT 0,
    [ShowAbout] [bit] NOT NULL DEFAULT 0,
    [IsShow] [bit] NOT NULL DEFAULT 0,
    [Addtime] [datetime] NULL,
    [AspxHomeFileName] [nvarchar](255) NULL,
    [AspxListFileName] [nvarchar](255) NULL,
    [AspxDetailFileName] [nvarchar](255) NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [IsSinglePage] [bit] NOT NULL DEFAULT 0,
    [IsSingleChannel] [bit] NOT NULL DEFAULT 0,
    [Index] [nvarchar](255) NULL,
    [ShowChildren] [bit] NOT NULL DEFAULT 0,
    [LastEditTime] [datetime] NULL,
    [ItemCount] [int] NOT NULL DEFAULT 0,
    [HtmlPageCount] [int] NOT NULL DEFAULT 0,
    [IsLabel] [bit] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_Channel] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Email] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Smtp] [nvarchar](255) NULL,
    [Emailname] [nvarchar](255) NULL,
    [Password] [nvarchar](255) NULL,
    [Port] [int] NOT NULL DEFAULT 0,
    [UserName] [nvarchar](255) NULL,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_Email] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_EmailSubscribe] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Email] [nvarchar](255) NULL,
    [NickName] [nvarchar](255) NULL,
    [Sex] [nvarchar](255) NULL,
    [Tel] [nvarchar](255) NULL,
    [Address] [nvarchar](255) NULL,
    [EmailType] [nvarchar](255) NULL,
    [IsClose] [bit] NOT NULL DEFAULT 0,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [Addtime] [datetime] NULL,
    CONSTRAINT [PK_cms_EmailSubscribe] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_EmailTemplate] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [TemplateName] [nvarchar](255) NULL,
    [TemplateType] [nvarchar](255) NULL,
    [TemplateAction] [nvarchar](255) NULL,
    [SendTitle] [nvarchar](255) NULL,
    [SendContent] [nvarchar](max) NULL,
    [IsUsed] [bit] NOT NULL DEFAULT 0,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_EmailTemplate] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_ErrorLog] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Url] [nvarchar](max) NULL,
    [Message] [nvarchar](max) NULL,
    [Source] [nvarchar](max) NULL,
    [Trace] [nvarchar](max) NULL,
    [Addtime] [datetime] NULL,
    [Ip] [nvarchar](255) NULL,
    [Agent] [nvarchar](max) NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_ErrorLog] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_ExpressTemplate] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [TemplateName] [nvarchar](255) NULL,
    [PicUrl] [nvarchar](255) NULL,
    [Config] [nvarchar](max) NULL,
    [IsUsed] [bit] NOT NULL DEFAULT 0,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_ExpressTemplate] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Files] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [FileName] [nvarchar](255) NULL,
    [FilePath] [nvarchar](255) NULL,
    [FileExt] [nvarchar](255) NULL,
    [FileSize] [bigint] NULL DEFAULT 0,
    [Folder_Id] [int] NOT NULL DEFAULT 0,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Addtime] [datetime] NULL,
    [OldName] [nvarchar](255) NULL,
    [KeepDay] [int] NOT NULL DEFAULT 0,
    [FileLen] [bigint] NULL DEFAULT 0,
    [Store] [nvarchar](255) NULL,
    [Alt] [int] NOT NULL DEFAULT 0,
    [Downloads] [int] NOT NULL DEFAULT 0,
    [Width] [int] NOT NULL DEFAULT 0,
    [Height] [int] NOT NULL DEFAULT 0,
    [IsImg] [bit] NOT NULL DEFAULT 0,
    [CIDList] [nvarchar](max) NULL,
    CONSTRAINT [PK_cms_Files] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Folder] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [FolderName] [nvarchar](255) NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Addtime] [datetime] NULL,
    CONSTRAINT [PK_cms_Folder] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Form] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Form_name] [nvarchar](255) NULL,
    [IsOpen] [bit] NOT NULL DEFAULT 0,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [NeedAudit] [bit] NOT NULL DEFAULT 0,
    [NeedReply] [bit] NOT NULL DEFAULT 0,
    [SuccessInfo] [nvarchar](max) NULL,
    [ErrorInfo] [nvarchar](max) NULL,
    [NoLogin] [bit] NOT NULL DEFAULT 0,
    [RefreshPage] [bit] NOT NULL DEFAULT 0,
    [TemplateSysType] [bit] NOT NULL DEFAULT 0,
    [TemplateHtml] [nvarchar](max) NULL,
    [TemplateCss] [nvarchar](max) NULL,
    [TemplateJs] [nvarchar](max) NULL,
    [SendEmail] [bit] NOT NULL DEFAULT 0,
    [EmailType] [int] NOT NULL DEFAULT 0,
    [EmailID] [int] NOT NULL DEFAULT 0,
    [EmailAddress] [nvarchar](max) NULL,
    [EmailField] [nvarchar](255) NULL,
    [EmailTitle] [nvarchar](255) NULL,
    [EmailSysBody] [bit] NOT NULL DEFAULT 0,
    [EmailBody] [nvarchar](max) NULL,
    [ShowField] [nvarchar](max) NULL,
    [ExportField] [nvarchar](max) NULL,
    [AssociateModule_ID] [int] NOT NULL DEFAULT 0,
    [AddIntegral] [int] NOT NULL DEFAULT 0,
    [NeedCode] [bit] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_Form] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Form_Content] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Form_Id] [int] NOT NULL DEFAULT 0,
    [Addtime] [datetime] NULL,
    [Ip] [nvarchar](255) NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [User_Id] [int] NOT NULL DEFAULT 0,
    [UserName] [nvarchar](255) NULL,
    [Reply] [nvarchar](max) NULL,
    [ReplyTime] [datetime] NULL,
    [IsAudit] [bit] NOT NULL DEFAULT 0,
    [Content_ID] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_Form_Content] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Form_Field] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Form_ID] [int] NOT NULL DEFAULT 0,
    [DesTitle] [nvarchar](255) NULL,
    [FieldType] [nvarchar](255) NULL,
    [Addtime] [datetime] NULL,
    [FieldName] [nvarchar](255) NULL,
    [Tips] [nvarchar](max) NULL,
    [Values] [nvarchar](max) NULL,
    [ErrorTips] [nvarchar](max) NULL,
    [IsShow] [bit] NOT NULL DEFAULT 0,
    [Order_ID] [int] NOT NULL DEFAULT 0,
    [IsNull] [bit] NOT NULL DEFAULT 0,
    [Height] [int] NOT NULL DEFAULT 0,
    [Width] [int] NOT NULL DEFAULT 0,
    [Webgroup_id] [int] NOT NULL DEFAULT 0,
    [Language_id] [int] NOT NULL DEFAULT 0,
    [DateFormat] [nvarchar](255) NULL,
    CONSTRAINT [PK_cms_Form_Field] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Form_Value] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Form_ID] [int] NOT NULL DEFAULT 0,
    [Content_ID] [int] NOT NULL DEFAULT 0,
    [Field_ID] [int] NOT NULL DEFAULT 0,
    [Field_Value] [nvarchar](max) NULL,
    [Field_Name] [nvarchar](255) NULL,
    CONSTRAINT [PK_cms_Form_Value] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Im] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Im_Name] [nvarchar](255) NULL,
    [Im_Type] [nvarchar](255) NULL,
    [Im_Style] [nvarchar](255) NULL,
    [Im_Account] [nvarchar](255) NULL,
    [Im_Alt] [nvarchar](255) NULL,
    [Im_Html] [nvarchar](max) NULL,
    [IsShow] [bit] NOT NULL DEFAULT 0,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [Order_id] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_Im] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_KeywordGroup] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [PageTitle] [nvarchar](255) NULL,
    [GroupName] [nvarchar](255) NULL,
    [Keywords] [nvarchar](max) NULL,
    [Description] [nvarchar](max) NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [Addtime] [datetime] NULL,
    CONSTRAINT [PK_cms_KeywordGroup] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Label] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [LblName] [nvarchar](255) NULL,
    [LblXml] [nvarchar](max) NULL,
    [LblType] [nvarchar](255) NULL,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_Label] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Language] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [WebGroup_ID] [int] NOT NULL DEFAULT 0,
    [LanguageName] [nvarchar](255) NULL,
    [LanguageMark] [nvarchar](255) NULL,
    [LanguagePath] [nvarchar](255) NULL,
    [Addtime] [datetime] NULL,
    [TemplateId] [int] NOT NULL DEFAULT 0,
    [IsDefault] [bit] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_Language] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_LanguageField] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Mark] [nvarchar](255) NULL,
    [Tip] [nvarchar](255) NULL,
    [Values] [nvarchar](max) NULL,
    [Addtime] [datetime] NULL,
    [Language_ID] [int] NOT NULL DEFAULT 0,
    [WebGroup_ID] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_LanguageField] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Link] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [LinkName] [nvarchar](255) NULL,
    [Url] [nvarchar](max) NULL,
    [Logo] [nvarchar](255) NULL,
    [Type] [nvarchar](255) NULL,
    [IsShow] [bit] NOT NULL DEFAULT 0,
    [Order_Id] [int] NOT NULL DEFAULT 0,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_Link] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Module] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Module_Name] [nvarchar](255) NULL,
    [Index] [nvarchar](255) NULL,
    [IsOpen] [bit] NOT NULL DEFAULT 0,
    [Addtime] [datetime] NULL,
    [Order_ID] [int] NOT NULL DEFAULT 0,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [ModuleType] [nvarchar](255) NULL,
    [ContentXml] [nvarchar](max) NULL,
    [AssociateModule_ID] [int] NOT NULL DEFAULT 0,
    [ShowField] [nvarchar](max) NULL,
    CONSTRAINT [PK_cms_Module] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Module_Content] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Title] [nvarchar](255) NULL,
    [ThumbPic] [nvarchar](255) NULL,
    [ProductNo] [nvarchar](255) NULL,
    [Price] [float] NULL DEFAULT 0,
    [Content] [nvarchar](max) NULL,
    [Summary] [nvarchar](max) NULL,
    [Author] [nvarchar](255) NULL,
    [CopyFrom] [nvarchar](255) NULL,
    [IsRecommend] [bit] NOT NULL DEFAULT 0,
    [IsHot] [bit] NOT NULL DEFAULT 0,
    [IsColor] [nvarchar](255) NULL,
    [IsTop] [bit] NOT NULL DEFAULT 0,
    [PageTitle] [nvarchar](255) NULL,
    [Keywords] [nvarchar](max) NULL,
    [Description] [nvarchar](max) NULL,
    [Channel_ID] [int] NOT NULL DEFAULT 0,
    [Content_ID] [int] NOT NULL DEFAULT 0,
    [Module_ID] [int] NOT NULL DEFAULT 0,
    [AboutChannel_ID] [nvarchar](max) NULL,
    [AddTime] [datetime] NULL,
    [EditTime] [datetime] NULL,
    [AboutList_ID] [nvarchar](max) NULL,
    [Hits] [int] NOT NULL DEFAULT 0,
    [OutUrl] [nvarchar](max) NULL,
    [PageName] [nvarchar](255) NULL,
    [Template] [nvarchar](255) NULL,
    [Order_ID] [int] NOT NULL DEFAULT 0,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [IsSinglePage] [bit] NOT NULL DEFAULT 0,
    [IsShow] [bit] NOT NULL DEFAULT 0,
    [IsPic] [bit] NOT NULL DEFAULT 0,
    [FilePath] [nvarchar](255) NULL,
    [SyncContent_ID] [int] NOT NULL DEFAULT 0,
    [Attachment] [nvarchar](max) NULL,
    CONSTRAINT [PK_cms_Module_Content] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Module_Field] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Module_ID] [int] NOT NULL DEFAULT 0,
    [DesTitle] [nvarchar](255) NULL,
    [FieldType] [nvarchar](255) NULL,
    [FileType] [nvarchar](255) NULL,
    [Addtime] [datetime] NULL,
    [FieldName] [nvarchar](255) NULL,
    [Tips] [nvarchar](max) NULL,
    [Values] [nvarchar](max) NULL,
    [OpenRegex] [nvarchar](255) NULL,
    [RegexHtml] [nvarchar](max) NULL,
    [ErrorTips] [nvarchar](max) NULL,
    [Height] [int] NOT NULL DEFAULT 0,
    [Width] [int] NOT NULL DEFAULT 0,
    [CanSearch] [bit] NOT NULL DEFAULT 0,
    [IsShow] [bit] NOT NULL DEFAULT 0,
    [Order_ID] [int] NOT NULL DEFAULT 0,
    [UsedTag] [bit] NOT NULL DEFAULT 0,
    [DateFormat] [nvarchar](255) NULL,
    [IsNull] [bit] NOT NULL DEFAULT 0,
    [FileAgreeCount] [int] NOT NULL DEFAULT 0,
    [Language_ID] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_Module_Field] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Module_Price] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Content_ID] [int] NOT NULL DEFAULT 0,
    [UserType_ID] [int] NOT NULL DEFAULT 0,
    [Price] [float] NULL DEFAULT 0,
    [Channel_ID] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_Module_Price] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Module_Value] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Content_ID] [int] NOT NULL DEFAULT 0,
    [Field_ID] [int] NOT NULL DEFAULT 0,
    [Channel_ID] [int] NOT NULL DEFAULT 0,
    [Field_Value] [nvarchar](max) NULL,
    CONSTRAINT [PK_cms_Module_Value] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Order] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [NO] [nvarchar](255) NULL,
    [ProductPrice] [float] NULL DEFAULT 0,
    [TotalPrice] [float] NULL DEFAULT 0,
    [ExpressPrice] [int] NOT NULL DEFAULT 0,
    [IsInsured] [bit] NOT NULL DEFAULT 0,
    [InsuredPrice] [float] NULL DEFAULT 0,
    [Payfees] [float] NULL DEFAULT 0,
    [UserName] [nvarchar](255) NULL,
    [TrueName] [nvarchar](255) NULL,
    [Tel] [nvarchar](255) NULL,
    [Phone] [nvarchar](255) NULL,
    [Fax] [nvarchar](255) NULL,
    [Zip] [nvarchar](255) NULL,
    [Email] [nvarchar](255) NULL,
    [Province] [nvarchar](255) NULL,
    [City] [nvarchar](255) NULL,
    [Area] [nvarchar](255) NULL,
    [Address] [nvarchar](255) NULL,
    [PayTypeID] [int] NOT NULL DEFAULT 0,
    [PayTypeName] [nvarchar](255) NULL,
    [Message] [nvarchar](max) NULL,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [User_Id] [int] NOT NULL DEFAULT 0,
    [Status] [int] NOT NULL DEFAULT 0,
    [StatusName] [nvarchar](255) NULL,
    [StatusInfo] [nvarchar](max) NULL,
    [SendTypeID] [int] NOT NULL DEFAULT 0,
    [SendTypeName] [nvarchar](255) NULL,
    [SendTime] [nvarchar](255) NULL,
    [InvoiceTop] [nvarchar](255) NULL,
    [InvoiceInfo] [nvarchar](max) NULL,
    [IsPay] [bit] NOT NULL DEFAULT 0,
    [IsSend] [bit] NOT NULL DEFAULT 0,
    [Bank] [nvarchar](255) NULL,
    [BuyType] [nvarchar](255) NULL,
    CONSTRAINT [PK_cms_Order] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Order_PayInfo] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Order_Id] [int] NOT NULL DEFAULT 0,
    [Order_No] [nvarchar](255) NULL,
    [Order_Price] [float] NULL DEFAULT 0,
    [PayCardNo] [nvarchar](255) NULL,
    [PayBrank] [nvarchar](255) NULL,
    [PayContent] [nvarchar](255) NULL,
    [PayTime] [datetime] NULL,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [User_Id] [int] NOT NULL DEFAULT 0,
    [AdminUserName] [nvarchar](255) NULL,
    [PaySn] [nvarchar](255) NULL,
    [PayType] [nvarchar](255) NULL,
    CONSTRAINT [PK_cms_Order_PayInfo] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Order_PayType] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [PayType] [nvarchar](255) NULL,
    [PayName] [nvarchar](255) NULL,
    [Content] [nvarchar](max) NULL,
    [IsGetPay] [bit] NOT NULL DEFAULT 0,
    [Payfees] [float] NULL DEFAULT 0,
    [PayCode] [nvarchar](max) NULL,
    [IsUsed] [bit] NOT NULL DEFAULT 0,
    [PayVersion] [nvarchar](255) NULL,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [Order_ID] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_Order_PayType] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Order_Product] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Order_Id] [int] NOT NULL DEFAULT 0,
    [Order_No] [nvarchar](255) NULL,
    [ProductId] [int] NOT NULL DEFAULT 0,
    [ProductNo] [nvarchar](255) NULL,
    [ProductName] [nvarchar](255) NULL,
    [ProductNum] [int] NOT NULL DEFAULT 0,
    [UnitPrice] [float] NULL DEFAULT 0,
    [TotalPrice] [float] NULL DEFAULT 0,
    CONSTRAINT [PK_cms_Order_Product] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Order_SendInfo] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Order_Id] [int] NOT NULL DEFAULT 0,
    [Order_No] [nvarchar](255) NULL,
    [ExpressCompany] [nvarchar](255) NULL,
    [Express_Price] [int] NOT NULL DEFAULT 0,
    [SendNo] [nvarchar](255) NULL,
    [SendContent] [nvarchar](max) NULL,
    [SendTime] [datetime] NULL,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [User_Id] [int] NOT NULL DEFAULT 0,
    [AdminUserName] [nvarchar](255) NULL,
    [SendType] [nvarchar](255) NULL,
    CONSTRAINT [PK_cms_Order_SendInfo] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Order_SendType] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [TypeName] [nvarchar](255) NULL,
    [Content] [nvarchar](max) NULL,
    [Price] [int] NOT NULL DEFAULT 0,
    [OwerPrice] [int] NOT NULL DEFAULT 0,
    [IsGetPay] [bit] NOT NULL DEFAULT 0,
    [IsInsured] [bit] NOT NULL DEFAULT 0,
    [InsuredPrice] [int] NOT NULL DEFAULT 0,
    [IsUsed] [bit] NOT NULL DEFAULT 0,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [Order_ID] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_Order_SendType] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_SendMail] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [Title] [nvarchar](255) NULL,
    [Content] [nvarchar](max) NULL,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_SendMail] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_SendMailHistory] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [SendMail_Id] [int] NOT NULL DEFAULT 0,
    [SendMail_Title] [nvarchar](255) NULL,
    [EmailType] [nvarchar](255) NULL,
    [DiyEmail] [nvarchar](max) NULL,
    [IsStart] [bit] NOT NULL DEFAULT 0,
    [IsOver] [bit] NOT NULL DEFAULT 0,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [Email_Id] [int] NOT NULL DEFAULT 0,
    [IntervalTime] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_SendMailHistory] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_SendMailReturn] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [SendMail_Id] [int] NOT NULL DEFAULT 0,
    [History_Id] [int] NOT NULL DEFAULT 0,
    [Email] [nvarchar](255) NULL,
    [IsSend] [bit] NOT NULL DEFAULT 0,
    [IsError] [bit] NOT NULL DEFAULT 0,
    [SendTime] [datetime] NULL,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_SendMailReturn] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_SysLog] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [AdminUser] [nvarchar](255) NULL,
    [Action] [nvarchar](255) NULL,
    [Message] [nvarchar](max) NULL,
    [Addtime] [datetime] NULL,
    [Ip] [nvarchar](255) NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_SysLog] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Tag] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [TagName] [nvarchar](255) NULL,
    [TagTitle] [nvarchar](255) NULL,
    [TagLink] [nvarchar](255) NULL,
    [TagTarget] [nvarchar](255) NULL,
    [TagCount] [int] NOT NULL DEFAULT 0,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [Addtime] [datetime] NULL,
    [Order_Id] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_Tag] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Task] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [TaskName] [nvarchar](255) NULL,
    [DayOfMonth] [int] NOT NULL DEFAULT 0,
    [DayOfWeek] [int] NOT NULL DEFAULT 0,
    [Hour] [int] NOT NULL DEFAULT 0,
    [Minute] [int] NOT NULL DEFAULT 0,
    [AddTime] [datetime] NULL,
    [LastTime] [datetime] NULL,
    [TaskType] [nvarchar](255) NULL,
    [TaskXml] [nvarchar](max) NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_Task] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_Template] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [TemplateName] [nvarchar](255) NULL,
    [TemplatePath] [nvarchar](255) NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_Template] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_User] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [UserName] [nvarchar](255) NULL,
    [Password] [nvarchar](255) NULL,
    [Avatar] [nvarchar](255) NULL,
    [NickName] [nvarchar](255) NULL,
    [Sex] [nvarchar](255) NULL,
    [Email] [nvarchar](255) NULL,
    [QQ] [nvarchar](255) NULL,
    [Msn] [nvarchar](255) NULL,
    [Tel] [nvarchar](255) NULL,
    [Phone] [nvarchar](255) NULL,
    [Fax] [nvarchar](255) NULL,
    [Zip] [nvarchar](255) NULL,
    [Province] [nvarchar](255) NULL,
    [City] [nvarchar](255) NULL,
    [Area] [nvarchar](255) NULL,
    [Address] [nvarchar](255) NULL,
    [Birthday] [nvarchar](255) NULL,
    [SafeEmail] [nvarchar](255) NULL,
    [SafeQuestion] [nvarchar](255) NULL,
    [SafeAnswer] [nvarchar](255) NULL,
    [Profile] [nvarchar](max) NULL,
    [Degree] [nvarchar](255) NULL,
    [Office] [nvarchar](255) NULL,
    [Company] [nvarchar](255) NULL,
    [Industry] [nvarchar](255) NULL,
    [Marry] [nvarchar](255) NULL,
    [IdCard] [nvarchar](255) NULL,
    [Ethnic] [nvarchar](255) NULL,
    [Political] [nvarchar](255) NULL,
    [Blood] [nvarchar](255) NULL,
    [Height] [nvarchar](255) NULL,
    [Weight] [nvarchar](255) NULL,
    [SafeCode] [nvarchar](255) NULL,
    [SafeCodeTime] [datetime] NULL,
    [Integral] [int] NOT NULL DEFAULT 0,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [LastLoginIp] [nvarchar](255) NULL,
    [LastLoginTime] [datetime] NULL,
    [LoginCount] [int] NOT NULL DEFAULT 0,
    [IsClose] [bit] NOT NULL DEFAULT 0,
    [IsGag] [bit] NOT NULL DEFAULT 0,
    [IsAct] [bit] NOT NULL DEFAULT 0,
    [Balance] [float] NULL DEFAULT 0,
    [ConsumeMoney] [float] NULL DEFAULT 0,
    [ConsumeIntegral] [int] NOT NULL DEFAULT 0,
    [TypeID] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_User] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_UserConsume] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [User_ID] [int] NOT NULL DEFAULT 0,
    [AddTime] [datetime] NULL,
    [Money] [float] NULL DEFAULT 0,
    [IncomePayout] [int] NOT NULL DEFAULT 0,
    [MoneyType] [int] NOT NULL DEFAULT 0,
    [Bank] [nvarchar](255) NULL,
    [OrderID] [int] NOT NULL DEFAULT 0,
    [Intro] [nvarchar](max) NULL,
    [AdminuserName] [nvarchar](255) NULL,
    [IP] [nvarchar](255) NULL,
    [IsConsume] [bit] NOT NULL DEFAULT 0,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_UserConsume] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_UserGroup] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [GroupName] [nvarchar](255) NULL,
    [Index] [nvarchar](255) NULL,
    [Integral] [int] NOT NULL DEFAULT 0,
    [IsUsed] [bit] NOT NULL DEFAULT 0,
    [Addtime] [datetime] NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_UserGroup] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_UserIntegral] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [User_ID] [int] NOT NULL DEFAULT 0,
    [AddTime] [datetime] NULL,
    [Integral] [int] NOT NULL DEFAULT 0,
    [IncomePayout] [int] NOT NULL DEFAULT 0,
    [From_ID] [int] NOT NULL DEFAULT 0,
    [From_Type] [nvarchar](255) NULL,
    [Intro] [nvarchar](max) NULL,
    [AdminuserName] [nvarchar](255) NULL,
    [IP] [nvarchar](255) NULL,
    [IsConsume] [bit] NOT NULL DEFAULT 0,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_UserIntegral] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_UserType] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [TypeName] [nvarchar](255) NULL,
    [Addtime] [datetime] NULL,
    [IsUsed] [bit] NOT NULL DEFAULT 0,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    CONSTRAINT [PK_cms_UserType] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_WebConfig] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [WebGroup_Id] [int] NOT NULL DEFAULT 0,
    [Language_Id] [int] NOT NULL DEFAULT 0,
    [Type] [nvarchar](255) NULL,
    [Xml] [nvarchar](max) NULL,
    CONSTRAINT [PK_cms_WebConfig] PRIMARY KEY CLUSTERED ([ID])
)
GO
CREATE TABLE [dbo].[cms_WebGroup] (
    [ID] [int] IDENTITY(1,1) NOT NULL,
    [WebName] [nvarchar](255) NULL,
    [WebUrl] [nvarchar](255) NULL,
    [WebFolder] [nvarchar](255) NULL,
    [IsClosed] [bit] NOT NULL DEFAULT 0,
    [WebManagePath] [nvarchar](255) NULL,
    [PageType] [nvarchar](255) NULL,
    [Addtime] [datetime] NULL,
    [ICP] [nvarchar](255) NULL,
    [Tongji] [nvarchar](255) NULL,
    CONSTRAINT [PK_cms_WebGroup] PRIMARY KEY CLUSTERED ([ID])
)
GO
