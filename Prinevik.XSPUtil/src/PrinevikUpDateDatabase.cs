/*
 * Brings an existing database schema up to the current version by running numbered migration steps
 * in order and recording each new version number as it goes. DoUpdates reads the stored version
 * once, then runs every block whose threshold is at or above that value; each block issues SQL
 * through doUpdate and ends with setDBVersion. doUpdate turns any exception into a false result,
 * so steps are chained with if statements: follow-up data updates and index creation run only when
 * the statement before them succeeded. The create*Table helpers build whole tables plus their
 * indexes the same way, and deleteTheBadTemplates removes a fixed set of template files from the
 * data folder. The version value itself lives in PrinevikData.the.DatabaseVersion and is read and
 * written only through getDBVersion and setDBVersion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSPData.Database;

namespace Prinevik.XSPUtil
{
    /// <summary>
    /// Abstract and made only of static members, so it is never instantiated; all the state it
    /// touches is the shared database reached through PrinevikServerSql.the and the version held by
    /// PrinevikData.the.
    /// </summary>
    public abstract class PrinevikUpDateDatabase
    {
        /// <summary>
        /// Performs Database Updates and returns true of update  to do
        /// </summary>
        /// <returns></returns>
        public static bool DoUpdates( string executablePath )
        {
            // Read once before any step runs, and every later block compares against this original
            // value rather than the version just written, so the blocks are cumulative: a database
            // at version 5 runs the blocks for 5 through 30 in a single call and finishes at 31.
            long ver = getDBVersion();

            // A version of zero or below takes this first block, which adds the base tables and
            // columns; inside it nothing checks the version again, only whether each individual
            // statement succeeded.
            if( ver <= 0 )
            {
                // The row holding version 0 is inserted only when the Settings table was created
                // in this call, so a database that already has Settings keeps its existing row and
                // is not given a second one.
                if( doUpdate( "CREATE TABLE Settings (DatabaseVersion Integer NOT NULL);" ) )
                    doUpdate( "INSERT INTO Settings VALUES (0)" );

                // The result is ignored, so a failure to add this column does not stop the rest of
                // the block from running.
                doUpdate( "ALTER TABLE WebPage ADD COLUMN NumberOfPagesDB INTEGER not null" );

                // Keys are seeded only when KeysToUse is newly created, so running this block
                // against a database that already has the table does not insert duplicate or extra
                // keys.
                if( doUpdate( "CREATE TABLE KeysToUse (KeyTable Integer NOT NULL PRIMARY KEY);" ) )
                {
                    doUpdate( "INSERT INTO KeysToUse (KeyTable) VALUES (1);" );
                    doUpdate( "INSERT INTO KeysToUse (KeyTable) VALUES (2);" );
                    doUpdate( "INSERT INTO KeysToUse (KeyTable) VALUES (3);" );
                    doUpdate( "INSERT INTO KeysToUse (KeyTable) VALUES (4);" );
                    doUpdate( "INSERT INTO KeysToUse (KeyTable) VALUES (5);" );

                    // Each pass inserts KeyTable plus the current maximum for every existing row,
                    // doubling rows 1..n into 1..2n; starting from the five rows 1..5, ten passes
                    // give 5 × 2^10 = 5120 rows numbered 1 to 5120.
                    for( int i = 0; i < 10; i++ )
                        doUpdate( "INSERT INTO KeysToUse ( KeyTable ) SELECT [KeyTable]+(SELECT Max([KeyTable]) FROM KeysToUse) AS Expr1 FROM KeysToUse" );
                }

                // The keys above 5000 are removed only when AdSenseAccount is created in this run,
                // which trims the 1..5120 range from the loop above down to 1..5000.
                if( createAdSenseAccountTable() )
                    doUpdate( "DELETE KeysToUse.KeyTable FROM KeysToUse WHERE (((KeysToUse.KeyTable)>5000))" );

                doUpdate( "ALTER TABLE Affiliate ADD COLUMN Imported BIT not null" );

                createAdSenseTable();

                // The new sub-spacing column is filled with navBarSpacing divided by two only when
                // the ALTER succeeds, so if the column could not be added the existing values are
                // left alone.
                if( doUpdate( "ALTER TABLE WebSiteDesign ADD COLUMN NavBarSubSpacing INTEGER not null" ) )
                    doUpdate( "UPDATE WebSiteDesign SET NavBarSubSpacing = navBarSpacing / 2" );

                // The only use of executablePath in this class; it is handed on here during the
                // version-0 block and nowhere else.
                PrinevikRegistrationCodes.setFileAssociation( executablePath );

                // Every block ends by recording its target version, so the stored value advances
                // by one for each block that reaches its end, whatever the results of the
                // individual statements inside it.
                setDBVersion( 1 );
            }

            if( ver <= 1 )
            {
                // Same guard pattern as the rest of the method: the default value is written only
                // when the column was added in this call, so values already present in an existing
                // column are not overwritten.
                if( doUpdate( "ALTER TABLE WebSite ADD COLUMN EnumStartEndNone_AddTitleToPages INTEGER not null" ) )
                    doUpdate( "UPDATE WebSite SET EnumStartEndNone_AddTitleToPages = 1" );

                setDBVersion( 2 );
            }

            if( ver <= 2 )
            {
                if( doUpdate( "ALTER TABLE WebSiteDesign ADD COLUMN IncludeLinksOnRight BIT not null" ) )
                    doUpdate( "UPDATE WebSiteDesign SET IncludeLinksOnRight = FALSE" );

                setDBVersion( 3 );
            }

            if( ver <= 3 )
            {
                if( doUpdate( "ALTER TABLE WebPage ADD COLUMN UseTemplate BIT not null" ) )
                    doUpdate( "UPDATE WebPage SET UseTemplate = TRUE" );

                setDBVersion( 4 );
            }

            if( ver <= 4 )
            {
                // The second date column is added only when the first succeeded, and the dates are
                // back-filled only when both columns were added in this call.
                if( doUpdate( "ALTER TABLE WebSite ADD COLUMN DtCreation DateTime not null" ) )
                    if( doUpdate( "ALTER TABLE WebSite ADD COLUMN DtModified DateTime not null" ) )
                    {
                        // Loads every site using the always-true condition 1=1, then gives each
                        // one a creation and modification date taken from its pages or, failing
                        // that, its project.
                        ArrayList sites = PrinevikDBWebSite.retrieve( "1=1" );
                        ArrayList sortedPages;

                        foreach( PrinevikDBWebSite webSite in sites )
                        {
                            // The page list is cloned so that sorting does not reorder the list
                            // the site itself holds; ArrayList.Clone copies the list, not the page
                            // objects inside it.
                            sortedPages = (ArrayList)webSite.getWebPagesNoSort().Clone();

                            if( sortedPages.Count > 0 )
                            {
                                // Pages are ordered by DtModified through PrinevikComparer, and
                                // the two ends of that order then supply the site's creation and
                                // modification dates.
                                sortedPages.Sort( new PrinevikComparer( "DtModified" ) );

                                webSite.DtCreation = ( (PrinevikDBWebPage)sortedPages[ 0 ] ).DtModified;
                                webSite.DtModified = ( (PrinevikDBWebPage)sortedPages[ sortedPages.Count - 1 ] ).DtModified;
                            }
                            else
                            {
                                // A site with no pages falls back to its project's dates; with no
                                // project either, both dates receive the same current time.
                                if( webSite.Project != null )
                                {
                                    webSite.DtCreation = webSite.Project.DtGenerated;
                                    webSite.DtModified = webSite.Project.DtModified;
                                }
                                else
                                    webSite.DtCreation = webSite.DtModified = DateTime.Now;
                            }

                            // Saved one site at a time inside the loop; this call is not wrapped
                            // in doUpdate, so an exception thrown by save leaves DoUpdates instead
                            // of being turned into false.
                            webSite.save();
                        }
                    }

                // Recorded even when either date column could not be added, in which case no site
                // dates were filled in.
                setDBVersion( 5 );
            }

            if( ver <= 5 )
            {
                // The results of both table helpers are ignored, so the version advances to 6
                // whether or not the navbar tables and their indexes were created.
                createNavBarCategoryTable();
                createNavBarLinkTable();

                setDBVersion( 6 );
            }

            if( ver <= 6 )
            {
                // Only designs whose bullet is non-empty get the new characters, so a design with
                // no bullet keeps its empty value.
                doUpdate( "UPDATE WebSiteDesign SET NavBarBullet = '●' WHERE NavBarBullet <> ''" );
                doUpdate( "UPDATE WebSiteDesign SET NavBarSubBullet = '»' WHERE NavBarSubBullet <> ''" );

                setDBVersion( 7 );
            }

            if( ver <= 7 )
            {
                // Each title column is added and then given its own default text; a failed ALTER
                // skips only that column's default, not the columns after it.
                if( doUpdate( "ALTER TABLE WebSite ADD COLUMN SiteMapTitle TEXT(100) WITH COMPRESSION NOT NULL" ) )
                    doUpdate( "UPDATE WebSite SET SiteMapTitle = 'Site Map'" );

                if( doUpdate( "ALTER TABLE WebSite ADD COLUMN LinksPageTitle TEXT(100) WITH COMPRESSION NOT NULL" ) )
                    doUpdate( "UPDATE WebSite SET LinksPageTitle = 'Links'" );

                if( doUpdate( "ALTER TABLE WebSite ADD COLUMN PrivacyPageTitle TEXT(100) WITH COMPRESSION NOT NULL" ) )
                    doUpdate( "UPDATE WebSite SET PrivacyPageTitle = 'Privacy Statement'" );

                if( doUpdate( "ALTER TABLE WebSite ADD COLUMN ContactDetailsPageTitle TEXT(100) WITH COMPRESSION NOT NULL" ) )
                    doUpdate( "UPDATE WebSite SET ContactDetailsPageTitle = 'Contact Us'" );

                if( doUpdate( "ALTER TABLE WebSite ADD COLUMN IncludeFullUrlOnLinksPages BIT NOT NULL" ) )
                    doUpdate( "UPDATE WebSite SET IncludeFullUrlOnLinksPages = TRUE" );

                setDBVersion( 8 );
            }

            if( ver <= 8 )
            {
                // The result is ignored; the Breadcrumb table created here is the one the version
                // 9, 15 and 28 blocks add columns to.
                createBreadcrumbTable();

                setDBVersion( 9 );
            }

            if( ver <= 9 )
            {
                // This ALTER depends on the Breadcrumb table from the version 8 block; if that
                // table is missing, the statement fails and its default is skipped.
                if( doUpdate( "ALTER TABLE Breadcrumb ADD COLUMN IncludeLinkOnLastElement BIT NOT NULL" ) )
                    doUpdate( "UPDATE Breadcrumb SET IncludeLinkOnLastElement = TRUE" );

                // The separator default is written as HTML text, so it is stored with the entity
                // markup exactly as it appears in the statement.
                if( doUpdate( "ALTER TABLE WebSite ADD COLUMN AddTitleToPagesSeparator TEXT(100) WITH COMPRESSION NOT NULL" ) )
                    doUpdate( "UPDATE WebSite SET AddTitleToPagesSeparator = '&nbsp;-&nbsp;'" );

                if( doUpdate( "ALTER TABLE WebSite ADD COLUMN ConvertFileNamesToLower BIT NOT NULL" ) )
                    doUpdate( "UPDATE WebSite SET ConvertFileNamesToLower = FALSE" );

                if( doUpdate( "ALTER TABLE WebSite ADD COLUMN FileNameSpaceCharacter TEXT(1) WITH COMPRESSION NOT NULL" ) )
                    doUpdate( "UPDATE WebSite SET FileNameSpaceCharacter = '_'" );

                if( doUpdate( "ALTER TABLE WebSite ADD COLUMN FileNameExtension TEXT(10) WITH COMPRESSION NOT NULL" ) )
                    doUpdate( "UPDATE WebSite SET FileNameExtension = 'html'" );

                setDBVersion( 10 );
            }

            if( ver <= 10 )
            {
                // Adds a column to the AdSense table built by createAdSenseTable in the version-0
                // block; existing rows get the value 2.
                if( doUpdate( "ALTER TABLE AdSense ADD COLUMN EnumAdSenseSpanStyle INTEGER NOT NULL" ) )
                    doUpdate( "UPDATE AdSense SET EnumAdSenseSpanStyle = 2" );

                setDBVersion( 11 );
            }

            if( ver <= 11 )
            {
                // Both affiliate columns follow the add-then-fill pattern, so the Code default is
                // written only when that column is new.
                if( doUpdate( "ALTER TABLE Affiliate ADD COLUMN IsCode BIT NOT NULL" ) )
                    doUpdate( "UPDATE Affiliate SET IsCode = FALSE" );

                if( doUpdate( "ALTER TABLE Affiliate ADD COLUMN Code LONGTEXT WITH COMPRESSION NOT NULL" ) )
                    doUpdate( "UPDATE Affiliate SET Code = ' '" );

                // These four statements run whether or not anything earlier succeeded, and restore
                // the default title wherever a title is empty or a single space, leaving other
                // titles unchanged.
                doUpdate( "UPDATE WebSite SET SiteMapTitle = 'Site Map' WHERE SiteMapTitle = ' ' OR  SiteMapTitle = ''" );
                doUpdate( "UPDATE WebSite SET LinksPageTitle = 'Links' WHERE LinksPageTitle = ' ' OR  LinksPageTitle = ''" );
                doUpdate( "UPDATE WebSite SET PrivacyPageTitle = 'Privacy Statement' WHERE PrivacyPageTitle = ' ' OR  PrivacyPageTitle = ''" );
                doUpdate( "UPDATE WebSite SET ContactDetailsPageTitle = 'Contact Us' WHERE ContactDetailsPageTitle = ' ' OR  ContactDetailsPageTitle = ''" );

                // The result is ignored; the version becomes 12 even if the CodeLibrary table was
                // not created.
                createCodeLibraryTable();

                setDBVersion( 12 );
            }

            if( ver <= 12 )
            {
                // Each drop runs independently with its result ignored; the KeyWebPage_HoneyBee
                // index is removed before its column, so the column drop does not meet an index
                // still referring to it.
                doUpdate( "ALTER TABLE WebSite DROP COLUMN IsHive" );
                doUpdate( "DROP INDEX KeyWebPage_HoneyBee ON WebSite" );
                doUpdate( "ALTER TABLE WebSite DROP COLUMN KeyWebPage_HoneyBee" );
                doUpdate( "ALTER TABLE WebPage DROP COLUMN IsQueenBee" );

                setDBVersion( 13 );
            }

            if( ver <= 13 )
            {
                // Each new right-hand column is filled by copying its existing counterpart in the
                // same row, so every design starts with the new settings equal to the current
                // ones.
                if( doUpdate( "ALTER TABLE WebSiteDesign ADD COLUMN NavBarFontRight TEXT(25) not null" ) )
                    doUpdate( "UPDATE WebSiteDesign SET NavBarFontRight = NavBarFont" );

                if( doUpdate( "ALTER TABLE WebSiteDesign ADD COLUMN NavBarFontColorRight TEXT(25) not null" ) )
                    doUpdate( "UPDATE WebSiteDesign SET NavBarFontColorRight = NavBarFontColor" );

                if( doUpdate( "ALTER TABLE WebSiteDesign ADD COLUMN NavBarFontColorHoverRight TEXT(25) not null" ) )
                    doUpdate( "UPDATE WebSiteDesign SET NavBarFontColorHoverRight = NavBarFontColorHover" );

                if( doUpdate( "ALTER TABLE WebSiteDesign ADD COLUMN NavBarFontColorVisitedRight TEXT(25) not null" ) )
                    doUpdate( "UPDATE WebSiteDesign SET NavBarFontColorVisitedRight = NavBarFontColorVisited" );

                if( doUpdate( "ALTER TABLE WebSiteDesign ADD COLUMN NavBarBulletRight TEXT(10) not null" ) )
                    doUpdate( "UPDATE WebSiteDesign SET NavBarBulletRight = NavBarBullet" );

                if( doUpdate( "ALTER TABLE WebSiteDesign ADD COLUMN NavBarSubBulletRight TEXT(10) not null" ) )
                    doUpdate( "UPDATE WebSiteDesign SET NavBarSubBulletRight = NavBarSubBullet" );

                if( doUpdate( "ALTER TABLE WebSiteDesign ADD COLUMN NavBarSpacingRight INTEGER not null" ) )
                    doUpdate( "UPDATE WebSiteDesign SET NavBarSpacingRight = NavBarSpacing" );

                if( doUpdate( "ALTER TABLE WebSiteDesign ADD COLUMN NavBarFontSizeRight TEXT(10) not null" ) )
                    doUpdate( "UPDATE WebSiteDesign SET NavBarFontSizeRight = NavBarFontSize" );

                if( doUpdate( "ALTER TABLE WebSiteDesign ADD COLUMN NavBarBoldRight BIT not null" ) )
                    doUpdate( "UPDATE WebSiteDesign SET NavBarBoldRight = NavBarBold" );

                if( doUpdate( "ALTER TABLE WebSiteDesign ADD COLUMN NavBarUnderlineRight BIT not null" ) )
                    doUpdate( "UPDATE WebSiteDesign SET NavBarUnderlineRight = NavBarUnderline" );

                if( doUpdate( "ALTER TABLE WebSiteDesign ADD COLUMN NavBarSubSpacingRight INTEGER not null" ) )
                    doUpdate( "UPDATE WebSiteDesign SET NavBarSubSpacingRight = NavBarSubSpacing" );

                setDBVersion( 14 );
            }


            if( ver <= 14 )
            {
                // The four count columns are filled with -1 in every existing row, and each fill
                // runs only if its own column was added.
                if( doUpdate( "ALTER TABLE Project ADD COLUMN NumberOfWebSitesDB INTEGER not null" ) )
                    doUpdate( "UPDATE Project SET NumberOfWebSitesDB = -1" );

                if( doUpdate( "ALTER TABLE Project ADD COLUMN NumberOfWebPagesDB INTEGER not null" ) )
                    doUpdate( "UPDATE Project SET NumberOfWebPagesDB = -1" );

                if( doUpdate( "ALTER TABLE WebSite ADD COLUMN NumberOfWebPagesFinishedDB INTEGER not null" ) )
                    doUpdate( "UPDATE WebSite SET NumberOfWebPagesFinishedDB = -1" );

                if( doUpdate( "ALTER TABLE WebSite ADD COLUMN NumberOfWebPagesUnFinishedDB INTEGER not null" ) )
                    doUpdate( "UPDATE WebSite SET NumberOfWebPagesUnFinishedDB = -1" );


                setDBVersion( 15 );
            }

            if( ver <= 15 )
            {
                if( doUpdate( "ALTER TABLE Breadcrumb ADD COLUMN UseFullPageNames BIT not null" ) )
                    doUpdate( "UPDATE Breadcrumb SET UseFullPageNames = TRUE" );

                setDBVersion( 16 );
            }

            if( ver <= 16 )
            {
                // The channel and preset tables are created before the AdSense and WebSite columns
                // that hold keys into them; the results of both helpers are ignored.
                createAdSenseChannelTable();
                createAdSensePresetTable();

                // Existing rows get -1 in the new key column and the index is built after the
                // values are filled; both steps are skipped when the column could not be added.
                if( doUpdate( "ALTER TABLE AdSense ADD COLUMN KeyAdSenseChannel Integer NOT NULL" ) )
                {
                    doUpdate( "UPDATE AdSense SET KeyAdSenseChannel = -1" );
                    doUpdate( "CREATE INDEX KeyAdSenseChannel ON AdSense (KeyAdSenseChannel) WITH IGNORE NULL;" );
                }

                if( doUpdate( "ALTER TABLE WebSite ADD COLUMN KeyAdSensePreset_DefaultAdSenseSettings Integer NOT NULL" ) )
                {
                    doUpdate( "UPDATE WebSite SET KeyAdSensePreset_DefaultAdSenseSettings = -1" );
                    doUpdate( "CREATE INDEX KeyAdSensePreset_DefaultAdSenseSettings ON WebSite (KeyAdSensePreset_DefaultAdSenseSettings) WITH IGNORE NULL;" );
                }

                setDBVersion( 17 );
            }

            if( ver <= 17 )
            {
                // Both margins start at 0 for every existing design, each only if its column was
                // added.
                if( doUpdate( "ALTER TABLE WebSiteDesign ADD COLUMN TopMargin Integer NOT NULL" ) )
                    doUpdate( "UPDATE WebSiteDesign SET TopMargin = 0" );

                if( doUpdate( "ALTER TABLE WebSiteDesign ADD COLUMN BottomMargin Integer NOT NULL" ) )
                    doUpdate( "UPDATE WebSiteDesign SET BottomMargin = 0" );

                setDBVersion( 18 );
            }

            if( ver <= 18 )
            {
                // Creates the ImportPreset table that the version 24 block later extends with
                // RandomImageDirectory; the result is ignored.
                createImportPresetTable();

                setDBVersion( 19 );
            }

            if( ver <= 19 )
            {
                if( doUpdate( "ALTER TABLE WebSite ADD COLUMN AdSenseTrackingScript LONGTEXT WITH COMPRESSION NOT NULL" ) )
                    doUpdate( "UPDATE WebSite SET AdSenseTrackingScript = ' '" );

                setDBVersion( 20 );
            }

            if( ver <= 20 )
            {
                // Five publishing columns, each with its own default; AddXSPGeneratorTag added
                // here is dropped again by the version 27 block.
                if( doUpdate( "ALTER TABLE PublishingDetail ADD COLUMN AddXSPGeneratorTag BIT NOT NULL" ) )
                    doUpdate( "UPDATE PublishingDetail SET AddXSPGeneratorTag = TRUE" );

                if( doUpdate( "ALTER TABLE PublishingDetail ADD COLUMN PageLayoutCssFilename TEXT(250) WITH COMPRESSION NOT NULL" ) )
                    doUpdate( "UPDATE PublishingDetail SET PageLayoutCssFilename = 'xsp_styles.css'" );

                if( doUpdate( "ALTER TABLE PublishingDetail ADD COLUMN CreateGoogleSiteMap BIT NOT NULL" ) )
                    doUpdate( "UPDATE PublishingDetail SET CreateGoogleSiteMap = TRUE" );

                if( doUpdate( "ALTER TABLE PublishingDetail ADD COLUMN CreateRobots BIT NOT NULL" ) )
                    doUpdate( "UPDATE PublishingDetail SET CreateRobots = TRUE" );

                if( doUpdate( "ALTER TABLE PublishingDetail ADD COLUMN CreateGoogleSiteMapFileName TEXT(250) WITH COMPRESSION NOT NULL" ) )
                    doUpdate( "UPDATE PublishingDetail SET CreateGoogleSiteMapFileName = 'GoogleSiteMap.xml'" );

                setDBVersion( 21 );
            }

            if( ver <= 21 )
            {
                // Only rows present when the column is added get this value; the version 23 block
                // may overwrite it.
                if( doUpdate( "ALTER TABLE WebPage ADD COLUMN EnumGoogleSitemapSetting INTEGER NOT NULL" ) )
                    doUpdate( "UPDATE WebPage SET EnumGoogleSitemapSetting = " + 52 ); //4+16+32

                setDBVersion( 22 );
            }

            if( ver <= 22 )
            {
                if( doUpdate( "ALTER TABLE PublishingDetail ADD COLUMN UsePassiveMode BIT NOT NULL" ) )
                    doUpdate( "UPDATE PublishingDetail SET UsePassiveMode = TRUE" );

                setDBVersion( 23 );
            }

            if( ver <= 23 )
            {
                if( doUpdate( "ALTER TABLE PublishingDetail ADD COLUMN EnumGoogleSitemapSetting INTEGER NOT NULL" ) )
                {
                    // The sum 1024 + 16 + 32 + 4 is 1076; WebPage's column, set to 52 in the
                    // version 21 block, is reset here to 122880, and both updates run only when
                    // the PublishingDetail column was just added.
                    doUpdate( "UPDATE PublishingDetail SET EnumGoogleSitemapSetting = " + ( 1024 + 16 + 32 + 4 ) );
                    doUpdate( "UPDATE WebPage SET EnumGoogleSitemapSetting = " + 122880 );
                }

                setDBVersion( 24 );
            }

            if( ver <= 24 )
            {
                if( doUpdate( "ALTER TABLE ImportPreset ADD COLUMN RandomImageDirectory TEXT(250) WITH COMPRESSION NOT NULL" ) )
                    doUpdate( "UPDATE ImportPreset SET RandomImageDirectory = ' '" );

                setDBVersion( 25 );
            }

            if( ver <= 25 )
            {
                // The result is ignored, so the version moves to 26 whether or not the index
                // existed.
                doUpdate( "DROP INDEX [Keywords] ON [Project]" );
                setDBVersion( 26 );
            }

            if( ver <= 26 )
            {
                if( doUpdate( "ALTER TABLE PublishingDetail ADD COLUMN CreateRobotsMetaTags BIT NOT NULL" ) )
                    doUpdate( "UPDATE PublishingDetail SET CreateRobotsMetaTags = TRUE" );

                setDBVersion( 27 );
            }

            if( ver <= 27 )
            {
                // Drops the generator tag column added in the version 20 block and sets the CSS
                // file name to a single space in every row, both unguarded.
                doUpdate( "ALTER TABLE PublishingDetail DROP COLUMN AddXSPGeneratorTag" );
                doUpdate( "UPDATE PublishingDetail SET PageLayoutCssFilename = ' '" );

                if( doUpdate( "ALTER TABLE WebSite ADD COLUMN BottomScript LONGTEXT WITH COMPRESSION NOT NULL" ) )
                    doUpdate( "UPDATE WebSite SET BottomScript = ' '" );

                setDBVersion( 28 );
            }

            if( ver <= 28 )
            {
                if( doUpdate( "ALTER TABLE Breadcrumb ADD COLUMN IncludeTrailOnHomePage BIT NOT NULL" ) )
                    doUpdate( "UPDATE Breadcrumb SET IncludeTrailOnHomePage = TRUE" );

                if( doUpdate( "ALTER TABLE Breadcrumb ADD COLUMN TextBeforeBreadCrumb LONGTEXT WITH COMPRESSION NOT NULL" ) )
                    doUpdate( "UPDATE Breadcrumb SET TextBeforeBreadCrumb = ' '" );

                setDBVersion( 29 );
            }

            if( ver <= 29 )
            {
                // The template files are removed first; this step cannot stop the block, because
                // delFile catches its own errors.
                deleteTheBadTemplates();

                // Every existing Settings row gets the language value 3 when the column is added.
                if( doUpdate( "ALTER TABLE Settings ADD COLUMN SpellCheckerLanguage INTEGER NOT NULL" ) )
                    doUpdate( "UPDATE Settings SET SpellCheckerLanguage = 3" );

                setDBVersion( 30 );
            }

            if( ver <= 30 )
            {
                // Deletes navbar links and categories whose KeyWebSite matches no row in WebSite,
                // so rows whose site is gone are removed.
                doUpdate( "DELETE * FROM NavBarLink WHERE NOT EXISTS (SELECT 1 FROM WebSite WHERE WebSite.KeyTable = NavBarLink.KeyWebSite)" );
                doUpdate( "DELETE * FROM NavBarCategory WHERE NOT EXISTS (SELECT 1 FROM WebSite WHERE WebSite.KeyTable = NavBarCategory.KeyWebSite)" );

                setDBVersion( 31 );
            }

            // Only a stored version above 31 returns false; any version up to and including 31
            // returns true, including 31 itself, where no block ran.
            if( ver > 31 )
                return false;

            return true;
        }

        /// <summary>
        /// Performs some SQL and returns true if OK
        /// </summary>
        /// <param name="sql">String of SQL to execute</param>
        /// <returns>True if OK</returns>
        static bool doUpdate( string sql )
        {
            // Every exception from the SQL call is caught regardless of its type; its message goes
            // to the console and the caller sees only false.
            try
            {
                PrinevikServerSql.the.executeNonQuery( sql );
            }
            catch( Exception e )
            {
                Console.WriteLine( e.Message );
                return false;
            }

            return true;
        }

        /// <summary>
        /// A single statement whose result decides whether the version-0 block trims KeysToUse down
        /// to keys of 5000 or less.
        /// </summary>
        static bool createAdSenseAccountTable()
        {
            return doUpdate( "CREATE TABLE AdSenseAccount (KeyTable Integer NOT NULL PRIMARY KEY, AccountName TEXT(250) WITH COMPRESSION NOT NULL, Description LONGTEXT WITH COMPRESSION NOT NULL, GoogleAdClient TEXT(250) WITH COMPRESSION NOT NULL, GoogleUsername TEXT(250) WITH COMPRESSION NOT NULL, GooglePassword TEXT(250) WITH COMPRESSION NOT NULL, Imported BIT NOT NULL);" );
        }

        /// <summary>
        /// The index is attempted only if the table was created, and true means both statements
        /// succeeded; a table created without its index still yields false.
        /// </summary>
        static bool createImportPresetTable()
        {
            if( doUpdate( "CREATE TABLE ImportPreset (KeyTable Integer NOT NULL PRIMARY KEY, KeyWebSite Integer NOT NULL, Description LONGTEXT WITH COMPRESSION NOT NULL, MetaKeywords LONGTEXT WITH COMPRESSION NOT NULL, EnumImportDescriptionOptions Integer NOT NULL, EnumImportKeywordOptions Integer NOT NULL, HtmlTop LONGTEXT WITH COMPRESSION NOT NULL, HtmlTail LONGTEXT WITH COMPRESSION NOT NULL, HtmlMiddle LONGTEXT WITH COMPRESSION NOT NULL, AddTop BIT NOT NULL, AddMiddle BIT NOT NULL, AddBottom BIT NOT NULL, MpcHtml LONGTEXT WITH COMPRESSION NOT NULL, MpcDescription LONGTEXT WITH COMPRESSION NOT NULL, MpcKeywords LONGTEXT WITH COMPRESSION NOT NULL);" ) )
                if( doUpdate( "CREATE INDEX KeyWebSite ON ImportPreset (KeyWebSite) WITH IGNORE NULL;" ) )
                    return true;

            return false;
        }

        /// <summary>
        /// Three chained statements: the table, then the KeyAdSenseAccount index, then the
        /// KeyWebSite index; the first failure stops the rest and returns false.
        /// </summary>
        static bool createAdSenseTable()
        {
            if( doUpdate( "CREATE TABLE AdSense (KeyTable Integer NOT NULL PRIMARY KEY, KeyAdSenseAccount Integer NOT NULL, KeyWebSite Integer NOT NULL, EnumAdSenseFormat Integer NOT NULL, IncludeImages BIT NOT NULL, ColorBorder TEXT(25) WITH COMPRESSION NOT NULL, ColorBackground TEXT(25) WITH COMPRESSION NOT NULL, ColorLink TEXT(25) WITH COMPRESSION NOT NULL, ColorURL TEXT(25) WITH COMPRESSION NOT NULL, ColorText TEXT(25) WITH COMPRESSION NOT NULL);" ) )
                if( doUpdate( "CREATE INDEX KeyAdSenseAccount ON AdSense (KeyAdSenseAccount) WITH IGNORE NULL;" ) )
                    if( doUpdate( "CREATE INDEX KeyWebSite ON AdSense (KeyWebSite) WITH IGNORE NULL;" ) )
                        return true;

            return false;
        }

        /// <summary>
        /// Same rule as the other helpers: the KeyWebSite index is created only after the table,
        /// and true only when both succeed.
        /// </summary>
        static bool createRSSFeedTable()
        {
            if( doUpdate( "CREATE TABLE RSSFeed (KeyTable Integer NOT NULL PRIMARY KEY, KeyWebSite Integer NOT NULL, EnumRSSFeedFormat Integer NOT NULL, RssUrl LONGTEXT WITH COMPRESSION NOT NULL, ColorBorder TEXT(25) WITH COMPRESSION NOT NULL, ColorBackground TEXT(25) WITH COMPRESSION NOT NULL, ColorTitle TEXT(25) WITH COMPRESSION NOT NULL, ColorLink TEXT(25) WITH COMPRESSION NOT NULL, ColorText TEXT(25) WITH COMPRESSION NOT NULL);" ) )
                if( doUpdate( "CREATE INDEX KeyWebSite ON RSSFeed (KeyWebSite) WITH IGNORE NULL;" ) )
                    return true;

            return false;
        }

        /// <summary>
        /// Four chained statements, the table and then three indexes; any failure skips the
        /// remaining ones and the method returns false.
        /// </summary>
        static bool createAdSensePresetTable()
        {
            if( doUpdate( "CREATE TABLE AdSensePreset (KeyTable Integer NOT NULL PRIMARY KEY, KeyAdSenseAccount Integer NOT NULL, KeyAdSenseChannel Integer NOT NULL, KeyWebSite Integer NOT NULL, PresetName TEXT(250) WITH COMPRESSION NOT NULL, EnumAdSenseFormat Integer NOT NULL, IncludeImages BIT NOT NULL, ColorBorder TEXT(25) WITH COMPRESSION NOT NULL, ColorBackground TEXT(25) WITH COMPRESSION NOT NULL, ColorLink TEXT(25) WITH COMPRESSION NOT NULL, ColorURL TEXT(25) WITH COMPRESSION NOT NULL, ColorText TEXT(25) WITH COMPRESSION NOT NULL, EnumAdSenseSpanStyle Integer NOT NULL);" ) )
                if( doUpdate( "CREATE INDEX KeyAdSenseAccount ON AdSensePreset (KeyAdSenseAccount) WITH IGNORE NULL;" ) )
                    if( doUpdate( "CREATE INDEX KeyAdSenseChannel ON AdSensePreset (KeyAdSenseChannel) WITH IGNORE NULL;" ) )
                        if( doUpdate( "CREATE INDEX KeyWebSite ON AdSensePreset (KeyWebSite) WITH IGNORE NULL;" ) )
                            return true;

            return false;
        }

        /// <summary>
        /// The channel table and its KeyAdSenseAccount index, created in that order; true only if
        /// both succeed.
        /// </summary>
        static bool createAdSenseChannelTable()
        {
            if( doUpdate( "CREATE TABLE AdSenseChannel (KeyTable Integer NOT NULL PRIMARY KEY, KeyAdSenseAccount Integer NOT NULL, ChannelName TEXT(250) WITH COMPRESSION NOT NULL, ChannelCode TEXT(250) WITH COMPRESSION NOT NULL, IsDefaultChannel BIT NOT NULL);" ) )
                if( doUpdate( "CREATE INDEX KeyAdSenseAccount ON AdSenseChannel (KeyAdSenseAccount) WITH IGNORE NULL;" ) )
                    return true;

            return false;
        }

        /// <summary>
        /// The table and its KeyWebSite index, created in that order; true only when both
        /// statements succeed.
        /// </summary>
        static bool createNavBarCategoryTable()
        {
            if( doUpdate( "CREATE TABLE NavBarCategory (KeyTable Integer NOT NULL PRIMARY KEY, KeyWebSite Integer NOT NULL, MenuText TEXT(250) WITH COMPRESSION NOT NULL, TopSpacing Integer NOT NULL, MenuPosition Integer NOT NULL, ShowOnMenu BIT NOT NULL, ShowOnSiteMap BIT NOT NULL, ShowOnBodyFooter BIT NOT NULL, ShowOnPageFooter BIT NOT NULL, Color TEXT(25) WITH COMPRESSION NOT NULL, FontName TEXT(25) WITH COMPRESSION NOT NULL, FontSize TEXT(25) WITH COMPRESSION NOT NULL, Bold BIT NOT NULL, Underline BIT NOT NULL, Italic BIT NOT NULL);" ) )
                if( doUpdate( "CREATE INDEX KeyWebSite ON NavBarCategory (KeyWebSite) WITH IGNORE NULL;" ) )
                    return true;

            return false;
        }

        /// <summary>
        /// Three chained statements: the table and then indexes on KeyWebSite and
        /// KeyWebPage_Parent; true only when all three succeed.
        /// </summary>
        static bool createNavBarLinkTable()
        {
            if (doUpdate("CREATE TABLE NavBarLink (KeyTable Integer NOT NULL PRIMARY KEY, KeyWebSite Integer NOT NULL, KeyWebPage_Parent Integer NOT NULL, MenuText TEXT(250) WITH COMPRESSION NOT NULL, URL TEXT(250) WITH COMPRESSION NOT NULL, KeyWebPage_Target Integer NOT NULL, KeyAffiliate_Target Integer NOT NULL, KeyRedirectPage_Target Integer NOT NULL, MenuPosition Integer NOT NULL, ShowOnMenu BIT NOT NULL, ShowOnSiteMap BIT NOT NULL, ShowOnBodyFooter BIT NOT NULL, ShowOnPageFooter BIT NOT NULL, SiteMapDesc LONGTEXT WITH COMPRESSION NOT NULL);"))
                if (doUpdate("CREATE INDEX KeyWebSite ON NavBarLink (KeyWebSite) WITH IGNORE NULL;"))
                    if (doUpdate("CREATE INDEX KeyWebPage_Parent ON NavBarLink (KeyWebPage_Parent) WITH IGNORE NULL;"))
                        return true;

            return false;
        }

        /// <summary>
        /// Single table with no index, so the result is simply that of the CREATE statement.
        /// </summary>
        static bool createCodeLibraryTable()
        {
            return doUpdate( "CREATE TABLE CodeLibrary (KeyTable Integer NOT NULL PRIMARY KEY, Name TEXT(250) WITH COMPRESSION NOT NULL, Code LONGTEXT WITH COMPRESSION NOT NULL);" );
        }

        /// <summary>
        /// The table and its KeyWebSite index, created in that order; true only if both succeed.
        /// </summary>
        static bool createBreadcrumbTable()
        {
            if (doUpdate("CREATE TABLE Breadcrumb (KeyTable Integer NOT NULL PRIMARY KEY, KeyWebSite Integer NOT NULL, FontName TEXT(25) WITH COMPRESSION NOT NULL, FontSize TEXT(25) WITH COMPRESSION NOT NULL, FontColorNormal TEXT(25) WITH COMPRESSION NOT NULL, FontColorHover TEXT(25) WITH COMPRESSION NOT NULL, FontColorVisited TEXT(25) WITH COMPRESSION NOT NULL, Separator TEXT(25) WITH COMPRESSION NOT NULL, Align TEXT(10) WITH COMPRESSION NOT NULL, Bold BIT NOT NULL, Underline BIT NOT NULL, ShowAtBodyTop BIT NOT NULL, ShowAtBodyBottom BIT NOT NULL);"))
                if (doUpdate("CREATE INDEX KeyWebSite ON Breadcrumb (KeyWebSite) WITH IGNORE NULL;"))
                    return true;

            return false;
        }

        /// <summary>
        /// For each listed entry, relative to the Templates folder, four files sharing that base
        /// name are deleted, one per extension.
        /// </summary>
        static void deleteTheBadTemplates()
        {
            List<string> directories = new List<string>() { "Sales Letter Templates\\Distinguished Businessman on Light Blue", 
                "Sales Letter Templates\\Businessman Header on Blue Background",
                "Sales Letter Templates\\White_Paper_with_Smiling_Man_on_Blue_Header",
                "Sales Letter Templates\\Distinguished Businessman on Light Grey",
                "Sales Letter Templates\\Businesswoman Header on Light Blue Background",
                "Sales Letter Templates\\Businesswoman Header on Blue Background",
                "Sales Letter Templates\\Businesswoman Header 2 on Light Grey Background",
                "Sales Letter Templates\\Businessman Header on Light Blue Background"};

            foreach( string directory in directories )
            {
                // Paths are joined as DataFolder + "Templates\\" + entry + extension with no
                // separator added, so DataFolder must already end with one.
                delFile( PrinevikData.the.DataFolder + "Templates\\" + directory + ".th" );
                delFile( PrinevikData.the.DataFolder + "Templates\\" + directory + ".xse" );
                delFile( PrinevikData.the.DataFolder + "Templates\\" + directory + ".jpg" );
                delFile( PrinevikData.the.DataFolder + "Templates\\" + directory + ".txt" );
            }
        }

        /// <summary>
        /// File.Delete does not throw when the file is absent, so a missing template is passed over
        /// without output; other errors, such as a missing folder, are caught and printed.
        /// </summary>
        static void delFile( string path )
        {
            try
            {
                System.IO.File.Delete( path );
            }
            catch( Exception e )
            {
                Console.WriteLine( e.Message );
            }
        }

        /// <summary>
        /// Gets the current database version
        /// </summary>
        /// <returns>The database version</returns>
        public static long getDBVersion()
        {
            // Reads the value directly from PrinevikData.the; DoUpdates calls this once, before
            // any block runs.
            return PrinevikData.the.DatabaseVersion;
        }

        /// <summary>
        /// Sets the database version
        /// </summary>
        /// <param name="ver">The version to set</param>
        public static void setDBVersion( long ver )
        {
            // Writes the value directly to PrinevikData.the; DoUpdates calls this once at the end
            // of each block, with that block's target version.
            PrinevikData.the.DatabaseVersion = ver;
        }
    }
}
