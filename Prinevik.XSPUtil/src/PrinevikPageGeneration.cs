/*
 * Turns the project, site and page entities into static website files. generateAllPages walks the
 * projects, generateProjectPages walks each project's sites, and generateWebsitePages writes each
 * page of one site. It then writes the popup, redirect, site map, contact, privacy, links, CSS,
 * robots.txt and Google sitemap files and copies the site's data files. Each HTML page is
 * templateTop plus the body plus templateBottom, which open and close the same layout table; the
 * text then goes through doFinalReplacementsX to resolve tokens, affiliate, redirect, script and
 * AdSense tags and the tracking marker templateBottom leaves. Shared static state: lockobj
 * serializes each delete-and-write, listeners get progress and are polled for cancellation, and
 * trCached with addedImages hold one token replacer and the copied-image list for a
 * generateWebsitePages run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Prinevik.XSPData;
using Prinevik.XSPData.Database;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSPUtil
{
	/// <summary>
	/// Every member shown is static, so the class carries no per-instance state; callers use it as
	/// a set of functions plus the shared static fields below.
	/// </summary>
	public sealed class PrinevikPageGeneration
	{
		/// <summary>
		/// Maps a design font name to a CSS font-family list that ends in a generic family, so a
		/// browser without the font still picks a similar one. The name is trimmed before matching
		/// and matching is exact and case-sensitive, so "Tahoma " gives "Tahoma, Sans-Serif" while
		/// "tahoma" falls to the default. A null name throws on Trim.
		/// </summary>
		public static string getActualFontString(string fontName)
		{
			switch(fontName.Trim())
			{
				case "Arial":
					return "Arial, Sans-Serif";
				case "Courier New":
					return "Courier New, Courier, Serif";
				case "Tahoma":
					return "Tahoma, Sans-Serif";
				case "Times New Roman":
					return "Times New Roman, Serif";
				case "Verdana":
					return "Verdana, Sans-Serif";
				case "Courier":
					return "Courier, Serif";
				case "Arial Black":
					return "Arial Black, Sans-Serif";
				case "Arial Narrow":
					return "Arial Narrow, Sans-Serif";
				case "Broadway BT":
					return "Broadway BT, Serif";
				case "Century Gothic":
					return "Century Gothic, Sans-Serif";
				case "Century Schoolbook":
					return "Century Schoolbook, Serif";
				case "Cooper Black":
					return "Cooper Black, Serif";
				case "Franklin Gothic Medium":
					return "Franklin Gothic Medium, Sans-Serif";
				case "Garamond":
					return "Garamond, Serif";
				case "Georgia":
					return "Georgia, Serif";
				case "Haettenschweiler":
					return "Haettenschweiler, Sans-Serif";
				case "Harrington":
					return "Harrington, Serif";
				case "Impact":
					return "Impact, Sans-Serif";
				case "Kristen ITC":
					return "Kristen ITC, Serif";
				case "Lucida Sans Unicode":
					return "Lucida Sans Unicode, Sans-Serif";
				case "Modern":
					return "Modern, Sans-Serif";
				case "Microsoft Sans Serif":
					return "Microsoft Sans Serif, Sans-Serif";
				case "Rockwell Extra Bold":
					return "Rockwell Extra Bold, Serif";
				case "Stencil":
					return "Stencil, Serif";
				// Trebuchet MS gets Verdana as an extra named fallback before the generic family.
				case "Trebuchet MS":
					return "Trebuchet MS, Verdana, Sans-Serif";
				// Unknown names, such as "Calibri", are passed through trimmed with no generic
				// family added.
				default:
					return fontName.Trim();
			}
		}

		/// <summary>
		/// Taken around each output file's delete-create-write sequence in the generators, so two
		/// threads using these static methods cannot interleave writes to the same file.
		/// generatePage takes it once per file rather than once per page.
		/// </summary>
		static object lockobj = new object();
		/// <summary>
		/// Registered PrinevikPageGenerationListener objects; addListener keeps it free of
		/// duplicates, and the three Send/Has helpers iterate it in registration order.
		/// </summary>
		static ArrayList listeners = new ArrayList();
		
		#region PrinevikPageGeneration interface

		/// <summary>
		/// Callback contract for whoever shows generation progress: progress is pushed per page,
		/// completion is pushed once per generateAllPages call, and cancellation is pulled by
		/// polling.
		/// </summary>
		public interface PrinevikPageGenerationListener
		{
			/// <summary>
			/// The three percentages are the position of the current project among all projects, of
			/// the current site within the project, and of the current page within the site; each
			/// is an integer from p * 100 / count, so it runs 0 to 99 and 100 is never sent.
			/// </summary>
			void PrinevikPageGenerationListener_ProgressUpdate(PrinevikDBProject project, int totalPercetage, PrinevikDBWebSite website, int projectPercetage, PrinevikDBWebPage webpage, int websitePercetage);
			/// <summary>
			/// complete is false when a listener cancelled the run, true when every project was
			/// walked.
			/// </summary>
			void PrinevikPageGenerationListener_Finished(bool complete);
			/// <summary>
			/// Polled once per page before it is written; returning true stops the run at that
			/// page.
			/// </summary>
			bool PrinevikPageGenerationListener_HasUserCancelled();
		}
		
		/// <summary>
		/// Returns true as soon as any listener reports a cancel, without asking the rest. With no
		/// listeners registered it returns false, so generation runs to the end.
		/// </summary>
		static bool HasAnyoneCancelled()
		{
			foreach (PrinevikPageGenerationListener l in listeners)
			{
				if(l.PrinevikPageGenerationListener_HasUserCancelled())
				{return true;}
			}
			
			return false;
		}
		
		/// <summary>
		/// Only generateAllPages calls this; generateProjectPages and generateWebsitePages report
		/// cancellation through their out parameter instead, leaving the caller to announce the
		/// end.
		/// </summary>
		static void SendFinished(bool complete)
		{
			foreach (PrinevikPageGenerationListener l in listeners)
			{
				l.PrinevikPageGenerationListener_Finished(complete);
			}			
		}		
		
		/// <summary>
		/// Forwards one progress event unchanged to each registered listener in turn; a listener
		/// that throws stops the loop and the page write that follows.
		/// </summary>
		static void SendProgressUpdate(PrinevikDBProject project, int totalPercetage, PrinevikDBWebSite website, int projectPercetage, PrinevikDBWebPage webpage, int websitePercetage)
		{
			foreach (PrinevikPageGenerationListener l in listeners)
			{
				l.PrinevikPageGenerationListener_ProgressUpdate(project, totalPercetage, website, projectPercetage, webpage, websitePercetage);
			}			
		}		
			
		/// <summary>
		/// Contains uses Equals, so registering the same listener twice leaves one entry and it is
		/// notified once.
		/// </summary>
		static void addListener(PrinevikPageGenerationListener listener)
		{
			if (!listeners.Contains(listener))
			{
				listeners.Add(listener);
			}
		}


		/// <summary>
		/// ArrayList.Remove removes the first matching entry and does nothing when the listener is
		/// not registered.
		/// </summary>
		static void removeListener(PrinevikPageGenerationListener listener)
		{
			listeners.Remove(listener);
		}

		#endregion

		/// <summary>
		/// Convenience form that skips non-live projects and unfinished pages, as a normal publish
		/// does.
		/// </summary>
		public static void generateAllPages(ArrayList projects, out bool cancelled)
		{
			generateAllPages(projects, false, false, out cancelled);
		}
		
		/// <summary>
		/// Walks the projects in list order and generates each one's sites. On the first cancel it
		/// sets cancelled, sends Finished(false) and returns without touching later projects;
		/// otherwise it sends Finished(true) once at the end. An empty list sends Finished(true)
		/// straight away.
		/// </summary>
		public static void generateAllPages(ArrayList projects, bool includeNonLiveSites, bool includeUnfinishedPages, out bool cancelled)
		{
			cancelled = false;

			int numProjects = projects.Count;
			for(int p = 0; p < numProjects; p++)
			{
				PrinevikDBProject proj = (PrinevikDBProject)projects[p];
				// Skipped projects still keep their slot in the percentage, so with one of three
				// projects skipped the bar jumps from 0 to 66.
				if(!proj.Live && !includeNonLiveSites)
					continue;		
				// Integer division: with 3 projects the values are 0, 33 and 66 for p = 0, 1, 2.
				int totalProjPercent = p * 100 / numProjects;
				
				bool isCancelled = false;
				// The full project list is passed down so generateLinksPage receives it.
				generateProjectPages(proj, projects, totalProjPercent, includeNonLiveSites, includeUnfinishedPages, out isCancelled);
				if (isCancelled)
				{
					cancelled = true;
					SendFinished(false);
					return; 
				}

			}
			SendFinished(true);
		}
		
		/// <summary>
		/// Generates every site of one project that is generated by the system and marked Live;
		/// includeNonLiveSites does not override the site's own Live flag here, it is only passed
		/// on to the page writers. Stops at the first cancelled site and leaves the Finished
		/// notification to the caller.
		/// </summary>
		public static void generateProjectPages(PrinevikDBProject proj, ArrayList projects, int totalPercent, bool includeNonLiveSites, bool includeUnfinishedPages, out bool cancelled)
		{
			cancelled = false;

			int numWebsites = proj.WebSites.Count;
			for(int w = 0; w < numWebsites; w++)
			{
				PrinevikDBWebSite site = (PrinevikDBWebSite)proj.WebSites[w];
				if(site.NonGenerated)
					continue;
				if(!site.Live)
					continue;

				// Example: with 4 sites the site percentages are 0, 25, 50 and 75.
				int totalWebsitePercent = w * 100 / numWebsites;
				bool isCancelled = false;
				// isPreview is false, so the imported-account confirmations in
				// generateWebsitePages are shown, and the progress text is prefixed with
				// "Generating".
				generateWebsitePages(site, projects, includeUnfinishedPages, includeNonLiveSites, totalPercent, totalWebsitePercent, false, out isCancelled, "Generating");

				if (isCancelled)
				{
					cancelled = true;
					break;// move out of here and go back to the calling routine
				}

			}
		}

		/// <summary>
		/// Writes to the site's configured OutputDir and clears the old files there first.
		/// </summary>
		public static void generateWebsitePages(PrinevikDBWebSite s, ArrayList projects, bool includeUnfinishedPages, bool includeNonLiveSites, int totalPercent, int projectPercent, bool isPreview, out bool cancelled, string msgPre)
		{
			generateWebsitePages(s, projects, includeUnfinishedPages, includeNonLiveSites, totalPercent, projectPercent, isPreview, out cancelled, s.OutputDir, true, msgPre);
		}
		
		/// <summary>
		/// Publishes one site into outputDir. Order: confirm imported accounts (publish only),
		/// prepare and optionally empty the directory, set up the shared token replacer, write each
		/// qualifying page, write the auxiliary pages and files, drop the replacer, then copy data
		/// files. outputDir is joined to file names by plain concatenation, so it must end with a
		/// directory separator.
		/// </summary>
		public static void generateWebsitePages(PrinevikDBWebSite s, ArrayList projects, bool includeUnfinishedPages, bool includeNonLiveSites, int totalPercent, int projectPercent, bool isPreview, out bool cancelled, string outputDir, bool deleteExisting, string msgPre)
		{
			cancelled = false;

			// In preview, the imported-account checks are skipped and nothing asks the user.
			if(!isPreview)
			{
				bool usingImportedAdSense = false;
				// Stops at the first imported AdSense account; one is enough to trigger the
				// question.
				foreach (PrinevikDBAdSenseAccount ada in s.getUsedAdsenseAccounts())
				{
					if (ada.Imported)
					{
						usingImportedAdSense = true;
						break;
					}
				}
			
				bool usingImportedAffiliates = false;
				foreach (PrinevikDBAffiliate ada in s.getUsedAffiliates())
				{
					if (ada.Imported)
					{
						usingImportedAffiliates = true;
						break;
					}
				}
				
	
				// Each prompt is independent: answering anything but Yes to any of them sets
				// cancelled and returns before any file is deleted or written. When both kinds are
				// imported, the combined question is asked first and, after a Yes, the affiliate
				// and AdSense questions follow.
				if (usingImportedAffiliates)
				{
					if (usingImportedAdSense && MessageBox.Show("You are using imported AdSense and Affiliate accounts," + Environment.NewLine + "do you wish to continue?", "Imported AdSense/Affiliate Accounts", MessageBoxButtons.YesNo) != DialogResult.Yes)
					{
						cancelled = true;
						return;
					}
				}
					
				if (usingImportedAffiliates && MessageBox.Show("You are using imported Affiliate accounts," + Environment.NewLine + "do you wish to continue?", "Imported Affiliate Accounts", MessageBoxButtons.YesNo) != DialogResult.Yes)
				{
					cancelled = true;
					return;
				}
		
				if (usingImportedAdSense && MessageBox.Show("You are using imported AdSense accounts," + Environment.NewLine + "do you wish to continue?", "Imported AdSense Accounts", MessageBoxButtons.YesNo) != DialogResult.Yes)
				{
					cancelled = true;
					return;
				}
			}
			
			// CreateDirectory also creates any missing parent directories.
			if(!Directory.Exists(outputDir))
				Directory.CreateDirectory(outputDir);
			
			//delete all previous pages for any order of pages
			if(deleteExisting)
			{
				// Directory.GetFiles lists only files directly in outputDir, so subdirectories and
				// their contents survive.
				frmLoading.UpdateMessage("Deleting old files...");
				foreach(string s1 in Directory.GetFiles(outputDir))
				{
					// A file that cannot be deleted, for example because it is open elsewhere, is
					// left in place so the remaining files are still cleared; it may be
					// overwritten later in the run.
					try{File.Delete(s1);}catch(Exception ee)
					{
						ee.ToString();
					}
				}
			}
			
			// One replacer serves every page of this run; doFinalReplacementsX picks it up through
			// trCached instead of building its own. Its ImageAdded event copies each referenced
			// image into the site's data directory, and addedImages makes that happen once per
			// image per run.
			trCached = new PrinevikTokenReplacer();
			trCached.ImageAdded+=new PrinevikTokenReplacer.ImageAddedEventHandler(tr_ImageAdded);
			// Random image tokens draw from the directory set on the site's import preset.
			trCached.RandomImageDirectory = s.ImportPreset.RandomImageDirectory;
			addedImages = new ArrayList();

			//write all pages
			int nump = s.WebPages.Count;
			for (int p = 0; p < nump; p++)
			{
				PrinevikDBWebPage page = (PrinevikDBWebPage)s.WebPages[p];
				// Unfinished pages are skipped before the cancel poll and progress event, so they
				// produce neither.
				if(!includeUnfinishedPages)
					if(!page.Finished)
						continue;				
				// Example: for 10 pages, the fourth page (p = 3) reports 30.
				int totalPagePercent = p * 100 / nump;
				
				if (HasAnyoneCancelled())
				{
					cancelled = true;
					// trCached is reset so later calls to doFinalReplacementsX outside a run build
					// their own replacer.
					trCached = null;
					return;
				}
				
				SendProgressUpdate(s.Project, totalPercent, s, projectPercent, page, totalPagePercent);
					
				// Plain concatenation: an outputDir of "C:\\out\\" and a page file "index.html"
				// give "C:\\out\\index.html".
				string path = outputDir + page.getHtmlFileName();
				
				frmLoading.UpdateMessage(msgPre + " " + page.Title + "...");
				// isDebug is false here; only isPreview distinguishes a preview run from a
				// publish.
				generatePage(page, path, false, includeUnfinishedPages, includeNonLiveSites, isPreview);
			}
			
			// Each of these writers returns early when its page is switched off, for example when
			// the site's link location for it is NOWHERE.
			generatePopupHtmlPages(s, outputDir, false, msgPre);
			generateRedirectPages(s, outputDir, msgPre);
			generateSiteMap(s, outputDir, false, includeUnfinishedPages, includeNonLiveSites, isPreview, msgPre);
			generateContactUs(s, outputDir, false, includeUnfinishedPages, includeNonLiveSites, isPreview, msgPre);
			generatePrivacy(s, outputDir, false, includeUnfinishedPages, includeNonLiveSites, isPreview, msgPre) ;
			generateLinksPage(s, projects, outputDir, false, includeUnfinishedPages, includeNonLiveSites, isPreview, msgPre);
			
			// These three files are written inside lockobj; the CSS file name must match the one
			// templateTop links.
			generateCssFile(s, false, includeUnfinishedPages, outputDir, msgPre);
			generateRobotsFile(s, false, includeUnfinishedPages, outputDir, msgPre);
			generateGoogleSitemapFile(s, false, includeUnfinishedPages, outputDir, msgPre);
			
			// Cleared before the data copy, which writes files verbatim without any token
			// replacement.
			trCached = null;
			addedImages = null;
			
			//copy extra data files
			string dataDir = s.DataDir;
			// The data directory is created if missing so GetFiles does not throw on a new site.
			if(!Directory.Exists(dataDir))
				Directory.CreateDirectory(dataDir);
			foreach(string fromPath in Directory.GetFiles(dataDir))
			{
				string fileName = Path.GetFileName(fromPath);
				string toPath = outputDir + fileName;
				// Copies when the target is missing or older than the source; images copied into
				// DataDir by tr_ImageAdded during this run reach the output folder here.
				if ((!File.Exists(toPath)) || File.GetLastWriteTime(toPath) < File.GetLastWriteTime(fromPath))
				{
					frmLoading.UpdateMessage("Copying " + fileName + "...");
					File.Copy(fromPath, toPath, true);
				}
			}
		}

		
		/// <summary>
		/// Turns a color value into CSS hex. Values starting with "#" are returned untouched; names
		/// go through Color.FromName, so "Red" becomes "#FF0000". A null value throws before the
		/// try is reached.
		/// </summary>
		public static string  CssColorName(string colorName)
		{
			if (colorName.StartsWith("#"))
			{
				return colorName;
			}
			else
			{
				try 
				{
					Color c = Color.FromName(colorName);
					// Uppercase two-digit hex per channel; the alpha channel is dropped.
					return "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
				}
				catch(Exception e)
				{
					//couldn't resolve the color name
					e.ToString();
					return colorName;
				}
			}
		}


		/// <summary>
		/// Removes tags with nothing put in their place.
		/// </summary>
		public static string StripTags(string HTML)
		{
			return StripTags(HTML, "");
		}

		/// <summary>
		/// Replaces each "&lt;...&gt;" run with betweenTags and trims the ends, so
		/// "&lt;b&gt;Hi&lt;/b&gt; there" gives "Hi there". A "&lt;" with no later "&gt;" is not
		/// matched and stays in the text.
		/// </summary>
		public static string StripTags(string HTML, string betweenTags)
		{
			// Remove HTML tags.
			return Regex.Replace(HTML, "<[^>]*>", betweenTags).Trim();
		}

		
		
		/// <summary>
		/// Writes robots.txt with a single "User-agent: *" group listing a Disallow line for each
		/// included page marked DISALLOW and for each of its part files. Does nothing for a null
		/// site or when robots creation is switched off.
		/// </summary>
		private static void generateRobotsFile(PrinevikDBWebSite site, bool isDebug, bool includeUnfinishedPages, string directory, string msgPre)
		{
			if (site == null)
				return;
			
			if(!site.PublishingDetail.CreateRobots)
				return;

			frmLoading.UpdateMessage(msgPre + " robots.txt...");

			// Path.Combine inserts a separator if directory lacks one, unlike the concatenation
			// used for page files.
			string rfileLoc = Path.Combine(directory, "robots.txt");
				
			lock(lockobj)
			{
				//delete the old file
				if (File.Exists(rfileLoc))
				{
					File.Delete(rfileLoc);
				}

				//ensure the output directory exists
				if (!Directory.Exists(Path.GetDirectoryName(rfileLoc)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(rfileLoc));
				}

				using (StreamWriter sw = new StreamWriter(rfileLoc, false))
				{
					sw.WriteLine("User-agent: *");

					bool isdisallow = false;
					foreach(PrinevikDBWebPage page in site.WebPages)
					{
						// Pages count when finished, when unfinished pages are included, or in
						// debug.
						if (page.Finished || includeUnfinishedPages || isDebug)
						{
							if (page.RobotsDisallow == EnumGoogleSitemapSetting.DISALLOW)
							{
								isdisallow = true;
	
								// FILENAME
								string fileName = page.getHtmlFileName();
								// The bare file name is written, as returned by getHtmlFileName.
								sw.WriteLine("Disallow: " + fileName);
	
								// PAGE PARTS
								if(page.NumberOfPages > 1)
								{
									string ext = Path.GetExtension(fileName);
									string fileNameNoExt = Path.GetFileNameWithoutExtension(fileName);
									// Parts 2 to N: for "guide.html" with 3 parts this writes
									// guide_2.html and guide_3.html; with 12 parts the numbers are
									// padded, e.g. guide_02.html.
									for(int i = 1; i< page.NumberOfPages; i++)
									{
										sw.WriteLine("Disallow: " + getPartFileName(fileNameNoExt, ext, i+1, page.NumberOfPages));
									}
								}
							}
						}
					}
					
					if (!isdisallow) // means everything is allowed
					{
						// An empty Disallow value means nothing is disallowed under the robots.txt
						// convention, which is why it is written only when no page was listed.
						sw.WriteLine("Disallow:"); 
					}

					sw.Close();
				}
				
				//ensure created date is correct
				File.SetCreationTime(rfileLoc, DateTime.Now);
			}
		}	

		
		/// <summary>
		/// Writes the Google sitemap XML (0.84 schema) under the file name set in the publishing
		/// details. Pages whose priority is EXCLUDE are skipped; the Finished flag is not checked
		/// here. One timestamp is taken up front and used as lastmod for every entry.
		/// </summary>
		private static void generateGoogleSitemapFile(PrinevikDBWebSite site, bool isDebug, bool includeUnfinishedPages, string directory, string msgPre)
		{
			if (site == null)
				return;
			
			if(!site.PublishingDetail.CreateGoogleSiteMap)
				return;

			frmLoading.UpdateMessage(msgPre + " " + site.PublishingDetail.CreateGoogleSiteMapFileName + "...");
			
			string gfileLoc = Path.Combine(directory, site.PublishingDetail.CreateGoogleSiteMapFileName);
				
			lock(lockobj)
			{
				//delete the old file
				if (File.Exists(gfileLoc))
				{
					File.Delete(gfileLoc);
				}

				//ensure the output directory exists
				if (!Directory.Exists(Path.GetDirectoryName(gfileLoc)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(gfileLoc));
				}

				// Site-wide update frequency, used for pages left at DEFAULT_UPDATE.
				EnumGoogleSitemapSetting updatefreq = site.PublishingDetail.GoogleSiteMapUpdateFrequency;
				DateTime dt = DateTime.Now;
				
				using (StreamWriter sw = new StreamWriter(gfileLoc, false, Encoding.UTF8))
				{
					sw.WriteLine("<?xml version='1.0' encoding='UTF-8'?>");
					sw.WriteLine("<urlset xmlns=\"http://www.google.com/schemas/sitemap/0.84\"");
					sw.WriteLine("xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"");
					sw.WriteLine("xsi:schemaLocation=\"http://www.google.com/schemas/sitemap/0.84");
					sw.WriteLine("http://www.google.com/schemas/sitemap/0.84/sitemap.xsd\">");
					
					foreach(PrinevikDBWebPage page in site.WebPages)
					{
						if (page.GoogleSiteMapPriority == EnumGoogleSitemapSetting.EXCLUDE)
							continue;
							
						// getHtmlFullPath(true) supplies the URL written as the entry's location.
						string url = page.getHtmlFullPath(true);
						EnumGoogleSitemapSetting priority = page.GoogleSiteMapPriority;
						EnumGoogleSitemapSetting updateFreq = page.GoogleSiteMapUpdateFrequency;
						if (updateFreq == EnumGoogleSitemapSetting.DEFAULT_UPDATE)
							updateFreq = updatefreq;
						
						// The home page gets an extra entry for the site root with a trailing
						// slash, ahead of its own file URL.
						if (page.IsHomePage)
							writeGoogleSitemapEntry(sw, page.WebSite.getRootUrl() + "/", priority, updateFreq, dt);
						
						writeGoogleSitemapEntry(sw, url, priority, updateFreq, dt);
						
						// PAGE PARTS
						string fileNameNoExt = Path.GetFileNameWithoutExtension(url);
						string extension = Path.GetExtension(url);
						for(int i = 2; i<= page.NumberOfPages; i++)
						{
							url = page.WebSite.getRootUrl() + "/" + getPartFileName(fileNameNoExt, extension, i, page.NumberOfPages);
							writeGoogleSitemapEntry(sw, url, priority, updateFreq, dt);
						}
					}

					sw.WriteLine("</urlset>");	
					sw.Close();
				}
				
				//ensure created date is correct
				File.SetCreationTime(gfileLoc, DateTime.Now);
			}
		}	


		/// <summary>
		/// Writes one url element with loc, a date-only lastmod in yyyy-MM-dd form, an optional
		/// priority and a changefreq.
		/// </summary>
		private static void writeGoogleSitemapEntry(StreamWriter sw, string url, EnumGoogleSitemapSetting priority, EnumGoogleSitemapSetting updateFreq, DateTime lastMod)
		{
			sw.WriteLine("<url>");

			sw.Write("<loc>");
			sw.Write(url);
			sw.WriteLine("</loc>");
			
			sw.Write("<lastmod>");
			sw.Write(lastMod.ToString("yyyy-MM-dd"));
			sw.WriteLine("</lastmod>");
				
			// DEFAULT_PRIORITY and any value other than HIGH or LOW write no priority element.
			if (priority == EnumGoogleSitemapSetting.DEFAULT_PRIORITY)
			{
				// no priority element, so the default of 0.5 applies
			}
			else if (priority == EnumGoogleSitemapSetting.HIGH)
			{
				sw.WriteLine("<priority>0.7</priority>");
			}
			else if (priority == EnumGoogleSitemapSetting.LOW)
			{
				sw.WriteLine("<priority>0.3</priority>");
			}
				
			// An enum value of numeric zero writes "monthly"; any other value writes its enum name
			// lowercased, so a member named WEEKLY gives "weekly".
			if (updateFreq == 0)
			{
				// Write rather than WriteLine, so this changefreq and the following "</url>" land
				// on one line; the XML is the same.
				sw.Write("<changefreq>monthly</changefreq>");// Default this to monthly as a sensible default
			}
			else
			{
				sw.Write("<changefreq>");
				sw.Write(updateFreq.ToString().ToLower());
				sw.WriteLine("</changefreq>");
			}
				
			sw.WriteLine("</url>");
		}


		/// <summary>
		/// Writes the site's layout stylesheet. It first checks whether the left and right panels
		/// will show anything by rendering their HTML with the nav bar filled in. A panel with
		/// content gets padding and a width reduced by twice the padding, so the total stays at the
		/// configured width; an empty panel gets zero padding and the full width. Example:
		/// LeftWidth 200 and LeftPadding 10 give WIDTH 180px and PADDING 10px.
		/// </summary>
		private static void generateCssFile(PrinevikDBWebSite site, bool isDebug, bool includeUnfinishedPages, string directory, string msgPre)
		{
			if (site == null)
				return;
			
			//see if the menu has anything in it
			frmLoading.UpdateMessage(msgPre + " Style Sheet...");
			bool leftHasContent = false;
			bool rightHasContent = false;
			// The check runs only when width and padding are both positive; with zero padding the
			// content flag stays false, which gives the same CSS because 200 - 2 * 0 is 200 and
			// the padding is 0 either way.
			if (site.SiteDesign.LeftWidth > 0 && site.SiteDesign.LeftPadding > 0)
			{
				string navBar = "";
				if(site.SiteDesign.IncludeLinksOnLeft)
				{
					// isHomePage is passed as true, so a home-page-only site map link counts
					// toward the content test.
					string innerHtml = getNavBarHtml(site, isDebug, includeUnfinishedPages, true, "NAVBAR_LEFT", site.SiteDesign.NavBarSpacing, site.SiteDesign.NavBarSubSpacing, site.SiteDesign.NavBarBullet, site.SiteDesign.NavBarSubBullet);
					navBar = site.SiteDesign.LeftTopHtml.Replace("<<LINKS_MENU>>", innerHtml);
				}
				else
					navBar = site.SiteDesign.LeftTopHtml.Replace("<<LINKS_MENU>>", "");

				// Content means an "<img" found past index 0 of the lowercased HTML or, failing
				// that, any text left once tags are stripped and the result trimmed.
				if (navBar.ToLower().IndexOf("<img") > 0)
				{
					leftHasContent = true;
				}
				else
				{
					//strip out all the html tags and try again
					navBar = StripTags(navBar);
					if (navBar.Trim().Length > 0)
					{
						leftHasContent = true;
					}
				}
			}

			if (site.SiteDesign.RightWidth > 0 && site.SiteDesign.RightPadding > 0)
			{
				string navBar = "";
				if(site.SiteDesign.IncludeLinksOnRight)
				{
					string innerHtml = getNavBarHtml(site, isDebug, includeUnfinishedPages, true, "NAVBAR_RIGHT", site.SiteDesign.NavBarSpacingRight, site.SiteDesign.NavBarSubSpacingRight, site.SiteDesign.NavBarBulletRight, site.SiteDesign.NavBarSubBulletRight);

					navBar = site.SiteDesign.RightHandHtml.Replace("<<LINKS_MENU>>", innerHtml);
				}
				else
					navBar = site.SiteDesign.RightHandHtml.Replace("<<LINKS_MENU>>", "");

				if (navBar.ToLower().IndexOf("<img") > 0)
				{
					rightHasContent = true;
				}
				else
				{
					//strip out all the html tags and try again
					navBar = StripTags(navBar);
					if (navBar.Trim().Length > 0)
					{
						rightHasContent = true;
					}

				}
			}

			// Default name xsp_styles.css; a non-blank PageLayoutCssFilename replaces it, and
			// templateTop applies the same rule when writing the stylesheet link.
			string cssFileLoc = Path.Combine(directory, "xsp_styles.css");
			if (site.PublishingDetail.PageLayoutCssFilename.Trim().Length > 0)
				cssFileLoc = Path.Combine(directory, site.PublishingDetail.PageLayoutCssFilename.Trim());
				
			lock(lockobj)
			{
				//delete the old file
				if (File.Exists(cssFileLoc))
				{
					File.Delete(cssFileLoc);
				}

				//ensure the output directory exists
				if (!Directory.Exists(Path.GetDirectoryName(cssFileLoc)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(cssFileLoc));
				}

				//make css file
				StringBuilder sb = new StringBuilder(500);

				// Horizontal body margins are zero; vertical margins come from the design. Color
				// values go through CssColorName so names become hex.
				sb.Append("BODY");
				sb.Append("{");
				sb.Append("MARGIN-LEFT: 0px;");
				sb.Append("MARGIN-RIGHT: 0px;");
				sb.Append("MARGIN-TOP: ");
				sb.Append(site.SiteDesign.TopMargin);
				sb.Append("px;");
				sb.Append("MARGIN-BOTTOM: ");
				sb.Append(site.SiteDesign.BottomMargin);
				sb.Append("px;");

				if (site.SiteDesign.MarginBgGraphic != null &&
				    site.SiteDesign.MarginBgGraphic.Length > 0)
				{
					sb.Append("BACKGROUND-IMAGE: url('");
					sb.Append(site.SiteDesign.MarginBgGraphic);
					sb.Append("'); ");
				}

				sb.Append("BACKGROUND-COLOR: ");
				sb.Append(CssColorName(site.SiteDesign.BgColor));
				sb.Append(";");
				sb.Append("}");
				sb.Append(Environment.NewLine);

				// The outer layout table opened by templateTop uses this class, so TotalWidth
				// fixes the page width.
				sb.Append("TABLE.XSP_OUTLINE");
				sb.Append("{");
				sb.Append("HEIGHT: 100%;");
				sb.Append("WIDTH: ");
				sb.Append(site.SiteDesign.TotalWidth);
				sb.Append("px;");
				sb.Append("}");
				sb.Append(Environment.NewLine);

				// With a custom header the cell gets its height, optional background image,
				// padding and font; otherwise only the alignment of the header image is set.
				sb.Append("TD.XSP_HEADER_PANEL");
				sb.Append("{");
				sb.Append("BACKGROUND-COLOR: ");
				sb.Append(CssColorName(site.SiteDesign.HeaderBgColor));
				sb.Append("; ");
				sb.Append("WIDTH: ");
				sb.Append(site.SiteDesign.TotalWidth);
				sb.Append("px;");

				if (site.SiteDesign.UseCustomHeader)
				{
					sb.Append("HEIGHT: ");
					sb.Append(site.SiteDesign.HeaderHeight);
					sb.Append("px;");

					if (site.SiteDesign.HeaderGraphic != null &&
					    site.SiteDesign.HeaderGraphic.Length > 0)
					{
						sb.Append("BACKGROUND-IMAGE: url('");
						sb.Append(site.SiteDesign.HeaderGraphic);
						sb.Append("');");
					}

					sb.Append("PADDING: ");
					sb.Append(site.SiteDesign.HeaderPadding);
					sb.Append("px;FONT-SIZE: ");
					sb.Append(site.SiteDesign.HeaderFontSize);
					sb.Append("; COLOR: ");
					sb.Append(CssColorName(site.SiteDesign.HeaderFontColor));
					sb.Append("; FONT-FAMILY: ");
					sb.Append(getActualFontString(site.SiteDesign.HeaderFont));
					sb.Append(";VERTICAL-ALIGN: top;");
				}
				else
				{
					sb.Append("TEXT-ALIGN: ");
					// Exactly "Left" or "Right" selects that side; any other value, including
					// null, centers the header image.
					if (site.SiteDesign.ImageAlign == "Left")
						sb.Append("left");
					else if (site.SiteDesign.ImageAlign == "Right")
						sb.Append("right");
					else
						sb.Append("center");
					sb.Append(";");
				}
				
				sb.Append("}");
				sb.Append(Environment.NewLine);


				// The 1px-high spacer cell in the first layout row; templateBottom's script moves
				// the left panel HTML into it. It repeats the panel cell's width, padding and
				// background so the moved content keeps the same layout.
				sb.Append("TD.XSP_LEFT_PANEL_SPC");
				sb.Append("{");
				sb.Append("VERTICAL-ALIGN: top;");
				sb.Append("TEXT-ALIGN: left;");
				sb.Append("HEIGHT: 1px; ");
				sb.Append("WIDTH: ");
				if (leftHasContent) sb.Append(site.SiteDesign.LeftWidth - 2 * site.SiteDesign.LeftPadding);
				else sb.Append(site.SiteDesign.LeftWidth);
				sb.Append("px; ");
				sb.Append("BACKGROUND-COLOR: ");
				sb.Append(CssColorName(site.SiteDesign.LeftBgColor));
				sb.Append(";");
				sb.Append("PADDING: ");
				if (leftHasContent) sb.Append(site.SiteDesign.LeftPadding);
				else sb.Append("0");
				sb.Append("px;");

				if (site.SiteDesign.LeftBgGraphic != null &&
				    site.SiteDesign.LeftBgGraphic.Length > 0)
				{
					sb.Append("BACKGROUND-IMAGE: url('");
					sb.Append(site.SiteDesign.LeftBgGraphic);
					sb.Append("'); ");
					sb.Append("BACKGROUND-POSITION: 0px -1px;");
				}


				sb.Append("}");
				sb.Append(Environment.NewLine);
			
				// The real left panel cell in the second row, which holds the panel HTML until the
				// script moves it.
				sb.Append("TD.XSP_LEFT_PANEL");
				sb.Append("{");
				sb.Append("VERTICAL-ALIGN: top;");
				sb.Append("TEXT-ALIGN: left;");
				sb.Append("HEIGHT: 100%; ");
				sb.Append("WIDTH: ");
				if (leftHasContent) sb.Append(site.SiteDesign.LeftWidth - 2 * site.SiteDesign.LeftPadding);
				else sb.Append(site.SiteDesign.LeftWidth);
				sb.Append("px; ");
				sb.Append("BACKGROUND-COLOR: ");
				sb.Append(CssColorName(site.SiteDesign.LeftBgColor));
				sb.Append(";");
				sb.Append("PADDING: ");
				if (leftHasContent) sb.Append(site.SiteDesign.LeftPadding);
				else sb.Append("0");
				sb.Append("px;");

				if (site.SiteDesign.LeftBgGraphic != null &&
				    site.SiteDesign.LeftBgGraphic.Length > 0)
				{
					sb.Append("BACKGROUND-IMAGE: url('");
					sb.Append(site.SiteDesign.LeftBgGraphic);
					sb.Append("'); ");
					sb.Append("BACKGROUND-POSITION: 0px -1px;");
				}

				sb.Append("}");
				sb.Append(Environment.NewLine);
			
				// Fonts for the left panel are set on this inner div, not on the cells.
				sb.Append("DIV.XSP_LEFT_PANEL");
				sb.Append("{");
				sb.Append("VERTICAL-ALIGN: top;");
				sb.Append("TEXT-ALIGN: left;");
				sb.Append("WIDTH: 100%; ");
				sb.Append("FONT-SIZE: ");
				sb.Append(site.SiteDesign.LeftFontSize);
				sb.Append("; COLOR: ");
				sb.Append(CssColorName(site.SiteDesign.LeftFontColor));
				sb.Append("; FONT-FAMILY: ");
				sb.Append(getActualFontString(site.SiteDesign.LeftFont));
				sb.Append("; PADDING: 0px;");
				sb.Append("}");
				sb.Append(Environment.NewLine);
			
				// Center cell width comes from BodyWidth, independent of the panel widths.
				sb.Append("TD.XSP_CENTER_PANEL");
				sb.Append("{");
				sb.Append("HEIGHT: 100%; ");
				sb.Append("WIDTH: ");
				sb.Append(site.SiteDesign.BodyWidth);
				sb.Append("px; ");
				sb.Append("BACKGROUND-COLOR: ");
				sb.Append(CssColorName(site.SiteDesign.BodyBgColor));
				sb.Append(";");

				if (site.SiteDesign.MainBgGraphic != null &&
				    site.SiteDesign.MainBgGraphic.Length > 0)
				{
					sb.Append("BACKGROUND-IMAGE: url('");
					sb.Append(site.SiteDesign.MainBgGraphic);
					sb.Append("'); ");
				}

				sb.Append("}");
				sb.Append(Environment.NewLine);
				
				sb.Append("TABLE.XSP_CENTER_PANEL");
				sb.Append("{");
				sb.Append("HEIGHT: 100%;");
				sb.Append("WIDTH: 100%;");
				sb.Append("}");
				sb.Append(Environment.NewLine);
				sb.Append(Environment.NewLine);
				
				// Main body cell inside the center panel; holds the page's own HTML and the main
				// font settings.
				sb.Append("TD.XSP_MAIN_PANEL");
				sb.Append("{");
				sb.Append("VERTICAL-ALIGN: top;");
				sb.Append("TEXT-ALIGN: left;");
				sb.Append("HEIGHT: 100%; ");
				sb.Append("WIDTH: 100%;");
				sb.Append("FONT-SIZE: ");
				sb.Append(site.SiteDesign.MainFontSize);
				sb.Append("; COLOR: ");
				sb.Append(CssColorName(site.SiteDesign.MainFontColor));
				sb.Append("; FONT-FAMILY: ");
				sb.Append(getActualFontString(site.SiteDesign.MainFont));
				sb.Append(";");
				sb.Append("PADDING: ");
				sb.Append(site.SiteDesign.MainPadding);
				sb.Append("px;");
				sb.Append("}");
				sb.Append(Environment.NewLine);
				
				// Body footer cell, written as a row under the main cell when the body footer is
				// enabled.
				sb.Append("TD.XSP_MAIN_PANEL_FOOTER");
				sb.Append("{");
				sb.Append("VERTICAL-ALIGN: middle;");
				sb.Append("TEXT-ALIGN: center;");
				sb.Append("HEIGHT: ");
				sb.Append(site.SiteDesign.BodyFooterHeight);
				sb.Append("px; ");
				
				sb.Append("WIDTH: 100%;");
				sb.Append("FONT-SIZE: ");
				sb.Append(site.SiteDesign.BodyFooterFontSize);
				sb.Append("; COLOR: ");
				sb.Append(CssColorName(site.SiteDesign.BodyFooterFontColor));
				sb.Append("; FONT-FAMILY: ");
				sb.Append(getActualFontString(site.SiteDesign.BodyFooterFont));
				sb.Append(";");
				sb.Append("PADDING: ");
				sb.Append(site.SiteDesign.BodyFooterPadding);
				sb.Append("px;");				
				sb.Append("}");
				sb.Append(Environment.NewLine);
				
				// Right-hand spacer and panel rules mirror the left ones, using the right-hand
				// content flag computed above.
				sb.Append("TD.XSP_RIGHT_PANEL_SPC");
				sb.Append("{");
				sb.Append("VERTICAL-ALIGN: top;");
				sb.Append("TEXT-ALIGN: left;");
				sb.Append("HEIGHT: 1px; ");
				sb.Append("WIDTH: ");
				if (rightHasContent) sb.Append(site.SiteDesign.RightWidth - 2 * site.SiteDesign.RightPadding);
				else sb.Append(site.SiteDesign.RightWidth);
				sb.Append("px; ");
				sb.Append("BACKGROUND-COLOR: ");
				sb.Append(CssColorName(site.SiteDesign.RightBgColor));
				sb.Append(";");
				sb.Append("PADDING: ");
				if (rightHasContent) sb.Append(site.SiteDesign.RightPadding);
				else sb.Append("0");

				sb.Append("px;");

				if (site.SiteDesign.RightBgGraphic != null &&
				    site.SiteDesign.RightBgGraphic.Length > 0)
				{
					sb.Append("BACKGROUND-IMAGE: url('");
					sb.Append(site.SiteDesign.RightBgGraphic);
					sb.Append("'); ");
					sb.Append("BACKGROUND-POSITION: 0px -1px;");
				}


				sb.Append("}");
				sb.Append(Environment.NewLine);
			
				sb.Append("TD.XSP_RIGHT_PANEL");
				sb.Append("{");
				sb.Append("VERTICAL-ALIGN: top;");
				sb.Append("TEXT-ALIGN: left;");
				sb.Append("HEIGHT: 100%; ");
				sb.Append("WIDTH: ");
				if (rightHasContent) sb.Append(site.SiteDesign.RightWidth - 2 * site.SiteDesign.RightPadding);
				else sb.Append(site.SiteDesign.RightWidth);
				sb.Append("px; ");
				sb.Append("BACKGROUND-COLOR: ");
				sb.Append(CssColorName(site.SiteDesign.RightBgColor));
				sb.Append(";");
				sb.Append("PADDING: ");
				if (rightHasContent) sb.Append(site.SiteDesign.RightPadding);
				else sb.Append("0");
				sb.Append("px;");

				if (site.SiteDesign.RightBgGraphic != null &&
				    site.SiteDesign.RightBgGraphic.Length > 0)
				{
					sb.Append("BACKGROUND-IMAGE: url('");
					sb.Append(site.SiteDesign.RightBgGraphic);
					sb.Append("'); ");
					sb.Append("BACKGROUND-POSITION: 0px -1px;");
				}


				sb.Append("}");
				sb.Append(Environment.NewLine);
			
				sb.Append("DIV.XSP_RIGHT_PANEL");
				sb.Append("{");
				sb.Append("VERTICAL-ALIGN: top;");
				sb.Append("TEXT-ALIGN: left;");
				sb.Append("WIDTH: 100%; ");
				sb.Append("FONT-SIZE: ");
				sb.Append(site.SiteDesign.RightFontSize);
				sb.Append("; COLOR: ");
				sb.Append(CssColorName(site.SiteDesign.RightFontColor));
				sb.Append("; FONT-FAMILY: ");
				sb.Append(getActualFontString(site.SiteDesign.RightFont));
				sb.Append("; PADDING: 0px;");
				sb.Append("}");
				sb.Append(Environment.NewLine);
			
				// Full-width page footer row spanning every layout column.
				sb.Append("TD.XSP_FOOTER_PANEL");
				sb.Append("{");
				sb.Append("VERTICAL-ALIGN: middle;");
				sb.Append("TEXT-ALIGN: center;");
				sb.Append("HEIGHT: ");
				sb.Append(site.SiteDesign.FooterHeight);
				sb.Append("px; ");
				sb.Append("WIDTH: ");
				sb.Append(site.SiteDesign.TotalWidth);
				sb.Append("px; ");
				sb.Append("FONT-SIZE: ");
				sb.Append(site.SiteDesign.FooterFontSize);
				sb.Append("; COLOR: ");
				sb.Append(CssColorName(site.SiteDesign.FooterFontColor));
				sb.Append("; FONT-FAMILY: ");
				sb.Append(getActualFontString(site.SiteDesign.FooterFont));
				sb.Append("; ");
				sb.Append("PADDING: ");
				sb.Append(site.SiteDesign.FooterPadding);
				
				sb.Append("px;");

				// A footer image equal to the margin graphic writes neither image nor color, per
				// the existing note; a different image writes both; no image writes only the
				// color.
				if (site.SiteDesign.FooterBgImage != null &&
				    site.SiteDesign.FooterBgImage.Length > 0)
				{
					if (site.SiteDesign.FooterBgImage != site.SiteDesign.MarginBgGraphic)//otherwise it would be the full width previous margin image
					{
						sb.Append("BACKGROUND-IMAGE: url('");
						sb.Append(site.SiteDesign.FooterBgImage);
						sb.Append("'); ");
						sb.Append("BACKGROUND-COLOR: ");
						sb.Append(CssColorName(site.SiteDesign.FooterBgColor));
						sb.Append(";");
					}
				}
				else
				{
					sb.Append("BACKGROUND-COLOR: ");
					sb.Append(CssColorName(site.SiteDesign.FooterBgColor));
					sb.Append(";");
				}

				sb.Append("}");
				sb.Append(Environment.NewLine);
				sb.Append(Environment.NewLine);
				
				// Nav bar rules are written only when that side's menu is on; the class names
				// match the CssClassName values passed to getNavBarHtml. The TD rule, used for
				// bullet cells, has a fixed verdana font, while the link rule uses the configured
				// one.
				if (site.SiteDesign.IncludeLinksOnLeft)
				{
					sb.Append("TD.NAVBAR_LEFT { font-size: ");
					sb.Append(site.SiteDesign.getNavBarFontSizeLeft);
					sb.Append("; color: ");
					sb.Append(CssColorName(site.SiteDesign.getNavBarFontColorLeft));
					sb.Append("; font-family: verdana; font-weight: normal; text-decoration: none; }");
					sb.Append(Environment.NewLine);
					
					sb.Append("A.NAVBAR_LEFT { font-size: ");
					sb.Append(site.SiteDesign.getNavBarFontSizeLeft);
					sb.Append("; color: ");
					sb.Append(CssColorName(site.SiteDesign.getNavBarFontColorLeft));
					sb.Append("; font-family: ");
					sb.Append(getActualFontString(site.SiteDesign.getNavBarFontLeft));
					sb.Append("; font-weight: ");
					if(site.SiteDesign.NavBarBold)
						sb.Append("bold");
					else
						sb.Append("normal");
					sb.Append("; text-decoration: ");
					if(site.SiteDesign.NavBarUnderline)
						sb.Append("underline");
					else
						sb.Append("none");
					sb.Append("; }");
					sb.Append(Environment.NewLine);

					sb.Append("A.NAVBAR_LEFT:visited { color:");
					sb.Append(CssColorName(site.SiteDesign.getNavBarFontColorVisitedLeft));
					sb.Append("; }");
					sb.Append(Environment.NewLine);
			
					sb.Append("A.NAVBAR_LEFT:hover { color:");
					sb.Append(CssColorName(site.SiteDesign.getNavBarFontColorHoverLeft));
					sb.Append(" }");
					sb.Append(Environment.NewLine);
				}

				
				if (site.SiteDesign.IncludeLinksOnRight)
				{
					sb.Append("TD.NAVBAR_RIGHT { font-size: ");
					sb.Append(site.SiteDesign.getNavBarFontSizeRight);
					sb.Append("; color: ");
					sb.Append(CssColorName(site.SiteDesign.getNavBarFontColorRight));
					sb.Append("; font-family: verdana; font-weight: normal; text-decoration: none; }");
					sb.Append(Environment.NewLine);

					sb.Append("A.NAVBAR_RIGHT { font-size: ");
					sb.Append(site.SiteDesign.getNavBarFontSizeRight);
					sb.Append("; color: ");
					sb.Append(CssColorName(site.SiteDesign.getNavBarFontColorRight));
					sb.Append("; font-family: ");
					sb.Append(getActualFontString(site.SiteDesign.getNavBarFontRight));
					sb.Append("; font-weight: ");
					if(site.SiteDesign.NavBarBoldRight)
						sb.Append("bold");
					else
						sb.Append("normal");
					sb.Append("; text-decoration: ");
					if(site.SiteDesign.NavBarUnderlineRight)
						sb.Append("underline");
					else
						sb.Append("none");
					sb.Append("; }");
					sb.Append(Environment.NewLine);
					
					sb.Append("A.NAVBAR_RIGHT:visited { color:");
					sb.Append(CssColorName(site.SiteDesign.getNavBarFontColorVisitedRight));
					sb.Append("; }");
					sb.Append(Environment.NewLine);
			
					sb.Append("A.NAVBAR_RIGHT:hover { color:");
					sb.Append(CssColorName(site.SiteDesign.getNavBarFontColorHoverRight));
					sb.Append(" }");
					sb.Append(Environment.NewLine);
				}

				// Breadcrumb rules are written for every site, whether or not a breadcrumb is
				// shown.
				sb.Append("DIV.BREADCRUMB { font-size: ");
				sb.Append(site.Breadcrumb.getFontSize);
				sb.Append("; color: ");
				sb.Append(CssColorName(site.Breadcrumb.getFontColorNormal));
				sb.Append("; font-family: ");
				sb.Append(getActualFontString(site.Breadcrumb.getFontName));
				sb.Append("; font-weight: ");
				if(site.Breadcrumb.Bold)
					sb.Append("bold");
				else
					sb.Append("normal");
				sb.Append("; text-decoration: none; }");
				sb.Append(Environment.NewLine);
					
				sb.Append("A.BREADCRUMB { font-size: ");
				sb.Append(site.Breadcrumb.getFontSize);
				sb.Append("; color: ");
				sb.Append(CssColorName(site.Breadcrumb.getFontColorNormal));
				sb.Append("; font-family: ");
				sb.Append(getActualFontString(site.Breadcrumb.getFontName));
				sb.Append("; font-weight: ");
				if(site.Breadcrumb.Bold)
					sb.Append("bold");
				else
					sb.Append("normal");
				sb.Append("; text-decoration: ");
				if(site.Breadcrumb.Underline)
					sb.Append("underline");
				else
					sb.Append("none");
				sb.Append("; }");
				sb.Append(Environment.NewLine);

				sb.Append("A.BREADCRUMB:visited { color:");
				sb.Append(CssColorName(site.Breadcrumb.getFontColorVisited));
				sb.Append("; }");
				sb.Append(Environment.NewLine);
		
				sb.Append("A.BREADCRUMB:hover { color:");
				sb.Append(CssColorName(site.Breadcrumb.getFontColorHover));
				sb.Append(" }");
				sb.Append(Environment.NewLine);
				
				sb.Append(Environment.NewLine);

				//write the file
				using (StreamWriter sw = new StreamWriter(cssFileLoc, false)) {sw.Write(sb.ToString()); sw.Close();}
				
				//ensure date created is correct
				File.SetCreationTime(cssFileLoc, DateTime.Now);
			}
		}

		
		/// <summary>
		/// Writes the site map page. site.SiteMapHtml serves as the body template with
		/// &lt;&lt;SITE_MAP_BODY&gt;&gt; replaced by lists of the top-level menu items and their
		/// children, followed by links to the privacy, contact and links pages when they belong on
		/// the site map. The alphabetical map is generated after the lock is released.
		/// </summary>
		public static void generateSiteMap(PrinevikDBWebSite site, string directory,  bool isDebug, bool includeUnfinishedPages, bool includeNonLiveSites, bool isPreview, string msgPre)
		{
			if (site == null)
				return;
			
			if (site.PageLinkLocation_SiteMap == EnumPageLinkLocation.NOWHERE)
				return;
			
			if (site.Project == null)
				return;
	
			frmLoading.UpdateMessage(msgPre + " Sitemap...");
			
			PrinevikDBProject proj = site.Project;
			// Concatenation again: directory must end with a separator.
			string filePath = directory + site.SiteMapPageFileName;
			
			lock(lockobj)
			{
				//delete the old file
				if (File.Exists(filePath))
				{
					File.Delete(filePath);
				}

				//ensure the output directory exists
				if (!Directory.Exists(Path.GetDirectoryName(filePath)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(filePath));
				}

				StringBuilder sb = new StringBuilder(1000);
		
				//top
				sb.Append(templateTop(site, null, site.MetaKeywords, site.Description, site.SiteMapTitle, site.SiteMapLinkText, Path.GetFileName(filePath), isDebug, includeUnfinishedPages, Path.GetDirectoryName(filePath), isPreview));
		
				//body
				string html = site.SiteMapHtml;
				int ind = html.IndexOf("<<SITE_MAP_BODY>>");
				// A template missing the placeholder gets it appended on a new line, so the list
				// still appears after the custom HTML.
				if (ind == -1)
					html = html + Environment.NewLine + "<<SITE_MAP_BODY>>";
		
				StringBuilder sbBody = new StringBuilder(1000);
					
				if(site.IncludeSitemapAlpha)
				{
					// Link target matches the file name generateSiteMapAlpha writes.
					sbBody.Append("<p>To see an alphabetical site map <a href=\"" + "Alphabetical_Site_Map." + site.FileNameExtension + "\">click here</a></p>");
					sbBody.Append(Environment.NewLine);
				}		
				
				// Shared with writeSiteMapPageText: true while a <ul> is open. Categories close it
				// and print a heading; pages and links reopen it when needed.
				bool ulOpen = false;
				foreach (PrinevikINavBarItem page in site.NavBarItems)
				{
					if (isDebug || page.Finished || includeUnfinishedPages)
					{
						if(page.ShowOnSiteMap)
						{	
							// Only root items start here; children are written recursively under
							// their parent page.
							if (page.WebPage_Parent == null) // if it is a parent menu item
							{
								writeSiteMapPageText(sbBody, page, site.NavBarItems, isDebug, true, includeUnfinishedPages, includeNonLiveSites, ref ulOpen);
							}
						}
					}
				}

				// After a trailing category, or with no items at all, no list is open, so one is
				// opened for the fixed links; the closing </ul> below is written in every case.
				if(!ulOpen)
				{
					sbBody.Append("<ul>");
					sbBody.Append(Environment.NewLine);
				}
				
				if (site.IncludePrivacy(EnumPageLinkLocation.SITE_MAP))
				{
					sbBody.Append("<li><a href=\"" + site.PrivacyPageFileName + "\">" + site.PrivacyLinkText + "</a><br><br></li>");
					sbBody.Append(Environment.NewLine);
				}

				if (site.IncludeContact(EnumPageLinkLocation.SITE_MAP))
				{
					sbBody.Append("<li><a href=\"" + site.ContactPageFileName + "\">" + site.ContactLinkText + "</a><br><br></li>");
					sbBody.Append(Environment.NewLine);
				}

				if (site.IncludeLinksPages(EnumPageLinkLocation.SITE_MAP))
				{
					sbBody.Append("<li><a href=\"" + site.LinksPageFileName + "\">" + site.LinksPageLinkText + "</a><br><br></li>");
				}
						
				sbBody.Append(Environment.NewLine);
				sbBody.Append("</ul>");
				sbBody.Append(Environment.NewLine);
				sb.Append(html.Replace("<<SITE_MAP_BODY>>", sbBody.ToString()));
				sb.Append(Environment.NewLine);
		
				//bottom
				sb.Append(templateBottom(site, null, site.SiteMapTitle, site.SiteMapLinkText, Path.GetFileName(filePath), isDebug,   includeNonLiveSites, includeUnfinishedPages, Path.GetDirectoryName(filePath)));
				
				//write the file
				// Token, affiliate, script and AdSense replacement happens after the whole page is
				// assembled. This way tokens in the template and in the body are both handled.
				// Debug output is treated as preview.
				using (StreamWriter sw = new StreamWriter(filePath, false, Encoding.UTF8)) {sw.Write(doFinalReplacementsX(
										new PrinevikTokenReplacer.WebPageDefinition(site, site.SiteMapTitle, Path.GetFileName(filePath), site.SiteMapLinkText),
				                          sb.ToString(), site, (isDebug ? true : isPreview))); sw.Close();}

				//ensure created date is correct
				File.SetCreationTime(filePath, DateTime.Now);
			}

			//generate Alphabetical sitemap
			if(site.IncludeSitemapAlpha)
				generateSiteMapAlpha(site, directory,  isDebug, includeUnfinishedPages, includeNonLiveSites, isPreview);
		}

		/// <summary>
		/// Writes the alphabetical site map: a single flat list of the site's web pages sorted by
		/// title, with no category headings or nesting, followed by the same fixed links as the
		/// normal map. It repeats generateSiteMap's guards so it can be called on its own.
		/// </summary>
		private static void generateSiteMapAlpha(PrinevikDBWebSite site, string directory,  bool isDebug, bool includeUnfinishedPages, bool includeNonLiveSites, bool isPreview)
		{
			if (site == null)
				return;
			
			if (!site.IncludeSitemapAlpha)
				return;
			
			if (site.PageLinkLocation_SiteMap == EnumPageLinkLocation.NOWHERE)
				return;
			
			if (site.Project == null)
				return;
	

			PrinevikDBProject proj = site.Project;
			// Must match the link written in generateSiteMap.
			string filePath = directory + "Alphabetical_Site_Map." + site.FileNameExtension;
			
			lock(lockobj)
			{
				//delete the old file
				if (File.Exists(filePath))
				{
					File.Delete(filePath);
				}

				//ensure the output directory exists
				if (!Directory.Exists(Path.GetDirectoryName(filePath)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(filePath));
				}

				StringBuilder sb = new StringBuilder(1000);
		
				//top
				sb.Append(templateTop(site, null, site.MetaKeywords, site.Description, "Alphabetical Site Map", "Alphabetical Site Map", Path.GetFileName(filePath), isDebug, includeUnfinishedPages, Path.GetDirectoryName(filePath), isPreview));
		
				//body
				sb.Append("<p style=\"FONT-WEIGHT: bold; FONT-SIZE: larger\">" + site.SiteMapTitle + " (" + "Alphabetical" + ")</p>");	
				sb.Append(Environment.NewLine);
				sb.Append("<p>To see an ordinary site map <a href=\"" + site.SiteMapPageFileName + "\">click here</a></p>");	
				sb.Append(Environment.NewLine);
				sb.Append("<ul>");
				// True because the <ul> has just been written, so the first item does not open
				// another.
				bool ulOpen = true;
				sb.Append(Environment.NewLine);
				
	
				// Sorts a shallow copy, leaving the site's own page order untouched.
				ArrayList pages = (ArrayList)site.WebPages.Clone();
				// PrinevikComparer is constructed with "Title" to order the pages by title.
				pages.Sort(new PrinevikComparer("Title"));
	
				foreach (PrinevikDBWebPage page in pages)
				{
					if (isDebug || page.Finished || includeUnfinishedPages)
					{
						if(page.ShowOnSiteMap)
						{	
							StringBuilder sb1 = new StringBuilder(100);
							// showChildren is false, so sub-pages appear only at their own
							// alphabetical position, not nested under their parent.
							writeSiteMapPageText(sb1, page, pages, isDebug, false, includeUnfinishedPages, includeNonLiveSites, ref ulOpen);
							sb.Append(sb1.ToString());
						}
					}
				}

				if (site.IncludePrivacy(EnumPageLinkLocation.SITE_MAP))
				{
					sb.Append("<li><a href=\"" + site.PrivacyPageFileName + "\">" + site.PrivacyLinkText + "</a><br><br></li>");
				}

				if (site.IncludeContact(EnumPageLinkLocation.SITE_MAP))
				{
					sb.Append("<li><a href=\"" + site.ContactPageFileName + "\">" + site.ContactLinkText + "</a><br><br></li>");
				}

				if (site.IncludeLinksPages(EnumPageLinkLocation.SITE_MAP))
				{
					sb.Append("<li><a href=\"" + site.LinksPageFileName + "\">" + site.LinksPageLinkText + "</a><br><br></li>");
				}
						
				sb.Append("</ul>");
				sb.Append(Environment.NewLine);
				
				//bottom
				sb.Append(templateBottom(site, null, "Alphabetical Site Map", "Alphabetical Site Map", Path.GetFileName(filePath), isDebug, includeNonLiveSites, includeUnfinishedPages, Path.GetDirectoryName(filePath)));
				
				//write the file
				using (StreamWriter sw = new StreamWriter(filePath, false, Encoding.UTF8)) {sw.Write(doFinalReplacementsX(
										new PrinevikTokenReplacer.WebPageDefinition(site, "Alphabetical Site Map", Path.GetFileName(filePath), "Alphabetical Site Map"),
				    sb.ToString(), site, (isDebug ? true : isPreview))); sw.Close();}
				
				//ensure created date is correct
				File.SetCreationTime(filePath, DateTime.Now);
			}
		}
		
		/// <summary>
		/// Writes the privacy page from site.PrivacyHtml inside the standard template. Skipped for
		/// a null site, a site with no project, or when the privacy link location is NOWHERE.
		/// </summary>
		public static void generatePrivacy(PrinevikDBWebSite site, string directory,  bool isDebug, bool includeUnfinishedPages, bool includeNonLiveSites, bool isPreview, string msgPre)
		{
			if (site == null)
				return;
			
			if (site.PageLinkLocation_Privacy == EnumPageLinkLocation.NOWHERE)
				return;
			
			if (site.Project == null)
				return;
	
			frmLoading.UpdateMessage(msgPre + " Privacy Statement...");
			PrinevikDBProject proj = site.Project;
			// Concatenation again: directory must end with a separator.
			string filePath = directory + site.PrivacyPageFileName;

			lock(lockobj)
			{
				//delete the old file
				if (File.Exists(filePath))
				{
					File.Delete(filePath);
				}

				//ensure the output directory exists
				if (!Directory.Exists(Path.GetDirectoryName(filePath)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(filePath));
				}

				StringBuilder sb = new StringBuilder(1000);
		
				//top
				sb.Append(templateTop(site, null, site.MetaKeywords, site.Description, site.PrivacyPageTitle, site.PrivacyLinkText, Path.GetFileName(filePath), isDebug, includeUnfinishedPages, Path.GetDirectoryName(filePath), isPreview));
		
				//body
				sb.Append(site.PrivacyHtml);		
				sb.Append(Environment.NewLine);
				
				//bottom
				sb.Append(templateBottom(site, null, site.PrivacyPageTitle, site.PrivacyLinkText, Path.GetFileName(filePath), isDebug, includeNonLiveSites, includeUnfinishedPages, Path.GetDirectoryName(filePath)));
				
				//write the file
				using (StreamWriter sw = new StreamWriter(filePath, false)) {sw.Write( doFinalReplacementsX(
										new PrinevikTokenReplacer.WebPageDefinition(site, site.PrivacyPageTitle, Path.GetFileName(filePath), site.PrivacyLinkText),
				                                                                                               sb.ToString(), site, (isDebug ? true : isPreview))); sw.Close();}
				
				//ensure created date is correct
				File.SetCreationTime(filePath, DateTime.Now);
			}
		}
		
		/// <summary>
		/// Writes the contact page from site.ContactHtml inside the standard template, with the
		/// same guards as generatePrivacy.
		/// </summary>
		public static void generateContactUs(PrinevikDBWebSite site, string directory, bool isDebug, bool includeUnfinishedPages, bool includeNonLiveSites, bool isPreview, string msgPre)
		{
			if (site == null)
				return;
			
			if (site.PageLinkLocation_Contact == EnumPageLinkLocation.NOWHERE)
				return;
			
			if (site.Project == null)
				return;
	
			frmLoading.UpdateMessage(msgPre + " Contact Details...");
			
			PrinevikDBProject proj = site.Project;
			
			string filePath = directory + site.ContactPageFileName;

			lock(lockobj)
			{
				//delete the old file
				if (File.Exists(filePath))
				{
					File.Delete(filePath);
				}

				//ensure the output directory exists
				if (!Directory.Exists(Path.GetDirectoryName(filePath)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(filePath));
				}

				StringBuilder sb = new StringBuilder(1000);
		
				//top
				sb.Append(templateTop(site, null, site.MetaKeywords, site.Description, site.ContactDetailsPageTitle, site.ContactLinkText, Path.GetFileName(filePath), isDebug, includeUnfinishedPages, Path.GetDirectoryName(filePath), isPreview));
		
				//body
				sb.Append(site.ContactHtml);
				sb.Append(Environment.NewLine);
				
				//bottom
				sb.Append(templateBottom(site, null, site.ContactDetailsPageTitle, site.ContactLinkText, Path.GetFileName(filePath), isDebug, includeNonLiveSites, includeUnfinishedPages, Path.GetDirectoryName(filePath)));
				
				//write the file
				using (StreamWriter sw = new StreamWriter(filePath, false, Encoding.UTF8)) {sw.Write(doFinalReplacementsX(
										new PrinevikTokenReplacer.WebPageDefinition(site, site.ContactDetailsPageTitle, Path.GetFileName(filePath), site.ContactLinkText),
				                          sb.ToString(), site, (isDebug ? true : isPreview))); sw.Close();}
				
				//ensure created date is correct
				File.SetCreationTime(filePath, DateTime.Now);
			}
		}
		
		/// <summary>
		/// Writes one sample page showing the current layout to path, with debug and preview on, so
		/// debug error suppression applies and the site's header and top scripts are left out. For
		/// a site not generated by the system a fixed notice page is written instead.
		/// </summary>
		public static void generatePreviewPage(PrinevikDBWebSite site, string path)
		{
			if (site == null)
				return;
			
			if (site.Project == null)
				return;
			
			PrinevikDBProject proj = site.Project;

			lock(lockobj)
			{
				//delete the old preview file
				//keep trying while another reader still has the file open
				int waitms = 100;
				// Retries while the file exists and cannot be deleted, sleeping 100, 200 ... 900
				// ms between attempts, about 4.5 seconds in all. A successful delete ends the loop
				// because the file no longer exists.
				while(waitms < 1000 && File.Exists(path))
				{
					try{File.Delete(path);}
					catch(Exception e)
					{
						e.ToString();
						Thread.Sleep(waitms);
						waitms += 100;
					}
				}
				// A last attempt outside any try; if the file is still locked, the exception
				// reaches the caller.
				if (File.Exists(path))
					File.Delete(path);

				
				//ensure the output directory exists
				if (!Directory.Exists(Path.GetDirectoryName(path)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(path));
				}

				StringBuilder sb = new StringBuilder(1000);
		
				if(site.NonGenerated)
				{
					sb.Append("<html><body>THIS WEBSITE IS NOT GENERATED BY THE SYSTEM</body></html>");
					sb.Append(Environment.NewLine);
				}
				else
				{
					// The stylesheet is rewritten beside the preview page, with debug and
					// unfinished pages included, so the preview reflects the current design.
					generateCssFile(site, true, true, Path.GetDirectoryName(path), "");
					// currentPage is null, so no popup script is produced and the layout uses the
					// full template.
					sb.Append(templateTop(site, null, site.MetaKeywords, site.Description, "Preview-Page", "Preview-Page", Path.GetFileName(path), true, true, Path.GetDirectoryName(path), true));
					sb.Append("<P align=center><FONT size=4><STRONG>Here's an example of what<BR></STRONG><STRONG>a typical");
					sb.Append(Environment.NewLine);
					sb.Append("page will look like</STRONG></FONT></P>");
					sb.Append(Environment.NewLine);
					sb.Append("<P><FONT style=\"BACKGROUND-COLOR: #ffff99\"><STRONG>PLEASE NOTE:</STRONG> This page will not");
					sb.Append(Environment.NewLine);
					sb.Append("appear on your site. It is just an example that reflects the changes you make on the Page");
					sb.Append(Environment.NewLine);
					sb.Append("Layout tab.</FONT></P>");
					sb.Append(Environment.NewLine);
					sb.Append("<P>To make changes to the general style of the pages for your site edit the settings in the");
					sb.Append(Environment.NewLine);
					sb.Append("configuration boxes on the left hand side of the <EM>Page Layout</EM> tab.");
					sb.Append(Environment.NewLine);
					sb.Append("There are seven sections of a typical web page that can be customized. Here's a brief");
					sb.Append(Environment.NewLine);
					sb.Append("description of each one:</P><B>");
					sb.Append(Environment.NewLine);
					sb.Append("<UL>");
					sb.Append(Environment.NewLine);
					sb.Append("<LI>Header</B> – This is located at the very top of the page. Often it will include a logo");
					sb.Append(Environment.NewLine);
					sb.Append("or header graphic that includes the web sites name.</LI><B>");
					sb.Append(Environment.NewLine);
					sb.Append("<LI>Left Panel </B>– Under the header and to the left of the main panel where the main body");
					sb.Append(Environment.NewLine);
					sb.Append("copy of the web page appears. Here you will often find links to all of the important pages on");
					sb.Append(Environment.NewLine);
					sb.Append("a web site.</LI><B>");
					sb.Append(Environment.NewLine);
					sb.Append("<LI>Main Panel </B>– This is where the body copy for your web site will appear.</LI><B>");
					sb.Append(Environment.NewLine);
					sb.Append("<LI>Main Panel Footer</B> – At the bottom of the Main Panel is the Main Panel Footer. With");
					sb.Append(Environment.NewLine);
					sb.Append("XSitePro you have a choice of whether you have a footer that stretches the full length of the");
					sb.Append(Environment.NewLine);
					sb.Append("page or whether the footer excludes the left and right column and appears immediately under");
					sb.Append(Environment.NewLine);
					sb.Append("the main body of text. You can also have both at the same time if you wish. For example, you");
					sb.Append(Environment.NewLine);
					sb.Append("may want to have various links to pages appear under the main body copy and a copyright");
					sb.Append(Environment.NewLine);
					sb.Append("message on the page footer.</LI><B>");
					sb.Append(Environment.NewLine);
					sb.Append("<LI>Right Panel </B>– This is the space between the main panel and the page margins. People");
					sb.Append(Environment.NewLine);
					sb.Append("often include testimonials or banner advertisements in this section.</LI><B>");
					sb.Append(Environment.NewLine);
					sb.Append("<LI>Page Footer </B>– This is the section that appears immediately below the left and right");
					sb.Append(Environment.NewLine);
					sb.Append("columns and the main body of the page. Often it will include a copyright message and may");
					sb.Append(Environment.NewLine);
					sb.Append("include a reminder of the web page URL.</LI><B>");
					sb.Append(Environment.NewLine);
					sb.Append("<LI>Margins</B><I> </I>– These appear on both the left and right side of the web page");
					sb.Append(Environment.NewLine);
					sb.Append("although with XSitePro you can, if you wish, choose to have the page left justified and only");
					sb.Append(Environment.NewLine);
					sb.Append("have a margin on the right hand side of the page.</LI></UL>");
					sb.Append(Environment.NewLine);
					sb.Append("<P>More information on how to use the Page Layout tab can be found in the XSitePro manual or");
					sb.Append(Environment.NewLine);
					sb.Append("in the context sensitive help system.</P>");
					sb.Append(Environment.NewLine);
					sb.Append(Environment.NewLine);

					// Unlike templateTop above, includeUnfinishedPages is false here, so the panel
					// menus list only finished items.
					sb.Append(templateBottom(site, null, "Preview-Page", "Preview-Page", Path.GetFileName(path), true, true, false, Path.GetDirectoryName(path), true));
				}
				
				//write the file
				using (StreamWriter sw = new StreamWriter(path, false)) {sw.Write(doFinalReplacementsX(new PrinevikTokenReplacer.WebPageDefinition(site, "Preview-Page", Path.GetFileName(path), "Preview-Page"),
				                                                                                               sb.ToString(), site, true)); sw.Close();}
				
				//ensure created date is correct
				File.SetCreationTime(path, DateTime.Now);
			}
		}
		
		/// <summary>
		/// Appends one site map item. A category closes any open list and prints its MenuText as a
		/// heading; a page or link opens a list if needed and prints a linked title, its site map
		/// description if any, and a spacer break. For pages with showChildren set, it then nests
		/// every qualifying child found in otherPages.
		/// </summary>
		private static void writeSiteMapPageText(StringBuilder sb, PrinevikINavBarItem page, ArrayList otherPages, bool isDebug, bool showChildren, bool includeUnfinishedPages, bool includeNonLiveSites, ref bool ulOpen)
		{
			if(page is PrinevikDBNavBarCategory)
			{
				if(ulOpen)
				{
					sb.Append("</ul>");
					sb.Append(Environment.NewLine);
					ulOpen = false;
				}
				
				sb.Append("<h3>");
				sb.Append(((PrinevikDBNavBarCategory)page).MenuText);
				sb.Append("</h3>");
				sb.Append(Environment.NewLine);
			}
			else 
			{
				string title = "";
				string desc = "";
				if(page is PrinevikDBWebPage)
				{
					title = ((PrinevikDBWebPage)page).Title;
					desc = ((PrinevikDBWebPage)page).SitemapDescription;
				}
				else if(page is PrinevikDBNavBarLink)
				{
					title = ((PrinevikDBNavBarLink)page).MenuText;
					desc = ((PrinevikDBNavBarLink)page).SiteMapDesc;
				}

				if(!ulOpen)
				{
					ulOpen = true;
					sb.Append("<ul>");
					sb.Append(Environment.NewLine);
				}
				
				sb.Append("<li><a href=\"" + page.getMenuLinkUrl() + "\">" + title + "</a><br>");
				sb.Append(Environment.NewLine);


				if(desc.Length > 0)
				{
					sb.Append(desc);
					sb.Append(Environment.NewLine);
					sb.Append("<br>");
					sb.Append(Environment.NewLine);
				}
	
				
				sb.Append("<br>");
				sb.Append(Environment.NewLine);
				
				if (showChildren && page is PrinevikDBWebPage)
				{
					bool anySubPages = false;
	
					foreach (PrinevikINavBarItem page2 in otherPages)
					{
						if (isDebug || page2.Finished || includeUnfinishedPages)
						{
							if(page2.ShowOnSiteMap)
							{	
								// The object casts force a reference comparison, so a child
								// matches only the exact parent instance.
								if ((object)page2.WebPage_Parent == (object)page)
								{
									
									if (!anySubPages)
									{
										sb.Append("<ul>");
										sb.Append(Environment.NewLine);
										anySubPages = true;
									}
									
									// Each child recursion gets its own flag starting at true
									// because the nested <ul> is already open.
									bool uO = true;
									writeSiteMapPageText(sb, page2, otherPages, isDebug, true, includeUnfinishedPages, includeNonLiveSites, ref uO);
								}
							}
						}
					}
	
					if (anySubPages)
					{
						sb.Append("</ul>");
						sb.Append(Environment.NewLine);
					}
				}

				sb.Append("</li>");
				sb.Append(Environment.NewLine);
			}
		}
		
		/// <summary>
		/// Writes the links page listing the site's external links in a new window. The list is
		/// written when the site has external links or the project has more than one site; its
		/// entries come from ExternalLinks only, so with no external links but several sites an
		/// empty list is written.
		/// </summary>
		public static void generateLinksPage(PrinevikDBWebSite site, ArrayList allProjects, string directory, bool isDebug, bool includeUnfinishedPages, bool includeNonLiveSites, bool isPreview, string msgPre)
		{
			if (site == null)
				return;
			
			if (site.PageLinkLocation_Links == EnumPageLinkLocation.NOWHERE)
				return;
			
			if (site.Project == null)
				return;
	
			frmLoading.UpdateMessage(msgPre + " Links Pages...");
			
			PrinevikDBProject proj = site.Project;
			
			string filePath = directory + site.LinksPageFileName;

			lock(lockobj)
			{
				//delete the old file
				if (File.Exists(filePath))
				{
					File.Delete(filePath);
				}

				//ensure the output directory exists
				if (!Directory.Exists(Path.GetDirectoryName(filePath)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(filePath));
				}

				StringBuilder sb = new StringBuilder(1000);
		
				//top
				sb.Append(templateTop(site, null, site.MetaKeywords, site.Description, site.LinksPageTitle, site.LinksPageLinkText, Path.GetFileName(filePath), isDebug, includeUnfinishedPages, Path.GetDirectoryName(filePath), isPreview));
		
				if( site.ExternalLinks.Count > 0 || proj.WebSites.Count > 1)
				{
					//body
					sb.Append("<p style=\"FONT-WEIGHT: bold; FONT-SIZE: larger\">" + site.LinksPageTitle + "</p>");	
					
					sb.Append("<ul>");
					
					foreach (PrinevikDBExternalLink link in site.ExternalLinks)
					{
						sb.Append("<li>");
						sb.Append("<a target=\"_blank\" href=\"");
						sb.Append(link.getFullyQualifiedUrl());
						// In debug the link shows an alert and returns false, so clicking in a
						// preview does not leave for the outside site.
						if (isDebug)
						{
							sb.Append("\" onclick=\"javascript:alert('External Link To " + link.getFullyQualifiedUrl() + "'); return false;");
						}
						sb.Append("\">");
						sb.Append("<b>");
						sb.Append(link.Title);
						sb.Append("</b></a><br>");
						sb.Append(Environment.NewLine);
						if(link.Description.Length > 0)
						{
							// metaConvert turns line breaks into <br>, collapses repeated spaces
							// and escapes double quotes.
							sb.Append(metaConvert(link.Description, "<br>"));
							sb.Append(Environment.NewLine);
							sb.Append("<br>");
							sb.Append(Environment.NewLine);
						}
						if(site.IncludeFullUrlOnLinksPages)
						{
							sb.Append("<a target=\"_blank\" href=\"");
							sb.Append(link.getFullyQualifiedUrl());
							if (isDebug)
							{
								sb.Append("\" onclick=\"javascript:alert('External Link To " + link.getFullyQualifiedUrl() + "'); return false;");
							}
							sb.Append("\">");
							sb.Append(link.getFullyQualifiedUrl());
							sb.Append("</a><br>");
						}
						sb.Append("<br>");
						sb.Append("</li>");
						sb.Append(Environment.NewLine);
					}

					sb.Append("</ul>");
				}
				
				//bottom
				sb.Append(templateBottom(site, null, site.LinksPageTitle, site.LinksPageLinkText, Path.GetFileName(filePath), isDebug, includeNonLiveSites, includeUnfinishedPages, Path.GetDirectoryName(filePath)));
				
				//write the file
				using (StreamWriter sw = new StreamWriter(filePath, false, Encoding.UTF8)) {sw.Write(doFinalReplacementsX(
										new PrinevikTokenReplacer.WebPageDefinition(site, site.LinksPageTitle, Path.GetFileName(filePath), site.LinksPageLinkText),
				                                                                                               sb.ToString(), site, (isDebug ? true : isPreview))); sw.Close();}
				
				//ensure created date is correct
				File.SetCreationTime(filePath, DateTime.Now);
			}
		}
		
		/// <summary>
		/// Writes one content page. Without a &lt;&lt;PAGE_BREAK&gt;&gt; marker the body goes to
		/// path as a single file and NumberOfPagesDB is set to 1. With markers, each part goes to
		/// its own file with a numbered title, a part navigation bar above and below, and its part
		/// number passed to the token replacer; NumberOfPagesDB is set to the part count. Returns
		/// quietly when the page, its site or the site's project is missing.
		/// </summary>
		public static void generatePage(PrinevikDBWebPage page, string path, bool isDebug, bool includeUnfinishedPages, bool includeNonLiveSites, bool isPreview)
		{
			if (page == null)
				return;
			
			if (page.WebSite == null)
				return;
			
			PrinevikDBWebSite site = page.WebSite;
			
			if(site.Project == null)
				return;
			
			PrinevikDBProject proj = site.Project;

			//ensure the output directory exists
			string dir = Path.GetDirectoryName(path);
			// Created outside lockobj, once for all parts.
			if (!Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}

			if (page.BodyHtml.IndexOf("<<PAGE_BREAK>>") == -1)
			{
				lock(lockobj)
				{
					//delete the old file
					if (File.Exists(path))
					{
						// A failed delete is ignored; the StreamWriter below then overwrites the
						// file or throws if it is still locked.
						try{File.Delete(path);}catch(Exception ee)
						{
							ee.ToString();
						}
					}
	
					// top
					StringBuilder sb = new StringBuilder(1000);
					sb.Append(templateTop(site, page, page.MetaKeywords, page.SitemapDescription, page.Title, page.getMenuText(), Path.GetFileName(path), isDebug, includeUnfinishedPages, dir, isPreview));
	
					// body
					string html = page.BodyHtml;
					// Each of the four sub-page tokens becomes a table listing the page's
					// sub-pages, in bullet or numbered form, with or without descriptions.
					html = html.Replace(@"<<SUBPAGE_BULLET_LINKS_WITH_DESCRIPTIONS>>", getSubPageLinkHtml(site, page, isDebug, includeUnfinishedPages, "<<SUBPAGE_BULLET_LINKS_WITH_DESCRIPTIONS>>"));
					html = html.Replace(@"<<SUBPAGE_BULLET_LINKS>>", getSubPageLinkHtml(site, page, isDebug, includeUnfinishedPages, "<<SUBPAGE_BULLET_LINKS>>"));
					html = html.Replace(@"<<SUBPAGE_NUMBERED_LINKS_WITH_DESCRIPTIONS>>", getSubPageLinkHtml(site, page, isDebug, includeUnfinishedPages, "<<SUBPAGE_NUMBERED_LINKS_WITH_DESCRIPTIONS>>"));
					html = html.Replace(@"<<SUBPAGE_NUMBERED_LINKS>>", getSubPageLinkHtml(site, page, isDebug, includeUnfinishedPages, "<<SUBPAGE_NUMBERED_LINKS>>"));

					sb.Append(html);
	
					// bottom
					sb.Append(templateBottom(site, page, page.Title, page.getMenuText(), Path.GetFileName(path), isDebug, includeNonLiveSites, includeUnfinishedPages, dir));
	
					// write it all out
					using (StreamWriter sw = new StreamWriter(path, false, Encoding.UTF8)) {
						sw.Write(doFinalReplacementsX(new PrinevikTokenReplacer.WebPageDefinition(page), 
						                              sb.ToString(), site, (isDebug ? true : isPreview))); sw.Close();}
					File.SetCreationTime(path, DateTime.Now);
					page.NumberOfPagesDB = 1;
				}
			}
			else
			{
				string fileNameNoExt = Path.GetFileNameWithoutExtension(path);
				string ext = Path.GetExtension(path);
				ArrayList fullHtmlArr = new ArrayList();
				// Example: "A<<PAGE_BREAK>>B<<PAGE_BREAK>>C" gives three parts A, B and C and
				// stores 3.
				page.NumberOfPagesDB = splitPage(page.BodyHtml, fullHtmlArr);
				
				//write each page
				for(int i = 1; i <= page.NumberOfPagesDB; i++)
				{
					string fullhtml = (string)fullHtmlArr[i-1];
					
					lock(lockobj)
					{
						// Part 1 keeps the page's own file name, so links to the page land on its
						// first part; with 12 parts, part 3 of "guide.html" is "guide_03.html".
						string filePath = Path.Combine(dir, getPartFileName(fileNameNoExt, ext, i, page.NumberOfPagesDB));

						//delete the old file
						if (File.Exists(filePath))
						{
							File.Delete(filePath);
						}
	
						// top
						StringBuilder sb = new StringBuilder(1000);
						// Example titles for part 2: "Roses Part 2" and menu text "Roses (2)".
						sb.Append(templateTop(site, page, page.MetaKeywords, page.SitemapDescription, page.Title + " Part " + i, page.getMenuText() + " (" + i + ")", Path.GetFileName(filePath), isDebug, includeUnfinishedPages, dir, isPreview));
	
						// NAVBAR
						string navbar = generateNavBar(site, i, page.NumberOfPagesDB, fileNameNoExt, ext);
						sb.Append(navbar);
						sb.Append(Environment.NewLine);
	
						// body
						fullhtml = fullhtml.Replace(@"<<SUBPAGE_BULLET_LINKS_WITH_DESCRIPTIONS>>", getSubPageLinkHtml(site, page, isDebug, includeUnfinishedPages, "<<SUBPAGE_BULLET_LINKS_WITH_DESCRIPTIONS>>"));
						fullhtml = fullhtml.Replace(@"<<SUBPAGE_BULLET_LINKS>>", getSubPageLinkHtml(site, page, isDebug, includeUnfinishedPages, "<<SUBPAGE_BULLET_LINKS>>"));
						fullhtml = fullhtml.Replace(@"<<SUBPAGE_NUMBERED_LINKS_WITH_DESCRIPTIONS>>", getSubPageLinkHtml(site, page, isDebug, includeUnfinishedPages, "<<SUBPAGE_NUMBERED_LINKS_WITH_DESCRIPTIONS>>"));
						fullhtml = fullhtml.Replace(@"<<SUBPAGE_NUMBERED_LINKS>>", getSubPageLinkHtml(site, page, isDebug, includeUnfinishedPages, "<<SUBPAGE_NUMBERED_LINKS>>"));

						sb.Append(fullhtml);
						sb.Append(Environment.NewLine);
						sb.Append(navbar);
						sb.Append(Environment.NewLine);
						
						// bottom
						sb.Append(templateBottom(site, page, page.Title + " Part " + i, page.getMenuText() + " (" + i + ")", Path.GetFileName(filePath), isDebug, includeNonLiveSites, includeUnfinishedPages, dir));
						
						
						// write to file
						using (StreamWriter sw = new StreamWriter(filePath, false, Encoding.UTF8)) {
							// This definition form carries the part number and file name, so page
							// tokens resolve for this part.
							sw.Write(doFinalReplacementsX(new PrinevikTokenReplacer.WebPageDefinition(page, i, Path.GetFileName(filePath)), 
							                              sb.ToString(), site, (isDebug ? true : isPreview))); 
							sw.Close();}
						File.SetCreationTime(filePath, DateTime.Now);
					}
				}
			}
		}
		
		/// <summary>
		/// Builds the part navigation bar: Previous and Next, which are plain text on the first and
		/// last part, and a window of up to five part numbers with the current one in brackets.
		/// Links to part 1 and the last part are added when they fall outside the window. Example
		/// for part 6 of 10: the window starts at 4, so the bar reads "1..." then 4 5 [6] 7 8 then
		/// "...10".
		/// </summary>
		private static string generateNavBar(PrinevikDBWebSite site, int thisPageNum, int totalPages, string fileNameNoExt, string extension)
		{
			StringBuilder sb = new StringBuilder();
			
			sb.Append("<table width=\"100%\" style=\"");
			
			sb.Append("FONT-SIZE: SMALLER; COLOR: ");
			sb.Append(site.SiteDesign.MainFontColor);
			sb.Append("; FONT-FAMILY: ");
			sb.Append(getActualFontString(site.SiteDesign.MainFont));
			sb.Append(";\">");
			
			sb.Append("<tr><td align=right>");
					
	
			//Previous Page
			if (thisPageNum > 1)
				{sb.Append(" <a style=\"TEXT-DECORATION:NONE\" href=\"" + getPartFileName(fileNameNoExt, extension, thisPageNum - 1, totalPages) + "\">");}
			sb.Append("&lt;&lt;&nbsp;Previous");
			if (thisPageNum > 1)
				sb.Append("</a>");
			sb.Append("&nbsp;&nbsp;");
			
			// Centers the window on the current part, then pulls it back so it ends at the last
			// part and never starts below 1. For part 10 of 10: 8 becomes 6, showing 6 to 10; for
			// part 1 of 3: -1 becomes 1, showing 1 to 3 with no jump links.
			int i = thisPageNum - 2;
			if (i + 4 > totalPages)
				i = totalPages - 4;
			if (i < 1) 
				i = 1;
			
			if (i > 1)
			{
				sb.Append("&nbsp;&nbsp;<a style=\"TEXT-DECORATION:NONE\" href=\"" + getPartFileName(fileNameNoExt, extension, 1, totalPages) + "\">1...</a> ");
			}
								
			for (int pg = i; pg <= totalPages && pg < i + 5; pg++)
			{
				sb.Append("&nbsp;&nbsp;");
				
				if (pg != thisPageNum)
				{
					sb.Append("<a style=\"TEXT-DECORATION:NONE\" href=\"" + getPartFileName(fileNameNoExt, extension, pg, totalPages) + "\">");
					sb.Append(pg);
					sb.Append("</a>");
				}
				else
				{
					sb.Append("[");
					sb.Append(pg);
					sb.Append("]");
				}		
			}
			
			// The jump link appears only when the last part lies beyond the five shown.
			if (i + 5 <= totalPages)
			{
				sb.Append("&nbsp;&nbsp;<a style=\"TEXT-DECORATION:NONE\" href=\"" + getPartFileName(fileNameNoExt, extension, totalPages, totalPages) + "\">...");
				sb.Append(totalPages);
				sb.Append("</a>");
			}
									
			sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
				
			//Next Page
			if (thisPageNum < totalPages)
				{sb.Append("<a style=\"TEXT-DECORATION:NONE\" href=\"" + getPartFileName(fileNameNoExt, extension, thisPageNum + 1, totalPages) + "\">");}
			sb.Append("Next&nbsp;&gt;&gt;");
			if (thisPageNum < totalPages)
				sb.Append("</a> ");
			
			sb.Append("</td></tr></table>");
			return sb.ToString();
		}
		
		/// <summary>
		/// Names part files: part 1 is firstPart plus ext, later parts add "_" and the number
		/// zero-padded to the digit count of totalPages. Examples: part 2 of 5 gives
		/// "guide_2.html"; part 7 of 120 gives "guide_007.html".
		/// </summary>
		public static string getPartFileName(string firstPart, string ext, int pnum, int totalPages)
		{
			string fname = firstPart;
			
			if(pnum > 1)
				fname = fname + "_" + pnum.ToString("D" + totalPages.ToString().Length);
			fname = fname + ext;
			return fname;
		}
		
		/// <summary>
		/// Cuts fullBody at each &lt;&lt;PAGE_BREAK&gt;&gt;, dropping the markers, and appends the
		/// pieces to bodies. Adjacent markers give an empty part and a trailing marker gives an
		/// empty last part. The return value is bodies.Count, so it equals the number of parts only
		/// when the list starts empty, as in generatePage.
		/// </summary>
		private static int splitPage(string fullBody, ArrayList bodies)
		{
			int ind = 0;
			while(true)
			{
				ind = fullBody.IndexOf("<<PAGE_BREAK>>");
				if(ind > -1)
				{
					bodies.Add(fullBody.Substring(0, ind));
					fullBody = fullBody.Substring(ind + "<<PAGE_BREAK>>".Length);
				}
				else
				{
					bodies.Add(fullBody);
					return bodies.Count;
				}
			}
		}
		
		public static string autoInsertPageBreaks(string html, int count)
		{
			return autoInsertPageBreaks(html, count, "<<PAGE_BREAK>>");
		}
		
		/// <summary>
		/// Splits html into count roughly equal parts by inserting insertTag before a "&lt;p" tag
		/// near each cut point. The target length is fixed at html.Length / count and measured from
		/// the start of the text not yet split. Each cut uses the nearest "&lt;p" after or before
		/// that offset; the match ignores case because searching uses a lowercased copy. Counts
		/// below 2 return html unchanged.
		/// </summary>
		public static string autoInsertPageBreaks(string html, int count, string insertTag)
		{
			if(count < 2)
				return html;
			
			string lhtml  = html.ToLower();
			int len = html.Length / count;
			
			string newHtml = "";
			
			for(int i = 1; i < count; i++)
			{
				// The remaining text is too short for another full share, so it is kept whole and
				// no more breaks are added.
				if(len >= lhtml.Length)
				{
					newHtml = newHtml + html;
					return newHtml;
				}
				
				// Example: with len 1000, a "<p" at 1040 after it and one at 980 before it, 1000 -
				// 980 = 20 is less than 1040 - 1000 = 40, so the cut goes at 980.
				int p1 = lhtml.IndexOf("<p", len);
				int p2 = lhtml.LastIndexOf("<p", len);
				
				// Positions below 2, including -1 for not found, count as no tag, so a tag at the
				// very start is never used as a cut.
				if(p1 < 2)
					p1 = p2;
				else if (p2 > 2)
				{
					//take which ever tag is closest
					if(len - p2 < p1 - len)
						p1 = p2;
				}
				
				//if not tag found then stop spliting
				if(p1 < 2)
				{
					newHtml = newHtml + html;
					return newHtml;
				}
				
				newHtml = newHtml 
					+ html.Substring(0, p1) 
					+ insertTag;
				
				// Both copies are cut at the same offset so indexes in lhtml keep matching html.
				html = html.Substring(p1);
				lhtml = lhtml.Substring(p1);
			}
			
			newHtml = newHtml + html;
			return newHtml;
		}
		
		/// <summary>
		/// Writes an HTML file for each popup, except pop-ins. Those are
		/// written as script files by templateBottom. The file name must match the one templateTop
		/// opens.
		/// </summary>
		public static void generatePopupHtmlPages(PrinevikDBWebSite site, string directory, bool isDebug, string msgPre)
		{
			// Each popup except pop-ins gets its own HTML file.
			foreach (PrinevikDBPopup popup in site.Popups)
			{
				if(popup.PopupType == EnumPopupType.Pop_In)
					continue;

				frmLoading.UpdateMessage(msgPre + " Popups...");

				// FileNameSpaceCharacter must be non-empty because its first character is used;
				// the name matches the popurl that templateTop writes for the same popup.
				string fileName = PrinevikDBWebPage.getValidFileName("PopUp_" + popup.Name + "." + site.FileNameExtension, site.FileNameSpaceCharacter[0]);
				PrinevikPopupScriptGenerator.writePopupHtmlFile(popup, directory + "\\" + fileName, isDebug);
			}
		}
	
		
		/// <summary>
		/// Writes one HTML file per redirect page, named by its getHtmlFileName, the same value
		/// doFinalReplacementsX puts in place of the redirect tag.
		/// </summary>
		public static void generateRedirectPages(PrinevikDBWebSite site, string directory, string msgPre)
		{
			foreach (PrinevikDBRedirectPage rp in site.RedirectPages)
			{
				frmLoading.UpdateMessage(msgPre + " Redirects...");

				string fileName = rp.getHtmlFileName();
				writeRedirectHtmlFile(rp, directory + "\\" + fileName);
			}
		}
		
		/// <summary>
		/// Writes a redirect page whose meta refresh sends the browser to UrlRedirectFormat after
		/// Delay seconds; zero or negative delays become 0, which redirects at once. The body goes
		/// through doFinalReplacementsX with no page definition and not in preview.
		/// </summary>
		private static void writeRedirectHtmlFile(PrinevikDBRedirectPage rp, string path)
		{
			StringBuilder sb = new StringBuilder(1000);

			sb.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" >");
			sb.Append(Environment.NewLine);
			sb.Append("<html>");
			sb.Append(Environment.NewLine);
			sb.Append("<head>");
			sb.Append(Environment.NewLine);
			sb.Append("<META HTTP-EQUIV=\"Content-Type\" CONTENT=\"text/html; charset=UTF-8\">");
			sb.Append(Environment.NewLine);
			sb.Append("<title>");
			sb.Append(rp.WebSite.LinkTitle);
			sb.Append(" - ");
			sb.Append(rp.PageName);
			sb.Append("</title>");
			sb.Append(Environment.NewLine);

			sb.Append("<meta HTTP-EQUIV=\"REFRESH\" Content=\"");
			if (rp.Delay > 0)
				sb.Append(rp.Delay);
			else
				sb.Append("0");
			sb.Append("; URL=");
			sb.Append(rp.UrlRedirectFormat);
			sb.Append("\">");

			sb.Append(Environment.NewLine);
			
			sb.Append("</head><body>");
			sb.Append(Environment.NewLine);
			
			// With a null page definition the exit-popup link rewrite is skipped and AdSense tags
			// are filled with their live scripts.
			sb.Append(doFinalReplacementsX(null, rp.BodyHtml, rp.WebSite, false));
			
			sb.Append(Environment.NewLine);
			sb.Append("</body></html>");

			using (StreamWriter sw = new StreamWriter(path, false, Encoding.UTF8)) {sw.WriteLine(sb.ToString()); }
		}
		
		/// <summary>
		/// Non-null only during a generateWebsitePages run, when it holds that run's replacer;
		/// doFinalReplacementsX falls back to a new replacer when it is null.
		/// </summary>
		private static PrinevikTokenReplacer trCached = null;
		/// <summary>
		/// Image source paths already handled in the current run; null outside a run.
		/// </summary>
		private static ArrayList addedImages = null;
		
		/// <summary>
		/// Handles the replacer's ImageAdded event by copying the referenced image into the site's
		/// data directory and the preview folder. If DataDir already holds a file of that name, the
		/// two are compared by CRC: equal files are left alone; differing ones are overwritten only
		/// if the user agrees. Copy errors are shown in a message box and generation carries on.
		/// </summary>
		private static void tr_ImageAdded(object sender, PrinevikTokenReplacer.ImageAddedEventArgs e)
		{
			// Each image path is handled once per run; outside a run addedImages is null, so every
			// event is handled again.
			if (addedImages != null && addedImages.Contains(e.ImagePath))
				return;
				
			try
			{
				string fileName = Path.GetFileName(e.ImagePath);
				// Plain concatenation, so DataDir must end with a separator; images put there
				// reach the output folder through the data copy at the end of
				// generateWebsitePages.
				string destPath = e.WebSite.DataDir + fileName;
				string destPath2 = PrinevikData.the.PreviewFolder + fileName;
				if(File.Exists(destPath))
				{
					FileInfo fi1 = new FileInfo(e.ImagePath);
					long l1 = PrinevikCrc.CRC(fi1);
					
					fi1 = new FileInfo(destPath);
					long l2 = PrinevikCrc.CRC(fi1);
					
					if(l1 != l2 && MessageBox.Show("Do you want to overwrite the file " + fileName, "Overwrite?", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						File.Copy(e.ImagePath, destPath, true);
						File.Copy(e.ImagePath, destPath2, true);
					}
				}
				else
				{
					File.Copy(e.ImagePath, destPath, true);
					File.Copy(e.ImagePath, destPath2, true);
				}
			}
			catch(Exception ee)
			{
				MessageBox.Show(ee.Message);
			}

			// Recorded even when the copy failed or was declined, so the user is not asked twice
			// for the same image in one run.
			if (addedImages != null)
				addedImages.Add(e.ImagePath);
		}
		
		/// <summary>
		/// Final pass over a fully assembled page. Order: tokens through the replacer; affiliate
		/// tags to their URLs; redirect tags to redirect file names; exit-popup flags on links and
		/// forms; script tags to script text; AdSense tags to ad code; then the tracking-script
		/// marker. Each later step sees the output of the earlier ones, so script text and AdSense
		/// code are inserted after the exit-popup rewrite and are not changed by it.
		/// </summary>
		internal static string doFinalReplacementsX(PrinevikTokenReplacer.WebPageDefinition currentPage, string html, PrinevikDBWebSite site, bool isDebugOrPreview)
		{
			// Reuses the run's replacer when one exists, so its image events share addedImages.
			PrinevikTokenReplacer tr = trCached;
			if (tr == null)
			{
				tr = new PrinevikTokenReplacer();
				tr.RandomImageDirectory = site.ImportPreset.RandomImageDirectory;
				tr.ImageAdded += new PrinevikTokenReplacer.ImageAddedEventHandler(tr_ImageAdded);
			}
			
			html = tr.replaceTokens(currentPage, html);
			
			//do affiliate tags
			foreach (PrinevikDBAffiliate affiliate in PrinevikDBAffiliate.Affiliates)
			{
				html = html.Replace(affiliate.Tag, affiliate.getFullyQualifiedUrl());
			}
			
			//do redirect tags
			foreach (PrinevikDBRedirectPage rp in site.RedirectPages)
			{
				html = html.Replace(rp.Tag, rp.getHtmlFileName());
			}

			//add "Show Exit Popup" tags to all links
			if (site.getSiteExitPopup() != null && currentPage != null)
			{
				// Clicks on links, image-map areas and form submits set xspLeavingTheSite to
				// false, so the unLoad handler from templateTop shows the exit popup only when the
				// page is left some other way. The replace is case-sensitive and needs the
				// trailing space, covering the all-lowercase and all-uppercase forms.
				html = html.Replace("<a ", "<a onclick=\"javascript:xspLeavingTheSite=false;\" ");
				html = html.Replace("<A ", "<A onclick=\"javascript:xspLeavingTheSite=false;\" ");
				html = html.Replace("<area ", "<area onclick=\"javascript:xspLeavingTheSite=false;\" ");
				html = html.Replace("<AREA ", "<AREA onclick=\"javascript:xspLeavingTheSite=false;\" ");
				html = html.Replace("<form ", "<form onsubmit=\"javascript:xspLeavingTheSite=false;\" ");
				html = html.Replace("<FORM ", "<FORM onsubmit=\"javascript:xspLeavingTheSite=false;\" ");
			}
			
			//do scripts
			foreach (PrinevikDBScript script in site.Scripts)
			{
				//do replacements
				string tag = "<<SCRIPT_<<SCRIPT_ID>>>>".Replace("<<SCRIPT_ID>>", script.KeyTable.ToString("D10"));
				
				html = html.Replace(tag, script.ScriptText);
			}
			
			//do default AdSense Links
			bool hasAdsense = false;
			foreach (PrinevikDBAdSense adsense in site.AdSenses)
			{
				string toReplace = adsense.Tag;
				// A tag is processed only when IndexOf finds it past index 0. A page that
				// disallows AdSense gets the tag removed; with no page definition AdSense is
				// allowed.
				if (html.IndexOf(toReplace) > 0)
				{
					string toReplaceWith = "";
					if(currentPage == null || currentPage.AllowAdSense)
					{
						// Preview and debug pages get the script variant chosen by
						// isDebugOrPreview.
						toReplaceWith = adsense.Script(isDebugOrPreview);
						hasAdsense = true;
					}
					
					html = html.Replace(toReplace, toReplaceWith);
				}
			}
			
			//do straight Adsense
			if (hasAdsense)
				return html.Replace("<ADSENSE_TRACKING_SCRIPT>", site.AdSenseTrackingScript);
				
			else
				return html.Replace("<ADSENSE_TRACKING_SCRIPT>", "");
				
		}

		/// <summary>
		/// Writes everything from the doctype down to the main content cell: head with title,
		/// robots, keywords, description, stylesheet, extra meta, header or debug script and popup
		/// script, then the body tag. Pages that do not use the template stop at the body tag.
		/// Otherwise the outline table, header row and first layout row are opened and left open
		/// for the body; templateBottom closes them, so the two must change together.
		/// </summary>
		private static string templateTop(PrinevikDBWebSite site, PrinevikDBWebPage currentPage, string keywords, string description, string pageTitle, string linkText, string pageUrl, bool isDebug, bool includeUnfinishedPages, string directory, bool isPreview)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" >");
			sb.Append(Environment.NewLine);
			sb.Append("<html>");
			sb.Append(Environment.NewLine);
			sb.Append("<head>");
			sb.Append(Environment.NewLine);
			sb.Append("<META HTTP-EQUIV=\"Content-Type\" CONTENT=\"text/html; charset=UTF-8\">");
			sb.Append(Environment.NewLine);
			
			if (isDebug || isPreview)
			{
				// Internet Explorer's mark-of-the-web comment, which makes a locally opened file
				// run in the Internet zone.
				sb.Append("<!-- saved from url=(0014)about:internet -->");
				sb.Append(Environment.NewLine);
			}
			
			sb.Append("<title>");
			
			// Title rules from the flag bits: a home page with StartReverseHome shows only the
			// site's LinkTitle. Otherwise StartNormal puts LinkTitle and the separator in front
			// and EndNormal appends them. With both set, LinkTitle "Garden", separator " - " and
			// page "Roses", the title is "Garden - Roses - Garden".
			if (currentPage != null && currentPage.IsHomePage && ((int)site.StartEndNone_AddTitleToPages & (int)PrinevikDBWebSite.EnumTitleToPages.StartReverseHome) > 0)
			{
				sb.Append(site.LinkTitle);
			}
			else
			{
				if(((int)site.StartEndNone_AddTitleToPages & (int)PrinevikDBWebSite.EnumTitleToPages.StartNormal) > 0)
				{
					sb.Append(site.LinkTitle);
					sb.Append(site.AddTitleToPagesSeparator);
				}

				sb.Append(pageTitle);

				if(((int)site.StartEndNone_AddTitleToPages & (int)PrinevikDBWebSite.EnumTitleToPages.EndNormal) > 0)
				{
					sb.Append(site.AddTitleToPagesSeparator);
					sb.Append(site.LinkTitle);
				}
			}
			
			sb.Append("</title>");
			sb.Append(Environment.NewLine);
			
			// Robots
			if (site.PublishingDetail.CreateRobotsMetaTags)
			{
				sb.Append("<meta name=\"robots\" content=\"");
				// A page setting other than DEFAULT_INDEX overrides the site's, but "index" also
				// needs the page's robots.txt setting to be ALLOW; a page marked DISALLOW always
				// gets noindex. The follow part below works the same way.
				if (currentPage != null && currentPage.RobotsIndex != EnumGoogleSitemapSetting.DEFAULT_INDEX)
				{
					if (currentPage.RobotsDisallow == EnumGoogleSitemapSetting.ALLOW && currentPage.RobotsIndex == EnumGoogleSitemapSetting.INDEX)
						sb.Append("index");
					else
						sb.Append("noindex");
				}
				else
				{
					if (site.PublishingDetail.RobotsDisallow == EnumGoogleSitemapSetting.ALLOW && site.PublishingDetail.RobotsIndex == EnumGoogleSitemapSetting.INDEX)
						sb.Append("index");
					else
						sb.Append("noindex");
				}
				sb.Append(",");
				if (currentPage != null && currentPage.RobotsFollow != EnumGoogleSitemapSetting.DEFAULT_FOLLOW)
				{
					if (currentPage.RobotsDisallow == EnumGoogleSitemapSetting.ALLOW && currentPage.RobotsFollow == EnumGoogleSitemapSetting.FOLLOW)
						sb.Append("follow");
					else
						sb.Append("nofollow");
				}
				else
				{
					if (site.PublishingDetail.RobotsDisallow == EnumGoogleSitemapSetting.ALLOW && site.PublishingDetail.RobotsFollow == EnumGoogleSitemapSetting.FOLLOW)
						sb.Append("follow");
					else
						sb.Append("nofollow");
				}
				sb.Append("\">");
				sb.Append(Environment.NewLine);
			}
			
			if (keywords != null && keywords.Length > 0)
			{
				sb.Append("<meta NAME=\"Keywords\" Content=\"");
				// Keyword lines become a comma-separated list; see metaConvert.
				sb.Append(metaConvert(keywords, ", "));
				sb.Append("\">");
				sb.Append(Environment.NewLine);
			}
			
			if (description != null && description.Length > 0)
			{
				sb.Append("<meta NAME=\"Description\" Content=\"");
				sb.Append(metaConvert(description, " "));
				sb.Append("\">");
				sb.Append(Environment.NewLine);
			}
			
			if (currentPage == null || currentPage.UseTemplate)
			{
				// Same name rule as generateCssFile, so the link points at the file it wrote.
				if (site.PublishingDetail.PageLayoutCssFilename.Trim().Length > 0)
				{
					sb.Append("<link type=\"text/css\" rel=\"stylesheet\" href=\"");
					sb.Append(site.PublishingDetail.PageLayoutCssFilename.Trim());
					sb.Append("\">");
				}
				else
					sb.Append("<link type=\"text/css\" rel=\"stylesheet\" href=\"xsp_styles.css\">");
				sb.Append(Environment.NewLine);
			}
			
			if (site.ExtraMetaData != null && site.ExtraMetaData.Length > 0)
			{
				// ExtraMetaData holds entries separated by "|", each a name and content separated
				// by "¬"; "n1¬v1|n2¬v2" gives two meta tags, and entries that do not split into
				// exactly two parts are skipped.
				string[] metaElements = site.ExtraMetaData.Split("|".ToCharArray());
				
				foreach (string mstring in metaElements)
				{
					string[] elements = mstring.Split("¬".ToCharArray());
					if (elements.Length == 2)
					{
						sb.Append("<meta NAME=\"");
						sb.Append(elements[0]);
						sb.Append("\" Content=\"");
						sb.Append(elements[1]);
						sb.Append("\">");
						sb.Append(Environment.NewLine);
					}
				}
			}

			// In debug, a window.onerror handler returning true hides script errors in the
			// preview; the site's extra header HTML is added only outside debug.
			if(isDebug)
			{
				sb.Append("<script language=\"JavaScript\" type=\"text/javascript\">");
            	sb.Append(Environment.NewLine);
				sb.Append("<!-- //");
				sb.Append(Environment.NewLine);
				sb.Append("function handleError() {");
				sb.Append(Environment.NewLine);
				sb.Append("return true;");
				sb.Append(Environment.NewLine);
				sb.Append("}");
				sb.Append(Environment.NewLine);
				sb.Append("window.onerror = handleError;");
				sb.Append(Environment.NewLine);				
				sb.Append("//-->");
				sb.Append(Environment.NewLine);
				sb.Append("</script>");
            	sb.Append(Environment.NewLine);	
            	sb.Append(Environment.NewLine);
			}
			else if(!isDebug && site.ExtraHeaderData != null)
			{
				sb.Append(site.ExtraHeaderData);
				sb.Append(Environment.NewLine);
			}
				
			// The popup script is built separately and kept only if something was added, which
			// pchk detects by comparing lengths.
			StringBuilder sbs = new StringBuilder();
			sbs.Append("<script language=\"JavaScript\" type=\"text/javascript\">");
            sbs.Append(Environment.NewLine);
			sbs.Append("<!--");
			sbs.Append(Environment.NewLine);

			sbs.Append("function openPopups(){");
			sbs.Append(Environment.NewLine);
			int pchk = sbs.Length;
			
			
			if (currentPage != null)
			{			
				// Popups run outside debug, or in a preview when the user has chosen to see them
				// there.
				if(PrinevikData.the.ShowPopupsInPreview || (!isDebug))
				{
					foreach (PrinevikDBPopup popup in site.Popups)
					{
						if (popup.PopupType == EnumPopupType.Pop_Over || popup.PopupType == EnumPopupType.Pop_Under)
						{
							if (popup.WebPages.Contains(currentPage))
							{
								string fn = PrinevikDBWebPage.getValidFileName("PopUp_" + popup.Name + "." + site.FileNameExtension, site.FileNameSpaceCharacter[0]);
			
								sbs.Append("popurl=\"" + fn + "\";");
								sbs.Append(Environment.NewLine);
								
								int width = popup.Width;
								int height = popup.Height;
								
								// Horizontal position: centered positions get (available width -
								// (width + 10)) / 2, right positions available width - (width +
								// 10), and the rest 0. A 400px popup centered writes "winl =
								// (screen.availWidth - 410) / 2;". The vertical position works the
								// same way with height + 30.
								if (popup.PopupPosition == EnumPopupPosition.Top_Center || popup.PopupPosition == EnumPopupPosition.Center || popup.PopupPosition == EnumPopupPosition.Bottom_Center)
								{
									sbs.Append("winl = (screen.availWidth - " + (width+10) + ") / 2;");
									sbs.Append(Environment.NewLine);
								}
								else if (popup.PopupPosition == EnumPopupPosition.Top_Right || popup.PopupPosition == EnumPopupPosition.Center_Right || popup.PopupPosition == EnumPopupPosition.Bottom_Right)
								{
									sbs.Append("winl = (screen.availWidth - " + (width+10) + ");");
									sbs.Append(Environment.NewLine);
								}
								else 
								{
									sbs.Append("winl = 0;");
									sbs.Append(Environment.NewLine);
								}
								
								if (popup.PopupPosition == EnumPopupPosition.Center_Left ||  popup.PopupPosition == EnumPopupPosition.Center ||  popup.PopupPosition == EnumPopupPosition.Center_Right)
								{
									sbs.Append("wint = (screen.availHeight - " + (height+30) + ") / 2;");
									sbs.Append(Environment.NewLine);
								}
								else if (popup.PopupPosition == EnumPopupPosition.Bottom_Left || popup.PopupPosition == EnumPopupPosition.Bottom_Center || popup.PopupPosition == EnumPopupPosition.Bottom_Right)
								{
									sbs.Append("wint = (screen.availHeight - " + (height+30) + ");");
									sbs.Append(Environment.NewLine);
								}
								else 
								{
									sbs.Append("wint = 0;");
									sbs.Append(Environment.NewLine);
								}
								
								// The window opens only if the popup's cookie check passes; that
								// function is defined from getCookieCheckScript with its
								// placeholder replaced by "popin" plus the KeyTable. A pop-over
								// takes focus; a pop-under is blurred so the page keeps focus.
								sbs.Append("if (popin" + popup.KeyTable + "_CookieCheck()){");
								sbs.Append(Environment.NewLine);
								sbs.Append("winpops=window.open(popurl,\"PopUp" + PrinevikDBWebPage.getValidFileName(popup.Name, site.FileNameSpaceCharacter[0]) + "\",\"width=" + width +",height=" + height + ",top=\"+wint+\",left=\"+winl+\",scrollbars=yes\")");
								sbs.Append(Environment.NewLine);
								if (popup.PopupType == EnumPopupType.Pop_Over)
									sbs.Append("if (parseInt(navigator.appVersion) >= 4) { winpops.window.focus(); }");
								else
									sbs.Append("if (parseInt(navigator.appVersion) >= 4) { winpops.blur(); window.focus(); }");
	
								sbs.Append(Environment.NewLine);
								sbs.Append("}");
								sbs.Append(Environment.NewLine);
								
								string cookies = PrinevikPopupScriptGenerator.getCookieCheckScript(popup);
								
								sbs.Append(cookies.Replace("{*ThePopup*}", "popin" + popup.KeyTable));
	
								sbs.Append(Environment.NewLine);
							}
						}
					}
					
					// Pages listed as stop pages for a popup get its stop-cookie script inside
					// openPopups, which also counts as popup script.
					foreach (PrinevikDBPopup popup in site.Popups)
					{
						if (popup.StopPages.Contains(currentPage))
						{
							sbs.Append(PrinevikPopupScriptGenerator.getPopupStopCookieScript(popup));
							
							sbs.Append(Environment.NewLine);
						}
					}
				}
			}
			
			bool popupScript = sbs.Length != pchk;// Means we added some popups
			
			sbs.Append(Environment.NewLine);
			sbs.Append("}");
			sbs.Append(Environment.NewLine);
			
			//leaving site popups
			sbs.Append("var xspLeavingTheSite=true;");
			sbs.Append(Environment.NewLine);

			// The exit popup is skipped in debug. unLoad shows it as a modal dialog only while
			// xspLeavingTheSite is true, document.all exists and the popup's cookie check passes.
			PrinevikDBPopup siteExit = site.getSiteExitPopup();
			if (siteExit != null && !isDebug)
			{
				string fn = PrinevikDBWebPage.getValidFileName("PopUp_" + siteExit.Name + "." + site.FileNameExtension, site.FileNameSpaceCharacter[0]);
				
				sbs.Append("function unLoad() {");
				sbs.Append(Environment.NewLine);
				sbs.Append("if (xspLeavingTheSite && document.all && popin" + siteExit.KeyTable + "_CookieCheck())");
				sbs.Append(Environment.NewLine);
				sbs.Append("showModalDialog(\"" + fn + "\",window,'dialogHeight:" + siteExit.Height + "px;dialogWidth:" + siteExit.Width + "px;status:no; help:no;');}");
				sbs.Append(Environment.NewLine);
				sbs.Append("window.onunload=unLoad;");
				sbs.Append(Environment.NewLine);
				
				string cookies = PrinevikPopupScriptGenerator.getCookieCheckScript(siteExit);
				
				sbs.Append(cookies.Replace("{*ThePopup*}", "popin" + siteExit.KeyTable));
	
				sbs.Append(Environment.NewLine);
				
				popupScript = true;
			}
			
			sbs.Append("//-->");
			sbs.Append(Environment.NewLine);
			sbs.Append("</script>");
            sbs.Append(Environment.NewLine);

			// Without popup code the whole script, including the xspLeavingTheSite variable, is
			// left out and the body gets no onLoad.
			if(popupScript)
				sb.Append(sbs.ToString());
			sb.Append(Environment.NewLine);
			sb.Append("</head>");
            sb.Append(Environment.NewLine);
			

			// Pages that do not use the template get a bare body; templateBottom likewise skips
			// the layout closers for them.
			if ((currentPage != null && !currentPage.UseTemplate))
			{
				sb.Append("<body");
				if(popupScript)
					sb.Append(" onLoad=\"javascript:openPopups();\"");
				sb.Append(">");
				sb.Append(Environment.NewLine);
				return sb.ToString();
			}
			else
			{
				sb.Append("<body");
				if(popupScript)
					sb.Append(" onLoad=\"javascript:openPopups();\"");
				sb.Append(">");
				sb.Append(Environment.NewLine);
				if(!isDebug && site.TopScript != null)
				{
					sb.Append(site.TopScript);
					sb.Append(Environment.NewLine);
				}
					
				
				// Left-justified designs pin the layout to the left; otherwise it is centered.
				sb.Append("<table class=\"XSP_OUTLINE\" align=\"" + (site.SiteDesign.LeftJustified ? "left" : "center") + "\"" + " cellpadding=\"0\" cellspacing=\"0\" border=\"0\">");
				sb.Append(Environment.NewLine);
				
				if(site.SiteDesign.IncludeHeader)
				{
					sb.Append("<tr>");
					sb.Append(Environment.NewLine);
					sb.Append("<td colspan=\"" + site.SiteDesign.TotalColumns + "\"" + " class=\"XSP_HEADER_PANEL\">");
				
					// Custom header HTML takes priority; otherwise a header graphic gets an img
					// tag with escaped alt text, and with neither the cell is empty.
					if(site.SiteDesign.UseCustomHeader)
						sb.Append(site.SiteDesign.HeaderHtml);
					else if(site.SiteDesign.HeaderGraphic != null && site.SiteDesign.HeaderGraphic.Length > 0)
					{
						sb.Append("<img border=0 src=\"" + site.SiteDesign.HeaderGraphic + "\" alt=\"" + metaConvert(site.SiteDesign.HeaderImageAltText, " ") + "\">");
					}

					sb.Append("</td>");
					sb.Append(Environment.NewLine);
					sb.Append("</tr>");
				}
				
				sb.Append(Environment.NewLine);
				sb.Append("<tr>");
				sb.Append(Environment.NewLine);

				// The left spacer cell exists only when the left panel has width. The center cell
				// spans two rows when any side panel exists, because templateBottom puts the real
				// panel cells in a second row.
				if (site.SiteDesign.LeftWidth > 0)
					sb.Append("<td class=\"XSP_LEFT_PANEL_SPC\" id=\"XSP_LEFT_PANEL_SPC\" height=1></td>");
				sb.Append(Environment.NewLine);
				sb.Append("<td class=\"XSP_CENTER_PANEL\"" + (site.SiteDesign.LeftWidth + site.SiteDesign.RightWidth > 0 ? " rowspan=2" : ""));
				sb.Append("><table class=\"XSP_CENTER_PANEL\">");
				sb.Append("<tr>");
				sb.Append("<td class=\"XSP_MAIN_PANEL\">");
				// The breadcrumb is built from the page when there is one, otherwise from the
				// title, link text and file name passed in.
				if(site.Breadcrumb.ShowAtBodyTop)
				{
					if(currentPage != null)
						sb.Append(site.Breadcrumb.build(currentPage));
					else
						sb.Append(site.Breadcrumb.build(pageTitle, linkText, pageUrl));
				}
				
				
				// Returned HTML ends inside the open main content cell, where the caller appends
				// the body.
				return sb.ToString();
			}
		}

		/// <summary>
		/// Prepares text for an attribute or a single line: the exact Environment.NewLine sequence
		/// becomes newLineReplace, runs of spaces collapse to one, and double quotes become
		/// &amp;quot;. Example with ", ": "a" + NewLine + NewLine + "b    c" gives "a, , b c". A
		/// null value throws.
		/// </summary>
		public static string metaConvert(string meta, string newLineReplace)
		{
			meta = meta.Replace(Environment.NewLine, newLineReplace);
			// Each pass halves runs of spaces; the loop stops on the first pass that shortens
			// nothing.
			while(true)
			{				
				int last = meta.Length;
				meta = meta.Replace("  ", " ");
				
				if(meta.Length == last)
					break;
			}
			
			//escape double quotes
			meta = meta.Replace("\"", "&quot;");
			
			return meta;
		}
		

		/// <summary>
		/// Works out isHomePage from the page itself; pages without an entity are never treated as
		/// the home page.
		/// </summary>
		private static string templateBottom(PrinevikDBWebSite site, PrinevikDBWebPage currentPage, string pageTitle, string linkText, string pageUrl, bool isDebug, bool includeNonLiveSites, bool includeUnfinishedPages, string directory)
		{
			return templateBottom(site, currentPage, pageTitle, linkText, pageUrl, isDebug, includeNonLiveSites, includeUnfinishedPages, directory, currentPage != null && currentPage.IsHomePage);
		}
		
		/// <summary>
		/// Closes what templateTop opened. For template pages: body footer row, center panel, first
		/// layout row with the right spacer, second row with the real left and right panels, and
		/// the page footer row. Then, for any page, it adds pop-in scripts, the script that moves
		/// panel content into the spacer cells, the site's bottom script and the AdSense tracking
		/// marker, and closes the document.
		/// </summary>
		private static string templateBottom(PrinevikDBWebSite site, PrinevikDBWebPage currentPage, string pageTitle, string linkText, string pageUrl, bool isDebug, bool includeNonLiveSites, bool includeUnfinishedPages, string directory, bool isHomePage)
		{
			StringBuilder sb = new StringBuilder();
				
			if (currentPage == null || currentPage.UseTemplate)
			{
				sb.Append(Environment.NewLine);
				
				if(site.SiteDesign.IncludeBodyFooter)
				{
					sb.Append(Environment.NewLine);
					sb.Append("</td></tr>");
					sb.Append("<tr><td class=\"XSP_MAIN_PANEL_FOOTER\">");
					
					if(site.Breadcrumb.ShowAtBodyBottom)
					{
						if(currentPage != null)
							sb.Append(site.Breadcrumb.build(currentPage));
						else
							sb.Append(site.Breadcrumb.build(pageTitle, linkText, pageUrl));
					}

					string navBar = "";
					if(site.SiteDesign.IncludeBodyFooterPageLinks)
					{
						StringBuilder sb1 = new StringBuilder();
						// true selects the body footer link set in getBaseLinksHtml.
						sb1.Append(getBaseLinksHtml(site, isDebug, includeNonLiveSites, true, isHomePage));
						sb1.Append(Environment.NewLine);
						
						navBar = sb1.ToString();
					}

					sb.Append(site.SiteDesign.BodyFooterTopHtml.Replace("<<BODY_FOOTER_MENU>>", navBar));
					sb.Append(Environment.NewLine);
				}

				// Closes the main cell, the center panel's inner table and the center cell.
				sb.Append("</td></tr></table></td>");

				sb.Append(Environment.NewLine);

				if (site.SiteDesign.RightWidth > 0)
					sb.Append("<td class=\"XSP_RIGHT_PANEL_SPC\" id=\"XSP_RIGHT_PANEL_SPC\" height=1></td>");
				sb.Append("</tr>");

				sb.Append(Environment.NewLine);

				// Second layout row, holding the real panel cells until the script below moves
				// their content up.
				if (site.SiteDesign.LeftWidth + site.SiteDesign.RightWidth > 0)
				{
					sb.Append("<tr>");
					
					if (site.SiteDesign.LeftWidth > 0)
					{
						sb.Append("<td class=\"XSP_LEFT_PANEL\" id=\"XSP_LEFT_PANEL\"><div class=\"XSP_LEFT_PANEL\">");
						
						string navBar = "";
						if(site.SiteDesign.IncludeLinksOnLeft)
						{
							StringBuilder sb1 = new StringBuilder();
					
							sb1.Append(getNavBarHtml(site, isDebug, includeUnfinishedPages, isHomePage, "NAVBAR_LEFT", site.SiteDesign.NavBarSpacing, site.SiteDesign.NavBarSubSpacing, site.SiteDesign.NavBarBullet, site.SiteDesign.NavBarSubBullet));
							
							sb1.Append(Environment.NewLine);
							
							navBar = sb1.ToString();
						}

						// <<LINKS_MENU>> in the left panel HTML takes the rendered menu, or
						// nothing when the menu is off.
						string html = site.SiteDesign.LeftTopHtml.Replace("<<LINKS_MENU>>", navBar);
						sb.Append(html);
						sb.Append(Environment.NewLine);
						sb.Append(Environment.NewLine);
						
						//footer
						sb.Append("</div></td>");
					}
					
					if (site.SiteDesign.RightWidth > 0)
					{
						sb.Append("<td class=\"XSP_RIGHT_PANEL\" id=\"XSP_RIGHT_PANEL\"><div class=\"XSP_RIGHT_PANEL\">");
						if(site.SiteDesign.IncludeLinksOnRight)
						{
							string navBar = getNavBarHtml(site, isDebug, includeUnfinishedPages, isHomePage, "NAVBAR_RIGHT", site.SiteDesign.NavBarSpacingRight, site.SiteDesign.NavBarSubSpacingRight, site.SiteDesign.NavBarBulletRight, site.SiteDesign.NavBarSubBulletRight);
							sb.Append(site.SiteDesign.RightHandHtml.Replace("<<LINKS_MENU>>", navBar));
						}
						else
							sb.Append(site.SiteDesign.RightHandHtml.Replace("<<LINKS_MENU>>", ""));								
						sb.Append(Environment.NewLine);
						sb.Append(Environment.NewLine);
						
						//footer
						sb.Append("</div></td>");
						sb.Append(Environment.NewLine);
					}
					
					sb.Append("</tr>");
				}

				sb.Append(Environment.NewLine);

				if(site.SiteDesign.IncludePageFooter)
				{
					
					sb.Append(Environment.NewLine);
					sb.Append("<tr><td colspan=\"" + site.SiteDesign.TotalColumns + "\"" + " class=\"XSP_FOOTER_PANEL\">");
						
					string navBar = "";
					if(site.SiteDesign.IncludeFooterPageLinks)
					{
						StringBuilder sb1 = new StringBuilder();
						// false selects the page footer link set in getBaseLinksHtml.
						sb1.Append(getBaseLinksHtml(site, isDebug, includeNonLiveSites, false, isHomePage));
						sb1.Append(Environment.NewLine);
						
						navBar = sb1.ToString();
					}

					sb.Append(site.SiteDesign.FooterTopHtml.Replace("<<PAGE_FOOTER_MENU>>", navBar));
					sb.Append("</td></tr>");
				}

				sb.Append("</table>");
				sb.Append(Environment.NewLine);
			}

			if (currentPage != null)
			{			
				// Same popup gate as templateTop; pop-ins are loaded here as script files instead
				// of opened windows.
				if(PrinevikData.the.ShowPopupsInPreview || (!isDebug))
				{
					foreach (PrinevikDBPopup popup in site.Popups)
					{
						if (popup.PopupType == EnumPopupType.Pop_In)
						{
							if (popup.WebPages.Contains(currentPage))
							{
								// Pop-ins are loaded from their own script file, which
								// is written here next to the page on every call.
								string fn = "PopIn_" + popup.KeyTable + ".js";
								sb.Append("<script language=\"JavaScript\" type=\"text/javascript\" src=\"" + fn + "\"></script>");
								// The script file is written next to the page each time a page
								// using the pop-in is generated.
								PrinevikPopupScriptGenerator.writePopInScriptFile(popup, directory + "\\" + fn);
							}
						}
					}
				}
			}
			
			sb.Append(Environment.NewLine);

			// Placed after the table so both cells exist when it runs. It copies each panel's HTML
			// into its spacer cell in the first row and empties the original cell.
			if ((currentPage == null || currentPage.UseTemplate) && (site.SiteDesign.LeftWidth + site.SiteDesign.RightWidth > 0))
			{
				sb.Append("<script language=\"javascript\" type=\"text/javascript\">");
				sb.Append(Environment.NewLine);
				sb.Append("<!--");
				sb.Append(Environment.NewLine);
				
				//move the left panel content into the XSP_LEFT_PANEL_SPC cell
				if (site.SiteDesign.LeftWidth > 0)
				{
				sb.Append("document.getElementById(\"XSP_LEFT_PANEL_SPC\").innerHTML = document.getElementById(\"XSP_LEFT_PANEL\").innerHTML;");
					sb.Append(Environment.NewLine);
				sb.Append("document.getElementById(\"XSP_LEFT_PANEL\").innerHTML = \"\";");
					sb.Append(Environment.NewLine);					
				}
				
				//move the right panel content into the XSP_RIGHT_PANEL_SPC cell
				if (site.SiteDesign.RightWidth > 0)
				{
				sb.Append("document.getElementById(\"XSP_RIGHT_PANEL_SPC\").innerHTML = document.getElementById(\"XSP_RIGHT_PANEL\").innerHTML;");
					sb.Append(Environment.NewLine);
					sb.Append("document.getElementById(\"XSP_RIGHT_PANEL\").innerHTML = \"\";");
					sb.Append(Environment.NewLine);
				}
				
				sb.Append("//-->");
				sb.Append(Environment.NewLine);
				sb.Append("</script>");
            	sb.Append(Environment.NewLine);
			}
			
			if(site.BottomScript.Length > 0)
			{
				sb.Append(site.BottomScript);
				sb.Append(Environment.NewLine);
			}
			
			// Marker only; doFinalReplacementsX replaces it with the tracking script or removes
			// it.
			if(site.AdSenseTrackingScript.Length > 0)
			{
				sb.Append("<ADSENSE_TRACKING_SCRIPT>");
				sb.Append(Environment.NewLine);
			}
				
			sb.Append("</body>");
			sb.Append(Environment.NewLine);
			sb.Append("</html>");
			sb.Append(Environment.NewLine);

			return sb.ToString();
		}
		
	
		
		/// <summary>
		/// Joins the lines from getSubPageLinkLines, each followed by a newline.
		/// </summary>
		public static string getSubPageLinkHtml(PrinevikDBWebSite site, PrinevikDBWebPage page, bool isDebug, bool includeUnfinishedPages, string tag)
		{
			ArrayList strArr = getSubPageLinkLines(site, page, isDebug, includeUnfinishedPages, tag);
			StringBuilder html = new StringBuilder(500);
			foreach(string s in strArr)
			{
				html.Append(s);
				html.Append(Environment.NewLine);
			}
			
			return html.ToString();
		}

		/// <summary>
		/// Returns the sub-page list as separate HTML lines: an opening table line with a
		/// &lt;ul&gt; for the two bullet tags or an &lt;ol&gt; for any other tag, two lines per
		/// qualifying sub-page, and a closing line. Only web pages and nav links are listed; other
		/// item types are skipped. Items pass when finished, in debug, or when unfinished pages are
		/// included.
		/// </summary>
		private static ArrayList getSubPageLinkLines(PrinevikDBWebSite site, PrinevikDBWebPage page, bool isDebug, bool includeUnfinishedPages, string tag)
		{
			StringBuilder sb = new StringBuilder(500);
			ArrayList list = new ArrayList();
			
			sb.Append("<table cellspacing=0 cellpadding=0 border=0><tr><td style='FONT-FAMILY: ");
			sb.Append(getActualFontString(site.SiteDesign.MainFont));
			sb.Append("; FONT-SIZE: ");
			sb.Append(site.SiteDesign.MainFontSize);
			if(tag=="<<SUBPAGE_BULLET_LINKS>>" || tag=="<<SUBPAGE_BULLET_LINKS_WITH_DESCRIPTIONS>>")
				sb.Append(";'><ul>");
			else
				sb.Append(";'><ol>");
			list.Add(sb.ToString());
			sb.Length =0;
			
			foreach (PrinevikINavBarItem p in page.SubPages)
			{
				if(p is PrinevikDBWebPage)
				{
					PrinevikDBWebPage subPage = (PrinevikDBWebPage)p;
					if (isDebug || subPage.Finished || includeUnfinishedPages)
					{
						sb.Append("<li>");
						sb.Append("<a href='");
						sb.Append(subPage.getHtmlFileName());
						sb.Append("' style='COLOR: ");
						sb.Append(site.SiteDesign.MainFontColor);
						sb.Append(";'>");
						
						sb.Append(subPage.Title);
							
						sb.Append("</a>");
	
						// The link line and the description-plus-</li> line are added separately,
						// so each item yields two lines.
						list.Add(sb.ToString());
						sb.Length = 0;
						
						if(tag=="<<SUBPAGE_BULLET_LINKS_WITH_DESCRIPTIONS>>" || tag=="<<SUBPAGE_NUMBERED_LINKS_WITH_DESCRIPTIONS>>")
							if (subPage.SitemapDescription.Length > 0)
							{
								sb.Append("<br>");
								sb.Append(subPage.SitemapDescription);
								sb.Append("<br><br>");
							}
						
						sb.Append("</li>");

						list.Add(sb.ToString());
						sb.Length =0;
					}
				}
				else if(p is PrinevikDBNavBarLink)
				{
					PrinevikDBNavBarLink subPage = (PrinevikDBNavBarLink)p;
					if (isDebug || subPage.Finished || includeUnfinishedPages)
					{
						sb.Append("<li>");
						sb.Append("<a href='");
						sb.Append(subPage.getMenuLinkUrl());
						sb.Append("' style='COLOR: ");
						sb.Append(site.SiteDesign.MainFontColor);
						sb.Append(";'>");
						sb.Append(subPage.getMenuText());
						sb.Append("</a>");
						list.Add(sb.ToString());
						sb.Length =0;
						
						if(tag=="<<SUBPAGE_BULLET_LINKS_WITH_DESCRIPTIONS>>" || tag=="<<SUBPAGE_NUMBERED_LINKS_WITH_DESCRIPTIONS>>")
							if (subPage.SiteMapDesc.Length > 0)
							{
								sb.Append("<br>");
								sb.Append(subPage.SiteMapDesc);
								sb.Append("<br><br>");
						}
	
						
						sb.Append("</li>");

						list.Add(sb.ToString());
						sb.Length =0;
					}
				}
			}
			
			if(tag=="<<SUBPAGE_BULLET_LINKS>>" || tag=="<<SUBPAGE_BULLET_LINKS_WITH_DESCRIPTIONS>>")
				sb.Append("</ul>");
			else
				sb.Append("</ol>");
			
			sb.Append("</td></tr></table>");			
			
			list.Add(sb.ToString());
			sb.Length =0;
			
			return list;
		}
	
		
	
		/// <summary>
		/// Joins the nav bar lines, each followed by a newline; an empty list gives an empty
		/// string.
		/// </summary>
		public static string getNavBarHtml(PrinevikDBWebSite site, bool isDebug, bool includeUnfinishedPages, bool isHomePage, string CssClassName, int spacing, int subSpacing, string bullet, string subBullet)
		{
			ArrayList strArr = getNavBarLines(site, isDebug, includeUnfinishedPages, isHomePage, CssClassName, spacing, subSpacing, bullet, subBullet);
			StringBuilder html = new StringBuilder(500);
			foreach(string s in strArr)
			{
				html.Append(s);
				html.Append(Environment.NewLine);
			}
			
			return html.ToString();
		}

		/// <summary>
		/// Builds the side menu as table rows. Root items shown on the menu and passing the
		/// finished filter come first; categories get a spanning row with optional top spacing, and
		/// pages and links get a bullet cell then a link cell, or plain text when the URL is null.
		/// Children are nested through getNavBarSubLines and a spacer row follows each item. Then
		/// come the privacy, contact, links and site map rows where those pages are set for the
		/// left menu; the table wraps the rows only when there is at least one.
		/// </summary>
		private static ArrayList getNavBarLines(PrinevikDBWebSite site, bool isDebug, bool includeUnfinishedPages, bool isHomePage, string CssClassName, int spacing, int subSpacing, string bullet, string subBullet)
		{
			StringBuilder sb = new StringBuilder(500);
			ArrayList list = new ArrayList();
			
			foreach (PrinevikINavBarItem p in site.NavBarItems)
			{
				if(p.ShowOnMenu)
				{
					if(p.WebPage_Parent == null)
					{
						if (isDebug || p.Finished || includeUnfinishedPages)
						{
							if(p is PrinevikDBNavBarCategory)
							{
								int f = ((PrinevikDBNavBarCategory)p).TopSpacing;
								
								if (f > 0)
								{
									// spacing
									sb.Append("<tr>");
									sb.Append("<td valign=\"top\" height=\"");
									sb.Append(f);
									// With a bullet each row has two cells, so full-width rows
									// span both.
									if (bullet.Length > 0) sb.Append("\" colspan=\"2");
									sb.Append("\"></td></tr>");
								}
								
								sb.Append("<tr>");
								sb.Append("<td valign=\"top");
								if (bullet.Length > 0) sb.Append("\" colspan=\"2");
								sb.Append("\">");
							}
							else
							{
								sb.Append("<tr><td valign=\"top\"");
								
								if (bullet.Length > 0)
								{
									sb.Append(" class=\"" + CssClassName + "\" >");
									sb.Append(bullet);
									sb.Append("&nbsp;</td><td valign=\"top\"");
								}
								
								sb.Append(">");
							}
							
							// LINK
							
							string url = p.getMenuLinkUrl();
							
							if(url != null)
							{
								sb.Append("<a class=\"" + CssClassName + "\"  href='");
								sb.Append(url);
								sb.Append("'>");
							}
							
							sb.Append(p.getMenuText());
							
							if(url != null)
								sb.Append("</a>");
							
							// Children are rendered inside the parent's link cell as a nested
							// table.
							sb.Append(getNavBarSubLines(p, site, isDebug, includeUnfinishedPages, true, CssClassName, subSpacing, subBullet));
							sb.Append("</td></tr>");
							
							list.Add(sb.ToString());
							sb.Length =0;
							
							if(spacing > 0)
							{
								sb.Append("<tr><td height=\"");
								sb.Append(spacing);
								if (bullet.Length > 0) sb.Append("\" colspan=\"2");
								sb.Append("\"></td></tr>");
							}

							// end spacing
							
							list.Add(sb.ToString());
							sb.Length =0;
						}
					}
				}
			}
			
			if (site.IncludePrivacy(EnumPageLinkLocation.LEFT_MENU))
			{
				sb.Append("<tr><td valign=\"top\"");
				if (bullet.Length > 0)
				{
					sb.Append("class=\"" + CssClassName + "\" >");
					sb.Append(bullet);
					sb.Append("&nbsp;</td><td valign=\"top\"");
				}
				sb.Append(">");
				sb.Append("<a class=\"" + CssClassName + "\"  href='" + site.PrivacyPageFileName + "'>" + site.PrivacyLinkText + "</a></td></tr>");
				
				if(spacing > 0)
				{
					sb.Append("<tr><td height=\"");
					sb.Append(spacing);
					if (bullet.Length > 0) sb.Append("\" colspan=\"2");
					sb.Append("\"></td></tr>");
				}
				
				list.Add(sb.ToString());
				sb.Length =0;
			}

			if (site.IncludeContact(EnumPageLinkLocation.LEFT_MENU))
			{
				sb.Append("<tr><td valign=\"top\"");
				if (bullet.Length > 0)
				{
					sb.Append(" class=\"" + CssClassName + "\" >");
					sb.Append(bullet);
					sb.Append("&nbsp;</td><td valign=\"top\"");
				}
				sb.Append(">");
				sb.Append("<a class=\"" + CssClassName + "\"  href='" + site.ContactPageFileName + "'>" + site.ContactLinkText + "</a></td></tr>");
				
				if(spacing > 0)
				{
					sb.Append("<tr><td height=\"");
					sb.Append(spacing);
					if (bullet.Length > 0) sb.Append("\" colspan=\"2");
					sb.Append("\"></td></tr>");
				}
				
				list.Add(sb.ToString());
				sb.Length =0;
			}

			if (site.IncludeLinksPages(EnumPageLinkLocation.LEFT_MENU))
			{
				sb.Append("<tr><td valign=\"top\"");
				if (bullet.Length > 0)
				{
					sb.Append(" class=\"" + CssClassName + "\" >");
					sb.Append(bullet);
					sb.Append("&nbsp;</td><td valign=\"top\"");
				}
				sb.Append(">");
				sb.Append("<a class=\"" + CssClassName + "\"  href='" + site.LinksPageFileName + "'>" + site.LinksPageLinkText + "</a></td></tr>");
				
				if(spacing > 0)
				{
					sb.Append("<tr><td height=\"");
					sb.Append(spacing);
					if (bullet.Length > 0) sb.Append("\" colspan=\"2");
					sb.Append("\"></td></tr>");
				}
				
				list.Add(sb.ToString());
				sb.Length =0;
			}

			// The site map row appears when the site map belongs on the left menu and either this
			// is the home page or the link is not restricted to the home page.
			if (site.IncludeSiteMap(EnumPageLinkLocation.LEFT_MENU))
				if(isHomePage || !site.IncludeSiteMap(EnumPageLinkLocation.HOME_PAGE_ONLY))
					{
						sb.Append("<tr><td valign=\"top\"");
						if (bullet.Length > 0)
						{
							sb.Append(" class=\"" + CssClassName + "\" >");
							sb.Append(bullet);
							sb.Append("&nbsp;</td><td valign=\"top\"");
						}
						sb.Append(">");
						sb.Append("<a class=\"" + CssClassName + "\"  href='" + site.SiteMapPageFileName + "'>" + site.SiteMapLinkText + "</a></td></tr>");
						
						if(spacing > 0)
						{
							sb.Append("<tr><td height=\"");
							sb.Append(spacing);
							if (bullet.Length > 0) sb.Append("\" colspan=\"2");
							sb.Append("\"></td></tr>");
						}
						
						list.Add(sb.ToString());
						sb.Length =0;
					}
			
			if(list.Count > 0)
			{
				list.Insert(0, "<table cellpadding='0' cellspacing='0' border='0'>");
				list.Add("</table>");
			}
			
			return list;
		}

		/// <summary>
		/// Renders the children of p that are shown on the menu and pass the finished filter,
		/// recursing into their children. A nested table is opened on the first qualifying child
		/// only when doTable is set; the recursive calls pass false, so deeper levels add their
		/// rows into the current cell without a table of their own. Returns "" for an item with no
		/// sub-pages.
		/// </summary>
		private static string getNavBarSubLines(PrinevikINavBarItem p, PrinevikDBWebSite site, bool isDebug, bool includeUnfinishedPages, bool doTable, string CssClassName, int subSpacing, string subBullet)
		{
			if (p.SubPages.Count == 0)
				return "";

			StringBuilder sb = new StringBuilder(300);

			bool tableOpen = false;
			
			foreach (PrinevikINavBarItem subPage in p.SubPages)
			{
				if(subPage.ShowOnMenu)
				{
					if (isDebug || subPage.Finished || includeUnfinishedPages)
					{
						if (!tableOpen)
						{
							if (doTable)
							{
								sb.Append("<table cellpadding='0' cellspacing='0' border='0'>");
								tableOpen = true;
							}
						}
						
						// The sub-spacing row comes before each child, not after.
						if(subSpacing > 0)
						{
							sb.Append("<tr><td height=\"");
							sb.Append(subSpacing);
							if (subBullet.Length > 0) sb.Append("\" colspan=\"2");
							sb.Append("\"></td></tr>");
						}
						
						if(subPage is PrinevikDBNavBarCategory)
						{
							int f = ((PrinevikDBNavBarCategory)subPage).TopSpacing;
								
							if (f > 0)
							{
								// spacing
								sb.Append("<tr>");
								sb.Append("<td valign=\"top\" height=\"");
								sb.Append(f);
								sb.Append("\"></td></tr>");
							}
								
							sb.Append("<tr>");
							sb.Append("<td valign=\"top\">");
						}
						else
						{
							sb.Append("<tr>");
							sb.Append("<td valign=\"top\"");
							if (subBullet.Length > 0)
							{
								sb.Append(" class=\"" + CssClassName + "\" >");
								sb.Append(subBullet);
								sb.Append("&nbsp;</td><td valign=\"top\"");
							}
							
							sb.Append(">");
						}
						
						string url = subPage.getMenuLinkUrl();
							
						if(url != null)
						{
							sb.Append("<a class=\"" + CssClassName + "\"  href='");
							sb.Append(url);
							
							// Sub-items are shown smaller unless the menu font size is already
							// "xx-small", "8pt" or "9pt"; "10pt" is wrapped in a smaller font,
							// "9pt" is not.
							if (site.SiteDesign.NavBarFontSize != "xx-small" && site.SiteDesign.NavBarFontSize != "8pt" && site.SiteDesign.NavBarFontSize != "9pt")
							{
								sb.Append("'><font style='FONT-SIZE: smaller'>");
								
								sb.Append(subPage.getMenuText());
							
								sb.Append("</font></a>");
							}
							else
							{
								sb.Append("'>");
							
								sb.Append(subPage.getMenuText());
							
								sb.Append("</a>");
							}
						}
						else
							sb.Append(subPage.getMenuText());
						
						sb.Append(getNavBarSubLines(subPage, site, isDebug, includeUnfinishedPages, false, CssClassName, subSpacing, subBullet));
						sb.Append("</td></tr>");
					}
				}
			}
			
			if (tableOpen)
				sb.Append("</table>");
			return sb.ToString();
		}
		
		/// <summary>
		/// Picks the body footer or page footer link set and joins its lines with newlines.
		/// </summary>
		public static string getBaseLinksHtml(PrinevikDBWebSite site, bool isDebug, bool includeNonLiveSites, bool isBodyFooter, bool isHomePage)
		{
			ArrayList strArr = null;
			if(isBodyFooter)
				strArr = getBodyFooterLinksLines(site, isDebug, isHomePage);
			else
				strArr = getPageFooterLinksLines(site, isDebug, includeNonLiveSites, isHomePage);
			
			StringBuilder html = new StringBuilder(500);
			foreach(string s in strArr)
			{
				html.Append(s);
				html.Append(Environment.NewLine);
			}
			
			return html.ToString();
		}

		/// <summary>
		/// Page footer links: when footer page links are on, each item marked for the page footer
		/// (categories as bold headings, others as inline links), then contact, privacy, links and
		/// site map links where configured. When footer site links are on, the external links and
		/// the project's other sites follow. No finished filter is applied. Since templateBottom
		/// calls this only when IncludeFooterPageLinks is set, the site links section is reached
		/// only in that case.
		/// </summary>
		private static ArrayList getPageFooterLinksLines(PrinevikDBWebSite site, bool isDebug, bool includeNonLiveSites, bool isHomePage)
		{
			StringBuilder sb = new StringBuilder(500);
			ArrayList list = new ArrayList();
			
			if (site.SiteDesign.IncludeFooterPageLinks)
			{
				foreach (PrinevikINavBarItem p in site.NavBarItems)
					if(p.ShowOnPageFooter)
					{
					if(p is PrinevikDBNavBarCategory)
					{
						sb.Append("<br><font style=\"font-size:larger\"><b>");
						sb.Append(((PrinevikDBNavBarCategory)p).MenuText);
						sb.Append("</b></font><br>");
					}
					else
					{
						sb.Append("<a href='");
						sb.Append(p.getMenuLinkUrl());
						sb.Append("' style='FONT-SIZE: ");
						sb.Append(site.SiteDesign.FooterFontSize);
						sb.Append("; COLOR: ");
						sb.Append(site.SiteDesign.FooterFontColor);
						sb.Append("; FONT-FAMILY: ");
						sb.Append(getActualFontString(site.SiteDesign.FooterFont));
						sb.Append(";'>");
						// Spaces become &nbsp; so a link's text stays on one line while the row
						// wraps between links.
						sb.Append(p.getMenuText().Replace(" ", "&nbsp;"));
						sb.Append("</a>");
						sb.Append("&nbsp;&nbsp;&nbsp;");
					}
						
					list.Add(sb.ToString());
					sb.Length = 0;
				}

				if (site.IncludeContact(EnumPageLinkLocation.PAGE_FOOTER))
				{
					sb.Append("<a href='" + site.ContactPageFileName + "' style='FONT-SIZE: ");
					sb.Append(site.SiteDesign.FooterFontSize);
					sb.Append("; COLOR: ");
					sb.Append(site.SiteDesign.FooterFontColor);
					sb.Append("; FONT-FAMILY: ");
					sb.Append(getActualFontString(site.SiteDesign.FooterFont));
					sb.Append(";'>" + site.ContactLinkText.Replace(" ", "&nbsp;") + "</a>&nbsp;&nbsp;");
					
					list.Add(sb.ToString());
					sb.Length = 0;
				}

				if (site.IncludePrivacy(EnumPageLinkLocation.PAGE_FOOTER))
				{
					sb.Append("<a href='" + site.PrivacyPageFileName + "' style='FONT-SIZE: ");
					sb.Append(site.SiteDesign.FooterFontSize);
					sb.Append("; COLOR: ");
					sb.Append(site.SiteDesign.FooterFontColor);
					sb.Append("; FONT-FAMILY: ");
					sb.Append(getActualFontString(site.SiteDesign.FooterFont));
					sb.Append(";'>" + site.PrivacyLinkText.Replace(" ", "&nbsp;") + "</a>&nbsp;&nbsp;");
					
					list.Add(sb.ToString());
					sb.Length = 0;
				}

				if (site.IncludeLinksPages(EnumPageLinkLocation.PAGE_FOOTER))
				{
					sb.Append("<a href='" + site.LinksPageFileName + "' style='FONT-SIZE: ");
					sb.Append(site.SiteDesign.FooterFontSize);
					sb.Append("; COLOR: ");
					sb.Append(site.SiteDesign.FooterFontColor);
					sb.Append("; FONT-FAMILY: ");
					sb.Append(getActualFontString(site.SiteDesign.FooterFont));
					sb.Append(";'>" + site.LinksPageLinkText.Replace(" ", "&nbsp;") + "</a>&nbsp;&nbsp;");
					
					list.Add(sb.ToString());
					sb.Length = 0;
				}

				if (site.IncludeSiteMap(EnumPageLinkLocation.PAGE_FOOTER))
					if(isHomePage || !site.IncludeSiteMap(EnumPageLinkLocation.HOME_PAGE_ONLY))
						{
							sb.Append("<a href='" + site.SiteMapPageFileName + "' style='FONT-SIZE: ");
							sb.Append(site.SiteDesign.FooterFontSize);
							sb.Append("; COLOR: ");
							sb.Append(site.SiteDesign.FooterFontColor);
							sb.Append("; FONT-FAMILY: ");
							sb.Append(getActualFontString(site.SiteDesign.FooterFont));
							sb.Append(";'>" + site.SiteMapLinkText.Replace(" ", "&nbsp;") + "</a>&nbsp;&nbsp;");
							
							list.Add(sb.ToString());
							sb.Length = 0;
						}
			}
			
			if (site.SiteDesign.IncludeFooterSiteLinks)
			{
				foreach (PrinevikDBExternalLink link in site.ExternalLinks)
				{
					sb.Append("<a href='");
					sb.Append(link.getFullyQualifiedUrl());
					if (isDebug)
					{
						sb.Append("' onclick='javascript:alert(\"External Link To ");
						sb.Append(link.getFullyQualifiedUrl());
						sb.Append("\"); return false;");
					}
					sb.Append("' style='FONT-SIZE: ");
					sb.Append(site.SiteDesign.FooterFontSize);
					sb.Append("; COLOR: ");
					sb.Append(site.SiteDesign.FooterFontColor);
					sb.Append("; FONT-FAMILY: ");
					sb.Append(getActualFontString(site.SiteDesign.FooterFont));
					sb.Append(";'>");
					sb.Append(link.Title.Replace(" ", "&nbsp;"));
					sb.Append("</a>");
					sb.Append("&nbsp;&nbsp;&nbsp;");
					
					list.Add(sb.ToString());
					sb.Length = 0;
				}
				
				PrinevikDBProject proj = site.Project;
				if(proj != null)
				{
					foreach (PrinevikDBWebSite webs in proj.WebSites)
					{
						// The current site is never listed. Non-live sites are skipped unless in
						// debug or includeNonLiveSites is set; in debug, a non-live site is
						// listed.
						if (webs == site || ((!isDebug) && !webs.Live && !includeNonLiveSites))
							continue;
						
						sb.Append("<a href='");
						sb.Append(webs.getRootUrl());
						if (isDebug)
						{
							sb.Append("' onclick='javascript:alert(\"External Link To ");
							sb.Append(webs.getRootUrl());
							sb.Append("\"); return false;");
						}
						sb.Append("' style='FONT-SIZE: ");
						sb.Append(site.SiteDesign.FooterFontSize);
						sb.Append("; COLOR: ");
						sb.Append(site.SiteDesign.FooterFontColor);
						sb.Append("; FONT-FAMILY: ");
						sb.Append(getActualFontString(site.SiteDesign.FooterFont));
						sb.Append(";'>");
						sb.Append(webs.LinkTitle.Replace(" ", "&nbsp;"));
						sb.Append("</a>");
						sb.Append("&nbsp;&nbsp;&nbsp;");
						
						list.Add(sb.ToString());
						sb.Length = 0;					
						
					}
				}
			}

			return list;
		}

		/// <summary>
		/// Body footer links: the same sequence as the page footer's first section, using body
		/// footer fonts, ShowOnBodyFooter and the BODY_FOOTER locations, with two &amp;nbsp;
		/// between links. It has no external or sibling-site links.
		/// </summary>
		private static ArrayList getBodyFooterLinksLines(PrinevikDBWebSite site, bool isDebug, bool isHomePage)
		{
			StringBuilder sb = new StringBuilder(500);
			ArrayList list = new ArrayList();
			
			
			if (site.SiteDesign.IncludeBodyFooterPageLinks)
			{
				foreach (PrinevikINavBarItem p in site.NavBarItems)
					if(p.ShowOnBodyFooter)
					{
					if(p is PrinevikDBNavBarCategory)
					{
						sb.Append("<br><font style=\"font-size:larger\"><b>");
						sb.Append(((PrinevikDBNavBarCategory)p).MenuText);
						sb.Append("</b></font><br>");
					}
					else
					{
						sb.Append("<a href='");
						sb.Append(p.getMenuLinkUrl());
						sb.Append("' style='FONT-SIZE: ");
						sb.Append(site.SiteDesign.BodyFooterFontSize);
						sb.Append("; COLOR: ");
						sb.Append(site.SiteDesign.BodyFooterFontColor);
						sb.Append("; FONT-FAMILY: ");
						sb.Append(getActualFontString(site.SiteDesign.BodyFooterFont));
						sb.Append(";'>");
						sb.Append(p.getMenuText().Replace(" ", "&nbsp;"));
						sb.Append("</a>");
						sb.Append("&nbsp;&nbsp;");
					}
						
					list.Add(sb.ToString());
					sb.Length = 0;
				}

				if (site.IncludeContact(EnumPageLinkLocation.BODY_FOOTER))
				{
					sb.Append("<a href='" + site.ContactPageFileName + "' style='FONT-SIZE: ");
					sb.Append(site.SiteDesign.BodyFooterFontSize);
					sb.Append("; COLOR: ");
					sb.Append(site.SiteDesign.BodyFooterFontColor);
					sb.Append("; FONT-FAMILY: ");
					sb.Append(getActualFontString(site.SiteDesign.BodyFooterFont));
					sb.Append(";'>" + site.ContactLinkText.Replace(" ", "&nbsp;") + "</a>&nbsp;&nbsp;");
					
					list.Add(sb.ToString());
					sb.Length = 0;
				}

				if (site.IncludePrivacy(EnumPageLinkLocation.BODY_FOOTER))
				{
					sb.Append("<a href='" + site.PrivacyPageFileName + "' style='FONT-SIZE: ");
					sb.Append(site.SiteDesign.BodyFooterFontSize);
					sb.Append("; COLOR: ");
					sb.Append(site.SiteDesign.BodyFooterFontColor);
					sb.Append("; FONT-FAMILY: ");
					sb.Append(getActualFontString(site.SiteDesign.BodyFooterFont));
					sb.Append(";'>" + site.PrivacyLinkText.Replace(" ", "&nbsp;") + "</a>&nbsp;&nbsp;");
					
					list.Add(sb.ToString());
					sb.Length = 0;
				}

				if (site.IncludeLinksPages(EnumPageLinkLocation.BODY_FOOTER))
				{
					sb.Append("<a href='" + site.LinksPageFileName + "' style='FONT-SIZE: ");
					sb.Append(site.SiteDesign.BodyFooterFontSize);
					sb.Append("; COLOR: ");
					sb.Append(site.SiteDesign.BodyFooterFontColor);
					sb.Append("; FONT-FAMILY: ");
					sb.Append(getActualFontString(site.SiteDesign.BodyFooterFont));
					sb.Append(";'>" + site.LinksPageLinkText.Replace(" ", "&nbsp;") + "</a>&nbsp;&nbsp;");
					
					list.Add(sb.ToString());
					sb.Length = 0;
				}

				if (site.IncludeSiteMap(EnumPageLinkLocation.BODY_FOOTER))
					if(isHomePage || !site.IncludeSiteMap(EnumPageLinkLocation.HOME_PAGE_ONLY))
						{
							sb.Append("<a href='" + site.SiteMapPageFileName + "' style='FONT-SIZE: ");
							sb.Append(site.SiteDesign.BodyFooterFontSize);
							sb.Append("; COLOR: ");
							sb.Append(site.SiteDesign.BodyFooterFontColor);
							sb.Append("; FONT-FAMILY: ");
							sb.Append(getActualFontString(site.SiteDesign.BodyFooterFont));
							sb.Append(";'>" + site.SiteMapLinkText.Replace(" ", "&nbsp;") + "</a>&nbsp;&nbsp;" );
							
							list.Add(sb.ToString());
							sb.Length = 0;
						}

			}
			
			return list;
		}
	}
}
