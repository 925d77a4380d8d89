-- Schema of Data/SiteGenerator.sg (SQLite, read by the Jet stand-in in stubs/System.Data.OleDb) at database
-- version 31, the version PrinevikUpDateDatabase.DoUpdates (006) ends on, with the rows that code seeds.
-- Column 0 of each entity table is KeyTable and the other columns follow the entity's setWholeRow order;
-- each name is a property of the entity (an "Enum" prefix is dropped by PrinevikDBEntity.getValue).
-- Index names are "<table>_<name>" (SQLite's are global; the stand-in renames the upgrader's the same way).
-- The build (Prinevik.XSPData.csproj) creates the database from this file.
CREATE TABLE "AdSense" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "KeyAdSenseAccount" INTEGER,
  "KeyWebSite" INTEGER,
  "EnumAdSenseFormat" INTEGER,
  "IncludeImages" BIT,
  "ColorBorder" TEXT COLLATE NOCASE,
  "ColorBackground" TEXT COLLATE NOCASE,
  "ColorLink" TEXT COLLATE NOCASE,
  "ColorURL" TEXT COLLATE NOCASE,
  "ColorText" TEXT COLLATE NOCASE,
  "EnumAdSenseSpanStyle" INTEGER,
  "KeyAdSenseChannel" INTEGER
);
CREATE TABLE "AdSenseAccount" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "AccountName" TEXT COLLATE NOCASE,
  "Description" TEXT COLLATE NOCASE,
  "GoogleAdClient" TEXT COLLATE NOCASE,
  "GoogleUsername" TEXT COLLATE NOCASE,
  "GooglePassword" TEXT COLLATE NOCASE,
  "Imported" BIT
);
CREATE TABLE "AdSenseChannel" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "KeyAdSenseAccount" INTEGER,
  "ChannelName" TEXT COLLATE NOCASE,
  "ChannelCode" TEXT COLLATE NOCASE,
  "IsDefaultChannel" BIT
);
CREATE TABLE "AdSensePreset" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "KeyAdSenseAccount" INTEGER,
  "KeyAdSenseChannel" INTEGER,
  "KeyWebSite" INTEGER,
  "PresetName" TEXT COLLATE NOCASE,
  "EnumAdSenseFormat" INTEGER,
  "IncludeImages" BIT,
  "ColorBorder" TEXT COLLATE NOCASE,
  "ColorBackground" TEXT COLLATE NOCASE,
  "ColorLink" TEXT COLLATE NOCASE,
  "ColorURL" TEXT COLLATE NOCASE,
  "ColorText" TEXT COLLATE NOCASE,
  "EnumAdSenseSpanStyle" INTEGER
);
CREATE TABLE "Affiliate" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "Name" TEXT COLLATE NOCASE,
  "LinkUrl" TEXT COLLATE NOCASE,
  "CommissionNotes" TEXT COLLATE NOCASE,
  "OtherNotes" TEXT COLLATE NOCASE,
  "AffiliateUrl" TEXT COLLATE NOCASE,
  "Username" TEXT COLLATE NOCASE,
  "Password" TEXT COLLATE NOCASE,
  "Imported" BIT,
  "IsCode" BIT,
  "Code" TEXT COLLATE NOCASE
);
CREATE TABLE "Breadcrumb" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "KeyWebSite" INTEGER,
  "FontName" TEXT COLLATE NOCASE,
  "FontSize" TEXT COLLATE NOCASE,
  "FontColorNormal" TEXT COLLATE NOCASE,
  "FontColorHover" TEXT COLLATE NOCASE,
  "FontColorVisited" TEXT COLLATE NOCASE,
  "Separator" TEXT COLLATE NOCASE,
  "Align" TEXT COLLATE NOCASE,
  "Bold" BIT,
  "Underline" BIT,
  "ShowAtBodyTop" BIT,
  "ShowAtBodyBottom" BIT,
  "IncludeLinkOnLastElement" BIT,
  "UseFullPageNames" BIT,
  "IncludeTrailOnHomePage" BIT,
  "TextBeforeBreadCrumb" TEXT COLLATE NOCASE
);
CREATE TABLE "CodeLibrary" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "Name" TEXT COLLATE NOCASE,
  "Code" TEXT COLLATE NOCASE
);
CREATE TABLE "ExternalLink" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "KeyWebSite" INTEGER,
  "SortOrder" INTEGER,
  "Title" TEXT COLLATE NOCASE,
  "Url" TEXT COLLATE NOCASE,
  "Description" TEXT COLLATE NOCASE
);
CREATE TABLE "ImportPreset" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "KeyWebSite" INTEGER,
  "Description" TEXT COLLATE NOCASE,
  "MetaKeywords" TEXT COLLATE NOCASE,
  "EnumImportDescriptionOptions" INTEGER,
  "EnumImportKeywordOptions" INTEGER,
  "HtmlTop" TEXT COLLATE NOCASE,
  "HtmlTail" TEXT COLLATE NOCASE,
  "HtmlMiddle" TEXT COLLATE NOCASE,
  "AddTop" BIT,
  "AddMiddle" BIT,
  "AddBottom" BIT,
  "MpcHtml" TEXT COLLATE NOCASE,
  "MpcDescription" TEXT COLLATE NOCASE,
  "MpcKeywords" TEXT COLLATE NOCASE,
  "RandomImageDirectory" TEXT COLLATE NOCASE
);
CREATE TABLE "NavBarCategory" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "KeyWebSite" INTEGER,
  "MenuText" TEXT COLLATE NOCASE,
  "TopSpacing" INTEGER,
  "MenuPosition" INTEGER,
  "ShowOnMenu" BIT,
  "ShowOnSiteMap" BIT,
  "ShowOnBodyFooter" BIT,
  "ShowOnPageFooter" BIT,
  "Color" TEXT COLLATE NOCASE,
  "FontName" TEXT COLLATE NOCASE,
  "FontSize" TEXT COLLATE NOCASE,
  "Bold" BIT,
  "Underline" BIT,
  "Italic" BIT
);
CREATE TABLE "NavBarLink" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "KeyWebSite" INTEGER,
  "KeyWebPage_Parent" INTEGER,
  "MenuText" TEXT COLLATE NOCASE,
  "URL" TEXT COLLATE NOCASE,
  "KeyWebPage_Target" INTEGER,
  "KeyAffiliate_Target" INTEGER,
  "KeyRedirectPage_Target" INTEGER,
  "MenuPosition" INTEGER,
  "ShowOnMenu" BIT,
  "ShowOnSiteMap" BIT,
  "ShowOnBodyFooter" BIT,
  "ShowOnPageFooter" BIT,
  "SiteMapDesc" TEXT COLLATE NOCASE
);
CREATE TABLE "Popup" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "KeyWebSite" INTEGER,
  "Name" TEXT COLLATE NOCASE,
  "Title" TEXT COLLATE NOCASE,
  "Html" TEXT COLLATE NOCASE,
  "BgColor" TEXT COLLATE NOCASE,
  "EnumPopupType" INTEGER,
  "Height" INTEGER,
  "Width" INTEGER,
  "Delay" INTEGER,
  "BorderColor" TEXT COLLATE NOCASE,
  "EnumPopupPosition" INTEGER,
  "TitleVisible" BIT,
  "HeadingFont" TEXT COLLATE NOCASE,
  "HeadingTextColor" TEXT COLLATE NOCASE,
  "HeadingTextSize" TEXT COLLATE NOCASE,
  "WebPageKeys" TEXT COLLATE NOCASE,
  "SlideOn" BIT,
  "EnumShowOnce" INTEGER,
  "StopPageKeys" TEXT COLLATE NOCASE
);
CREATE TABLE "Project" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "Name" TEXT COLLATE NOCASE,
  "Description" TEXT COLLATE NOCASE,
  "Objectives" TEXT COLLATE NOCASE,
  "Notes" TEXT COLLATE NOCASE,
  "MetaKeyWords" TEXT COLLATE NOCASE,
  "DtGenerated" DATETIME,
  "DtModified" DATETIME,
  "NumberOfWebSitesDB" INTEGER,
  "NumberOfWebPagesDB" INTEGER
);
CREATE TABLE "PublishingDetail" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "KeyWebSite" INTEGER,
  "FtpServer" TEXT COLLATE NOCASE,
  "FtpUsername" TEXT COLLATE NOCASE,
  "FtpPassword" TEXT COLLATE NOCASE,
  "FtpDirectory" TEXT COLLATE NOCASE,
  "DomainName" TEXT COLLATE NOCASE,
  "HomeDirectory" TEXT COLLATE NOCASE,
  "HomePageName" TEXT COLLATE NOCASE,
  "HostName" TEXT COLLATE NOCASE,
  "HostUrl" TEXT COLLATE NOCASE,
  "HostSupportEmail" TEXT COLLATE NOCASE,
  "CostPayment" TEXT COLLATE NOCASE,
  "RegisteredWith" TEXT COLLATE NOCASE,
  "ControlPanelUrl" TEXT COLLATE NOCASE,
  "ControlPanelUsername" TEXT COLLATE NOCASE,
  "ControlPanelPassword" TEXT COLLATE NOCASE,
  "NameServer1" TEXT COLLATE NOCASE,
  "NameServer2" TEXT COLLATE NOCASE,
  "NameServer3" TEXT COLLATE NOCASE,
  "Pop3Server" TEXT COLLATE NOCASE,
  "SmtpServer" TEXT COLLATE NOCASE,
  "HostingNotes" TEXT COLLATE NOCASE,
  "DomainExpires" DATETIME,
  "PageLayoutCssFilename" TEXT COLLATE NOCASE,
  "CreateGoogleSiteMap" BIT,
  "CreateRobots" BIT,
  "CreateGoogleSiteMapFileName" TEXT COLLATE NOCASE,
  "UsePassiveMode" BIT,
  "EnumGoogleSitemapSetting" INTEGER,
  "CreateRobotsMetaTags" BIT
);
CREATE TABLE "PublishingResult" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "KeyWebSite" INTEGER,
  "DtPublished" DATETIME,
  "Results" TEXT COLLATE NOCASE,
  "FtpLog" TEXT COLLATE NOCASE,
  "Success" BIT,
  "FilesUploaded" INTEGER,
  "MillisTaken" DOUBLE,
  "FtpServer" TEXT COLLATE NOCASE,
  "FtpUsername" TEXT COLLATE NOCASE
);
CREATE TABLE "RedirectPage" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "KeyWebSite" INTEGER,
  "PageName" TEXT COLLATE NOCASE,
  "Delay" INTEGER,
  "UrlRedirect" TEXT COLLATE NOCASE,
  "BodyHtml" TEXT COLLATE NOCASE,
  "KeyWebPage_Target" INTEGER,
  "KeyAffiliate_Target" INTEGER
);
CREATE TABLE "SEOSetting" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "SettingType" TEXT COLLATE NOCASE,
  "Value" REAL,
  "Critical" BIT
);
CREATE TABLE "Script" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "EnumScriptType" INTEGER,
  "KeyWebSite" INTEGER,
  "ScriptText" TEXT COLLATE NOCASE,
  "ScriptData" TEXT COLLATE NOCASE
);
CREATE TABLE "WebPage" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "KeyWebSite" INTEGER,
  "KeyWebPage_Parent" INTEGER,
  "Title" TEXT COLLATE NOCASE,
  "MetaKeywords" TEXT COLLATE NOCASE,
  "IsHomePage" BIT,
  "Finished" BIT,
  "MetaData" TEXT COLLATE NOCASE,
  "DtModified" DATETIME,
  "BodyHtml" TEXT COLLATE NOCASE,
  "SitemapDescription" TEXT COLLATE NOCASE,
  "FileNameOverride" TEXT COLLATE NOCASE,
  "LinkTextOverride" TEXT COLLATE NOCASE,
  "ShowOnMenu" BIT,
  "MenuPosition" INTEGER,
  "ShowOnSiteMap" BIT,
  "ShowOnBodyFooter" BIT,
  "ShowOnPageFooter" BIT,
  "NumberOfPagesDB" INTEGER,
  "UseTemplate" BIT,
  "EnumGoogleSitemapSetting" INTEGER
);
CREATE TABLE "WebSite" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "KeyProject" INTEGER,
  "Name" TEXT COLLATE NOCASE,
  "Description" TEXT COLLATE NOCASE,
  "LinkTitle" TEXT COLLATE NOCASE,
  "LinkDescription" TEXT COLLATE NOCASE,
  "Objectives" TEXT COLLATE NOCASE,
  "Notes" TEXT COLLATE NOCASE,
  "MetaKeywords" TEXT COLLATE NOCASE,
  "ExtraMetaData" TEXT COLLATE NOCASE,
  "Live" BIT,
  "NonGenerated" BIT,
  "IncludeSitemapAlpha" BIT,
  "PrivacyHtml" TEXT COLLATE NOCASE,
  "ContactHtml" TEXT COLLATE NOCASE,
  "ExtraHeaderData" TEXT COLLATE NOCASE,
  "TopScript" TEXT COLLATE NOCASE,
  "EnumPageLinkLocation_SiteMap" INTEGER,
  "EnumPageLinkLocation_Privacy" INTEGER,
  "EnumPageLinkLocation_Contact" INTEGER,
  "EnumPageLinkLocation_Links" INTEGER,
  "ContactLinkText" TEXT COLLATE NOCASE,
  "PrivacyLinkText" TEXT COLLATE NOCASE,
  "SiteMapLinkText" TEXT COLLATE NOCASE,
  "LinksPageLinkText" TEXT COLLATE NOCASE,
  "ContactPageFileName" TEXT COLLATE NOCASE,
  "PrivacyPageFileName" TEXT COLLATE NOCASE,
  "SiteMapPageFileName" TEXT COLLATE NOCASE,
  "LinksPageFileName" TEXT COLLATE NOCASE,
  "SiteMapHtml" TEXT COLLATE NOCASE,
  "EnumStartEndNone_AddTitleToPages" INTEGER,
  "DtCreation" DATETIME,
  "DtModified" DATETIME,
  "SiteMapTitle" TEXT COLLATE NOCASE,
  "LinksPageTitle" TEXT COLLATE NOCASE,
  "PrivacyPageTitle" TEXT COLLATE NOCASE,
  "ContactDetailsPageTitle" TEXT COLLATE NOCASE,
  "IncludeFullUrlOnLinksPages" BIT,
  "AddTitleToPagesSeparator" TEXT COLLATE NOCASE,
  "ConvertFileNamesToLower" BIT,
  "FileNameSpaceCharacter" TEXT COLLATE NOCASE,
  "FileNameExtension" TEXT COLLATE NOCASE,
  "NumberOfWebPagesFinishedDB" INTEGER,
  "NumberOfWebPagesUnFinishedDB" INTEGER,
  "KeyAdSensePreset_DefaultAdSenseSettings" INTEGER,
  "AdSenseTrackingScript" TEXT COLLATE NOCASE,
  "BottomScript" TEXT COLLATE NOCASE
);
CREATE TABLE "WebSiteDesign" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY,
  "KeyWebSite" INTEGER,
  "HeaderGraphic" TEXT COLLATE NOCASE,
  "HeaderImageAltText" TEXT COLLATE NOCASE,
  "UseCustomHeader" BIT,
  "HeaderHtml" TEXT COLLATE NOCASE,
  "HeaderBgColor" TEXT COLLATE NOCASE,
  "LeftWidth" INTEGER,
  "LeftBgColor" TEXT COLLATE NOCASE,
  "BodyWidth" INTEGER,
  "BodyBgColor" TEXT COLLATE NOCASE,
  "BgColor" TEXT COLLATE NOCASE,
  "RightWidth" INTEGER,
  "RightBgColor" TEXT COLLATE NOCASE,
  "LeftJustified" BIT,
  "ImageAlign" TEXT COLLATE NOCASE,
  "RightFont" TEXT COLLATE NOCASE,
  "RightPadding" INTEGER,
  "LeftFont" TEXT COLLATE NOCASE,
  "LeftPadding" INTEGER,
  "MainFont" TEXT COLLATE NOCASE,
  "MainPadding" INTEGER,
  "RightFontSize" TEXT COLLATE NOCASE,
  "LeftFontSize" TEXT COLLATE NOCASE,
  "MainFontSize" TEXT COLLATE NOCASE,
  "RightFontColor" TEXT COLLATE NOCASE,
  "LeftFontColor" TEXT COLLATE NOCASE,
  "MainFontColor" TEXT COLLATE NOCASE,
  "RightHandHtml" TEXT COLLATE NOCASE,
  "HeaderFont" TEXT COLLATE NOCASE,
  "HeaderHeight" INTEGER,
  "HeaderFontSize" TEXT COLLATE NOCASE,
  "HeaderFontColor" TEXT COLLATE NOCASE,
  "HeaderPadding" INTEGER,
  "LeftTopHtml" TEXT COLLATE NOCASE,
  "IncludeLinksOnLeft" BIT,
  "MarginBgGraphic" TEXT COLLATE NOCASE,
  "LeftBgGraphic" TEXT COLLATE NOCASE,
  "MainBgGraphic" TEXT COLLATE NOCASE,
  "RightBgGraphic" TEXT COLLATE NOCASE,
  "FooterTopHtml" TEXT COLLATE NOCASE,
  "FooterBgColor" TEXT COLLATE NOCASE,
  "FooterBgImage" TEXT COLLATE NOCASE,
  "FooterFont" TEXT COLLATE NOCASE,
  "FooterHeight" INTEGER,
  "FooterFontSize" TEXT COLLATE NOCASE,
  "FooterFontColor" TEXT COLLATE NOCASE,
  "FooterPadding" INTEGER,
  "IncludeFooterSiteLinks" BIT,
  "IncludeFooterPageLinks" BIT,
  "BodyFooterTopHtml" TEXT COLLATE NOCASE,
  "BodyFooterBgImage" TEXT COLLATE NOCASE,
  "BodyFooterFont" TEXT COLLATE NOCASE,
  "BodyFooterHeight" INTEGER,
  "BodyFooterFontSize" TEXT COLLATE NOCASE,
  "BodyFooterFontColor" TEXT COLLATE NOCASE,
  "IncludeBodyFooterPageLinks" BIT,
  "BodyFooterBgColor" TEXT COLLATE NOCASE,
  "BodyFooterPadding" INTEGER,
  "IncludePageFooter" BIT,
  "IncludeBodyFooter" BIT,
  "NavBarFont" TEXT COLLATE NOCASE,
  "NavBarFontColor" TEXT COLLATE NOCASE,
  "NavBarFontColorHover" TEXT COLLATE NOCASE,
  "NavBarFontColorVisited" TEXT COLLATE NOCASE,
  "NavBarBullet" TEXT COLLATE NOCASE,
  "NavBarSubBullet" TEXT COLLATE NOCASE,
  "NavBarSpacing" INTEGER,
  "NavBarFontSize" TEXT COLLATE NOCASE,
  "NavBarBold" BIT,
  "NavBarUnderline" BIT,
  "NavBarSubSpacing" INTEGER,
  "IncludeLinksOnRight" BIT,
  "NavBarFontRight" TEXT COLLATE NOCASE,
  "NavBarFontColorRight" TEXT COLLATE NOCASE,
  "NavBarFontColorHoverRight" TEXT COLLATE NOCASE,
  "NavBarFontColorVisitedRight" TEXT COLLATE NOCASE,
  "NavBarBulletRight" TEXT COLLATE NOCASE,
  "NavBarSubBulletRight" TEXT COLLATE NOCASE,
  "NavBarSpacingRight" INTEGER,
  "NavBarFontSizeRight" TEXT COLLATE NOCASE,
  "NavBarBoldRight" BIT,
  "NavBarUnderlineRight" BIT,
  "NavBarSubSpacingRight" INTEGER,
  "TopMargin" INTEGER,
  "BottomMargin" INTEGER
);
CREATE TABLE "Settings" (
  "DatabaseVersion" INTEGER NOT NULL,
  "SpellCheckerLanguage" INTEGER NOT NULL DEFAULT 3
);
INSERT INTO "Settings" ("DatabaseVersion","SpellCheckerLanguage") VALUES (31, 3);
CREATE TABLE "KeysToUse" (
  "KeyTable" INTEGER NOT NULL PRIMARY KEY
);
WITH RECURSIVE k(n) AS (SELECT 1 UNION ALL SELECT n+1 FROM k WHERE n < 5000) INSERT INTO "KeysToUse" ("KeyTable") SELECT n FROM k;
CREATE INDEX "AdSense_KeyAdSenseAccount" ON "AdSense" ("KeyAdSenseAccount");
CREATE INDEX "AdSense_KeyWebSite" ON "AdSense" ("KeyWebSite");
CREATE INDEX "AdSense_KeyAdSenseChannel" ON "AdSense" ("KeyAdSenseChannel");
CREATE INDEX "ImportPreset_KeyWebSite" ON "ImportPreset" ("KeyWebSite");
CREATE INDEX "AdSensePreset_KeyAdSenseAccount" ON "AdSensePreset" ("KeyAdSenseAccount");
CREATE INDEX "AdSensePreset_KeyAdSenseChannel" ON "AdSensePreset" ("KeyAdSenseChannel");
CREATE INDEX "AdSensePreset_KeyWebSite" ON "AdSensePreset" ("KeyWebSite");
CREATE INDEX "AdSenseChannel_KeyAdSenseAccount" ON "AdSenseChannel" ("KeyAdSenseAccount");
CREATE INDEX "NavBarCategory_KeyWebSite" ON "NavBarCategory" ("KeyWebSite");
CREATE INDEX "NavBarLink_KeyWebSite" ON "NavBarLink" ("KeyWebSite");
CREATE INDEX "NavBarLink_KeyWebPage_Parent" ON "NavBarLink" ("KeyWebPage_Parent");
CREATE INDEX "Breadcrumb_KeyWebSite" ON "Breadcrumb" ("KeyWebSite");
CREATE INDEX "WebSite_KeyAdSensePreset_DefaultAdSenseSettings" ON "WebSite" ("KeyAdSensePreset_DefaultAdSenseSettings");
-- Indexes on the other keys the code selects by:
CREATE INDEX "WebSite_KeyProject" ON "WebSite" ("KeyProject");
CREATE INDEX "WebPage_KeyWebSite" ON "WebPage" ("KeyWebSite");
CREATE INDEX "WebSiteDesign_KeyWebSite" ON "WebSiteDesign" ("KeyWebSite");
CREATE INDEX "PublishingDetail_KeyWebSite" ON "PublishingDetail" ("KeyWebSite");
CREATE INDEX "ExternalLink_KeyWebSite" ON "ExternalLink" ("KeyWebSite");
CREATE INDEX "Popup_KeyWebSite" ON "Popup" ("KeyWebSite");
CREATE INDEX "Script_KeyWebSite" ON "Script" ("KeyWebSite");
CREATE INDEX "RedirectPage_KeyWebSite" ON "RedirectPage" ("KeyWebSite");
CREATE INDEX "PublishingResult_KeyWebSite" ON "PublishingResult" ("KeyWebSite");
