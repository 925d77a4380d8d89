/*
 * Builds an HTML to-do report for a web site by checking each page's metadata and its rebuilt
 * preview file against configured SEO rules, and counting how many critical and non-critical rules
 * each page fails. getTodoHtml shows a loading message, rebuilds the previews, then runs
 * createBreakdown first, because only that step evaluates the pages and fills two Hashtables that
 * map each page to its positive task counts. createHeader, createSummary and createStatus only
 * read those tables. The sections are built in one order but joined as header, summary, status,
 * breakdown. They link to each other through named anchors: Top, Summary, Status, Breakdown, and
 * Breakdown plus each page's KeyTable.
 */
using System;
using System.Text;
using System.Collections;
using System.Windows.Forms;

using Prinevik.XSPData.Entity;

namespace Prinevik.XSPUtil
{
	/// <summary>
	/// Abstract and with only static members, so it is used through the class name and never
	/// instantiated.
	/// </summary>
	public abstract class PrinevikToDo
	{
        /// <summary>
        /// Marker appended by getErrorDescRow after the trimmed error text of critical rows; the
        /// leading space keeps it apart from that text.
        /// </summary>
        public static string criticalDesc = " <font color=red><b>*CRITICAL*</b></font>";

		/// <summary>
		/// Returns the whole report, or an empty string if any step throws, so callers get ""
		/// instead of an exception; the loading message is hidden on both paths.
		/// </summary>
		public static string getTodoHtml(PrinevikDBWebSite site,PrinevikPreviewBuilderX uc_WebPage)
		{
			try
			{
                // The loading form stays up through the rebuild and all four section builders and
                // is hidden only at the end, or in the catch.
                XSPData.frmLoading.ShowMessage("Building Todo List","Building Files",false);

				// Call static rebuild incase the page was not built yet 
				uc_WebPage.callStaticRebuildPreviews(site);

				// Both tables are keyed by page object and only receive entries with counts above
				// zero, so a missing key means zero tasks (see getTaskCount).
				Hashtable criticalTaskCount = new Hashtable();
				Hashtable taskCount = new Hashtable();
                
                XSPData.frmLoading.UpdateMessage("Creating Breakdown");
				// Must stay first: it is the only step that evaluates pages and fills the two
				// tables the next three builders read.
				string breakDownPart = createBreakdown(site,criticalTaskCount,taskCount);

                XSPData.frmLoading.UpdateMessage("Creating Headers");
				string headerPart = createHeader(site,criticalTaskCount,taskCount);
                
                XSPData.frmLoading.UpdateMessage("Creating Summary");
				string summaryPart = createSummary(site,criticalTaskCount,taskCount);

                XSPData.frmLoading.UpdateMessage("Creating Status");
				string statusPart = createStatus(site,criticalTaskCount,taskCount);
                XSPData.frmLoading.HideMessage();
				// Output order differs from build order; the header's contents links rely on the
				// anchors emitted by the later sections.
				return headerPart + summaryPart + statusPart + breakDownPart;
			}
			catch (Exception)
			{
                XSPData.frmLoading.HideMessage();
                // Swallowing the exception means a failed rebuild or analysis yields an empty
                // report with no error shown here.
                return "" ;
			}
		}
		
		#region Build Helper Methods
		/// <summary>
		/// Evaluates every page with getPageTodoHtml, records its nonzero counts in the shared
		/// tables, and adds a table row only for pages with at least one task.
		/// </summary>
		private static string createBreakdown(PrinevikDBWebSite ws, Hashtable criticalTaskCount, Hashtable taskCount)
		{
			StringBuilder html = new StringBuilder(500);

			html.Append("<a name=\"Breakdown\"></a>");
			html.Append(Environment.NewLine);
			html.Append("<hr>");
			html.Append(Environment.NewLine);
			html.Append("<p><b><font size=\"4\" face=\"Arial\"><i>Part 3 - Page Breakdown</i></font></b></p>");
			html.Append(Environment.NewLine);
			html.Append("<p><font size=\"2\" face=\"Arial\">The following is a breakdown of the tasks the need doing on each page. The name of the page is listed in the right hand column and the tasks that need to be completed are listed on the left. Critical tasks are marked accordingly.</font></p>");
			html.Append(Environment.NewLine);
			html.Append("<p></p>");
			html.Append(Environment.NewLine);
			html.Append("<table border=\"1\" width=\"100%\" cellspacing=\"0\" bordercolordark=\"white\" bordercolorlight=\"black\">");
			html.Append("<tr>");
			html.Append("<td width=\"144\" bgcolor=\"navy\">");
			html.Append(Environment.NewLine);
			html.Append("<p align=\"center\"><b><font size=\"1\" face=\"Arial\" color=\"white\">Page</font></b><font size=\"1\"></font></p>");
			html.Append("</td>");
			html.Append("<td width=\"757\" bgcolor=\"navy\">");
			html.Append(Environment.NewLine);
			html.Append("<p align=\"center\"><b><font size=\"1\" face=\"Arial\" color=\"white\">Tasks needing to be done</font></b></p>");
			html.Append("</td>");
			html.Append("</tr>");
			html.Append(Environment.NewLine);
			
			int num_critical_messages;
			int num_noncritical_messages;
			string errHtml;

			foreach (PrinevikDBWebPage wp in ws.WebPages)
			{
				// Reset for each page because getPageTodoHtml only increments these through ref
				// and never assigns them.
				num_critical_messages = 0;
				num_noncritical_messages = 0;

				errHtml = getPageTodoHtml(wp,ref num_critical_messages,ref num_noncritical_messages);

				if (num_critical_messages>0)
					criticalTaskCount[wp] = num_critical_messages;

				if (num_noncritical_messages>0)
					taskCount[wp] = num_noncritical_messages;

				if (num_critical_messages + num_noncritical_messages > 0)
				{
					html.Append("<tr>");
					// This per-page anchor is the target of the page links in the header contents
					// and the status table.
					html.Append("<td width=\"144\" valign=\"top\"><a name=\"Breakdown" + wp.KeyTable + "\"></a>");
					html.Append("<p align=\"center\"><font size=\"3\" face=\"Arial\" color=\"black\"><br>" + wp.Title + "</font></p>");
					html.Append("</td>");
					// errHtml is the page's own nested checkbox table from getPageTodoHtml.
					html.Append("<td width=\"757\" valign=\"middle\">" + errHtml + "</td>");
					html.Append("</tr>");
					html.Append(Environment.NewLine);
				}

			}

			html.Append("</table>");
			html.Append(Environment.NewLine);
			html.Append("<p align=\"center\"><br><a href=\"#Top\"><font size=\"2\" face=\"Arial\" color=\"navy\">Return to Top of Report</font></a></p>");
			html.Append(Environment.NewLine);

			return html.ToString();
		}
		/// <summary>
		/// Emits one row for every page, including pages with nothing to do, reading the counts
		/// from the tables filled by createBreakdown.
		/// </summary>
		private static string createStatus(PrinevikDBWebSite ws, Hashtable criticalTaskCount, Hashtable taskCount)
		{
			StringBuilder html = new StringBuilder(500);
			
			html.Append("<a name=\"Status\"></a>");
			html.Append(Environment.NewLine);
			html.Append("<hr>");
			html.Append(Environment.NewLine);
			html.Append("<p><b><font size=\"4\" face=\"Arial\"><i>Part 2 - Page Status</i></font></b></p>");
			html.Append(Environment.NewLine);
			html.Append("<p></p>");
			html.Append(Environment.NewLine);
			html.Append("<table border=\"1\" width=\"100%\" cellspacing=\"0\" bordercolordark=\"white\" bordercolorlight=\"black\">");
			html.Append("<tr>");
			html.Append("<td width=\"244\" bgcolor=\"navy\">");
			html.Append(Environment.NewLine);
			html.Append("<p align=\"center\"><b><font size=\"1\" face=\"Arial\" color=\"white\">Page</font></b><font size=\"1\"></font></p>");
			html.Append("</td>");
			html.Append("<td width=\"281\" bgcolor=\"navy\">");
			html.Append(Environment.NewLine);
			html.Append("<p align=\"center\"><b><font size=\"1\" face=\"Arial\" color=\"white\">Status</font></b></p>");
			html.Append("</td>");
			html.Append("<td width=\"111\" bgcolor=\"navy\">");
			html.Append(Environment.NewLine);
			html.Append("<p align=\"center\"><b><font size=\"1\" face=\"Arial\" color=\"white\">Critical Tasks</font></b></p>");
			html.Append("</td>");
			html.Append("<td width=\"127\" bgcolor=\"navy\">");
			html.Append(Environment.NewLine);
			html.Append("<p align=\"center\"><b><font size=\"1\" face=\"Arial\" color=\"white\">Non-Critical Tasks</font></b></p>");
			html.Append("</td>");
			html.Append("<td width=\"126\" bgcolor=\"navy\">");
			html.Append(Environment.NewLine);
			html.Append("<p align=\"center\"><b><font size=\"1\" face=\"Arial\" color=\"white\">Total</font></b></p>");
			html.Append("</td>");
			html.Append("</tr>");
			
			int num_critical_messages;
			int num_noncritical_messages;
			int num_messages;

			foreach (PrinevikDBWebPage wp in ws.WebPages)
			{
				// getTaskCount turns an absent key into 0, since createBreakdown stores only
				// positive counts.
				num_critical_messages = getTaskCount(criticalTaskCount,wp);
				num_noncritical_messages = getTaskCount(taskCount,wp);
				num_messages = num_critical_messages + num_noncritical_messages;
	

				html.Append("<tr height=\"40\">");
				html.Append("<td width=\"244\" valign=\"middle\">");
				html.Append("<p><a href=\"#Breakdown" + wp.KeyTable + "\"><font size=\"2\" face=\"Arial\" color=\"navy\">" + wp.Title + "</font></a></p>");
				html.Append("</td>");
				html.Append("<td width=\"281\" valign=\"middle\">");
				html.Append(Environment.NewLine);
                
				// The status text is chosen from the two counts; for example critical 2 and
				// non-critical 0 gives "Critical Tasks Outstanding" with a total of 2, and 1 and 3
				// gives the combined text with a total of 4.
				if (num_messages == 0)
					html.Append("<p><font size=\"2\" face=\"Arial\">Nothing to do</font></p>");
				else if (num_critical_messages == 0)
					html.Append("<p><font size=\"2\" face=\"Arial\">Non-Critical Tasks Outstanding</font></p>");
				else if (num_noncritical_messages == 0)
					html.Append("<p><font size=\"2\" face=\"Arial\">Critical Tasks Outstanding</font></p>");
				else
					html.Append("<p><font size=\"2\" face=\"Arial\">Critical and Non-Critical Tasks Outstanding</font></p>");

				html.Append("</td>");
				html.Append("<td width=\"111\" valign=\"middle\">");
				html.Append(Environment.NewLine);
				html.Append("<p align=\"center\"><font size=\"2\" face=\"Arial\">" + num_critical_messages + "</font></p>");
				html.Append("</td>");
				html.Append("<td width=\"127\" valign=\"middle\">");
				html.Append(Environment.NewLine);
				html.Append("<p align=\"center\"><font size=\"2\" face=\"Arial\">" + num_noncritical_messages + "</font></p>");
				html.Append("</td>");
				html.Append("<td width=\"126\" valign=\"middle\">");
				html.Append(Environment.NewLine);
				html.Append("<p align=\"center\"><font size=\"2\" face=\"Arial\">" + num_messages + "</font></p>");
				html.Append("</td>");
				html.Append("</tr>");
			}

			html.Append("</table>");
			html.Append(Environment.NewLine);
			html.Append("<p align=\"center\"><br><a href=\"#Top\"><font size=\"2\" face=\"Arial\" color=\"navy\">Return to Top of Report</font></a></p>");
			html.Append(Environment.NewLine);
			
			return html.ToString();
		}
		/// <summary>
		/// Derives site totals from the shared tables: task sums, pages with and without tasks, and
		/// the average tasks per page.
		/// </summary>
		private static string createSummary(PrinevikDBWebSite ws, Hashtable criticalTaskCount, Hashtable taskCount)
		{
			StringBuilder html = new StringBuilder(500);
			
			int task_count=0;
			int critical_task_count=0;

			/**
			 * pages with nothing to do - page should have 0 critical count and 0 task count
			 * pages with things to do - page should have > 0 critical count or > 0 task count
			 **/
			ArrayList page_with_things_to_do = new ArrayList();
			// ArrayList.Clone is a shallow copy, so removing pages from this list leaves
			// ws.WebPages itself untouched.
			ArrayList pages_with_nothing_to_do = (ArrayList) ws.WebPages.Clone();
			// Hashtable keys are unique, so each page with critical tasks is moved into the to-do
			// list exactly once.
			foreach (PrinevikDBWebPage p in criticalTaskCount.Keys)
			{
				critical_task_count += (int) criticalTaskCount[p]; 
				pages_with_nothing_to_do.Remove(p);
				page_with_things_to_do.Add(p);
			}
			foreach (PrinevikDBWebPage p in taskCount.Keys)
			{
				task_count += (int) taskCount[p]; 
				// The Contains check keeps a page that has both kinds of task from being added
				// twice. For example, a page with 1 critical and 3 non-critical tasks moves in the
				// first loop, and here only its 3 is added to task_count.
				if (pages_with_nothing_to_do.Contains(p))
				{
					pages_with_nothing_to_do.Remove(p);
					page_with_things_to_do.Add(p);
				}
			}
			
			int num_pages_with_nothing_to_do = pages_with_nothing_to_do.Count;
			int num_pages_with_things_to_do = page_with_things_to_do.Count;
			
			// For example, 8 tasks over 4 pages gives 2.00. With zero pages this float division
			// does not throw; 0f/0f yields NaN, which is then printed.
			float avg_task=(float)(critical_task_count + task_count) / (float)ws.WebPages.Count;

			html.Append("<a name=\"Summary\"></a>");
			html.Append(Environment.NewLine);
			html.Append("<hr>");
			html.Append(Environment.NewLine);
			html.Append("<p><b><font size=\"4\" face=\"Arial\"><i>Part 1 - Summary</i></font></b></p>");
			html.Append(Environment.NewLine);
			html.Append("<p><font size=\"2\" face=\"Arial\">The following is a brief summary of the tasks that still need to be completed for this web site.</font><font size=\"2\"></font></p>");
			html.Append(Environment.NewLine);
			html.Append("<table border=\"1\" cellspacing=\"0\" bordercolordark=\"white\" bordercolorlight=\"black\" width=\"421\">");
			html.Append("    <tr>");
			html.Append("        <td width=\"329\"><font size=\"2\" face=\"Arial\">Total Pages in website</font><font size=\"2\"></font></td>");
			html.Append("        <td width=\"82\">");
			html.Append("            <p align=\"center\"><font size=\"2\" face=\"Arial\">" + ws.WebPages.Count + "</font><font size=\"2\"></font></p>");
			html.Append("        </td>");
			html.Append("    </tr>");
			html.Append("    <tr>");
			html.Append("        <td width=\"329\"><font size=\"2\" face=\"Arial\">Pages with nothing to do</font><font size=\"2\"></font></td>");
			html.Append("        <td width=\"82\">");
			html.Append("            <p align=\"center\"><font size=\"2\" face=\"Arial\">" + num_pages_with_nothing_to_do + "</font><font size=\"2\"></font></p>");
			html.Append("        </td>");
			html.Append("    </tr>");
            html.Append("    <tr>");
			html.Append("        <td width=\"329\"><font size=\"2\" face=\"Arial\">Pages with things to do</font><font size=\"2\"></font></td>");
			html.Append("        <td width=\"82\">");
			html.Append("            <p align=\"center\"><font size=\"2\" face=\"Arial\">" + num_pages_with_things_to_do + "</font><font size=\"2\"></font></p>");
			html.Append("        </td>");
			html.Append("    </tr>");
			html.Append("    <tr>");
			html.Append("        <td width=\"329\"><font size=\"2\" face=\"Arial\">Non-critical tasks needing to be done</font><font size=\"2\"></font></td>");
			html.Append("        <td width=\"82\">");
			html.Append("            <p align=\"center\"><font size=\"2\" face=\"Arial\">" + task_count + "</font><font size=\"2\"></font></p>");
			html.Append("        </td>");
			html.Append("    </tr>");
			html.Append("    <tr>");
			html.Append("        <td width=\"329\"><font size=\"2\" face=\"Arial\">Critical tasks needing to be done</font><font size=\"2\"></font></td>");
			html.Append("        <td width=\"82\">");
			html.Append("            <p align=\"center\"><font size=\"2\" face=\"Arial\">" + critical_task_count + "</font><font size=\"2\"></font></p>");
			html.Append("        </td>");
			html.Append("    </tr>");
			html.Append("    <tr>");
			html.Append("        <td width=\"329\"><font size=\"2\" face=\"Arial\">Average tasks per page</font><font size=\"2\"></font></td>");
			html.Append("        <td width=\"82\">");
			html.Append("            <p align=\"center\"><font size=\"2\" face=\"Arial\">"+avg_task.ToString("F2")+"</font><font size=\"2\"></font></p>");
			html.Append("        </td>");
			html.Append("    </tr>");
			html.Append("</table>");
			html.Append(Environment.NewLine);
			html.Append("<p align=\"center\"><br><a href=\"#Top\"><font size=\"2\" face=\"Arial\" color=\"navy\">Return to Top of Report</font></a></p>");
			html.Append(Environment.NewLine);

			return html.ToString();
		}
		/// <summary>
		/// Writes the date, the site name and a contents list that links to each section and to
		/// every page's breakdown anchor, with each page's combined task count.
		/// </summary>
		private static string createHeader(PrinevikDBWebSite ws, Hashtable criticalTaskCount, Hashtable taskCount)
		{
			StringBuilder html = new StringBuilder(500);

			html.Append("<a name=\"Top\"></a>");
			html.Append(Environment.NewLine);
			html.Append("<hr>");
			html.Append(Environment.NewLine);
			// "MMM" gives the month abbreviation of the current culture.
			html.Append("<H2 style=\"FONT-FAMILY: Verdana, Tahoma\" align=center><font size=\"2\" face=\"Arial\">Site To Do List - " + DateTime.Today.ToString("MMM dd yyyy") + "</font><font face=\"Arial\"></font></H2>");
			html.Append(Environment.NewLine);
			html.Append("<H2 style=\"FONT-FAMILY: Verdana, Tahoma\" align=center><b><font size=\"5\" face=\"Arial\">" + ws.Name + "</font></b></H2>");
			html.Append(Environment.NewLine);
			html.Append("<hr>");
			html.Append(Environment.NewLine);
			html.Append("<p><b><font size=\"4\" face=\"Arial\"><i>Contents of Report</i></font></b></p>");
			html.Append(Environment.NewLine);
			html.Append("<p><font size=\"3\" face=\"Arial\" color=\"black\">Part 1 - </font><a href=\"#Summary\">" + "<font size=\"3\" face=\"Arial\" color=\"navy\">Summary</font></a></p>");
			html.Append(Environment.NewLine);
			html.Append("<p><font size=\"3\" face=\"Arial\" color=\"black\">Part 2 - </font><a href=\"#Status\">" + "<font size=\"3\" face=\"Arial\" color=\"navy\">Page Status</font></a></p>");
			html.Append(Environment.NewLine);
			html.Append("<p><font size=\"3\" face=\"Arial\" color=\"black\">Part 3 - </font><a href=\"#Breakdown\">" + "<font size=\"3\" face=\"Arial\" color=\"navy\">Page Breakdown</font></a>");
			
			// The count shown is non-critical plus critical tasks, each 0 when the page has no
			// entry.
			foreach (PrinevikDBWebPage wp in ws.WebPages)
				html.Append("<br>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;- <a href=\"#Breakdown" + wp.KeyTable + "\">" + "<font size=\"3\" face=\"Arial\" color=\"navy\">" + wp.Title + " (" + (getTaskCount(taskCount,wp) + getTaskCount(criticalTaskCount,wp)) + " tasks)</font></a>");
			
			html.Append("</p>");
			html.Append(Environment.NewLine);

			return html.ToString();
		}

		/// <summary>
		/// The ContainsKey check matters because the Hashtable indexer returns null for a missing
		/// key, and unboxing null to int would throw.
		/// </summary>
		private static int getTaskCount(Hashtable taskCount, PrinevikDBWebPage wp)
		{
			if (taskCount.ContainsKey(wp))
				return (int)taskCount[wp];
			else	
				return 0;
		}

		/// <summary>
		/// Builds a checkbox table of failed checks for one page and increments the caller's
		/// counters. It returns "" when nothing failed, or a closed table early when keywords are
		/// missing.
		/// </summary>
		private static string getPageTodoHtml(PrinevikDBWebPage page, ref int numberOfCriticals, ref int numberOfNonCriticals)
		{
			StringBuilder html = new StringBuilder(1000);
			html.Append("<table width=100% cellspacing=0 cellpadding=5 border=0 style='COLOR: black; MARGIN-TOP: 5px; FONT-SIZE: xx-small; BACKGROUND-COLOR: white; FONT-FAMILY: Verdana, Tahoma;'>");
			html.Append(Environment.NewLine);

			// Check for a description
			if (page.SitemapDescription.Length == 0)
			{
				// A missing description always counts as critical here, without consulting an SEO
				// setting.
				html.Append(getErrorDescRow("Needs a description",true));
				numberOfCriticals++;
			}

			// Check for keywords
			if (page.MetaKeywords.Length == 0 )
			{
				html.Append(getErrorDescRow("Needs keywords",true));
				// Every later check depends on the main keyphrase taken from the keywords, so the
				// table is closed and returned now. A "Needs a description" row may already be in
				// it.
				html.Append("</table>");
				numberOfCriticals++;
				return html.ToString() ;
			}

			// get the Main Keyphrase, which is the first entry in the Keywords list
			string cfword = page.MetaKeywords.Trim().Replace(Environment.NewLine,",") ;
			int index = cfword.IndexOf(",");
			if (index>-1)
				cfword = cfword.Substring(0,index);
			cfword = cfword.ToLower();
			
			// Check for a title frequency
			SEOData seocount = new SEOData((page.WebSite.LinkTitle + " - " + page.Title).ToLower(),cfword,"Title");
			PrinevikDBSEOSetting seoRule = PrinevikDBSEOSetting.getValueFor(EnumSettingType.TITLE_KEYWORD_COUNT);
			// Each failing rule goes through the setting overload of getErrorDescRow, which picks
			// the counter from the rule's Critical flag.
			if(seocount.Frequency < seoRule.Value)
				html.Append(getErrorDescRow(seoRule,ref numberOfCriticals,ref numberOfNonCriticals));
			
			// Check for a description frequency
			seocount = new SEOData(page.SitemapDescription.Trim().ToLower(),cfword,"Description");
			seoRule = PrinevikDBSEOSetting.getValueFor(EnumSettingType.DESCRIPTION_KEYWORD_COUNT);
			if(seocount.Frequency < seoRule.Value)
				html.Append(getErrorDescRow(seoRule,ref numberOfCriticals,ref numberOfNonCriticals));
			
			// Check for a description Wordcount
			seoRule = PrinevikDBSEOSetting.getValueFor(EnumSettingType.DESCRIPTION_LENGTH_MIN);
			if(seocount.WordCount < seoRule.Value)
				html.Append(getErrorDescRow(seoRule,ref numberOfCriticals,ref numberOfNonCriticals));
			
			// Check for a description Wordcount
			seoRule = PrinevikDBSEOSetting.getValueFor(EnumSettingType.DESCRIPTION_LENGTH_MAX);
			if(seocount.WordCount > seoRule.Value)
				html.Append(getErrorDescRow(seoRule,ref numberOfCriticals,ref numberOfNonCriticals));
			
			// Check for a keywords frequency
			string wordstolookat = page.MetaKeywords.ToLower() ;
			// the keywords may have a comma delimiter so replace it with spaces
			wordstolookat = wordstolookat.Replace(", "," ").Replace(",", " ");
			seocount = new SEOData(wordstolookat.Trim(),cfword,"Keywords");
			seoRule = PrinevikDBSEOSetting.getValueFor(EnumSettingType.KEYWORDS_KEYWORD_COUNT);
			if(seocount.Frequency < seoRule.Value)
				html.Append(getErrorDescRow(seoRule,ref numberOfCriticals,ref numberOfNonCriticals));
			
			// Check for a keywords Wordcount
			seoRule = PrinevikDBSEOSetting.getValueFor(EnumSettingType.KEYWORDS_LENGTH_MIN);
			if(seocount.WordCount < seoRule.Value)
				html.Append(getErrorDescRow(seoRule,ref numberOfCriticals,ref numberOfNonCriticals));
			
			// Check for a keywords Wordcount
			seoRule = PrinevikDBSEOSetting.getValueFor(EnumSettingType.KEYWORDS_LENGTH_MAX);
			if(seocount.WordCount > seoRule.Value)
				html.Append(getErrorDescRow(seoRule,ref numberOfCriticals,ref numberOfNonCriticals));
			
			// Analysis reads the preview file from PreviewFolder, which is why getTodoHtml
			// rebuilds the previews before building the report.
			PrinevikSEOAnalyse analyse = new PrinevikSEOAnalyse(XSPData.PrinevikData.the.PreviewFolder +  page.getHtmlFileName());
			
			// Check for a headers number of tags
			int numOfHeaders = analyse.find.Headers.Count ;
			// The header count rule compares the number of header tags found, not their text.
			seoRule = PrinevikDBSEOSetting.getValueFor(EnumSettingType.HEADER_COUNT);
			if(numOfHeaders < seoRule.Value)
				html.Append(getErrorDescRow(seoRule,ref numberOfCriticals,ref numberOfNonCriticals));
			
			HtmlHeaderSpec header ;
			string wordsinheader="";
			// All header texts are lower-cased and joined with spaces so the keyphrase frequency
			// is counted across every header at once.
			for (int i=0;i < numOfHeaders ; i++)
			{
				header = (HtmlHeaderSpec)analyse.find.Headers[i];
				string headtext = header.TEXT.ToLower() ;
				wordsinheader += headtext + " ";
			}
			
			// Check for a header frequency
			seocount = new SEOData(wordsinheader,cfword,"All Headers");
			seoRule = PrinevikDBSEOSetting.getValueFor(EnumSettingType.HEADER_KEYWORD_COUNT);
			if(seocount.Frequency < seoRule.Value)
				html.Append(getErrorDescRow(seoRule,ref numberOfCriticals,ref numberOfNonCriticals));
			
			// The same variable is reused to collect the lower-cased alt texts of all images for
			// the image keyphrase check.
			wordsinheader="";
			HtmlImageSpec img;
			for (int i=0;i < analyse.find.Images.Count ; i++)
			{
				img = (HtmlImageSpec)analyse.find.Images[i];
				string alt = img.ALT.ToLower() ;
				wordsinheader += alt + " ";
			}
			
			// Check for an image description frequency
			seocount = new SEOData(wordsinheader,cfword,"All Images");
			seoRule = PrinevikDBSEOSetting.getValueFor(EnumSettingType.ALT_TAG_KEYWORD_COUNT);
			if(seocount.Frequency < seoRule.Value)
				html.Append(getErrorDescRow(seoRule,ref numberOfCriticals,ref numberOfNonCriticals));
			
			// Check for Top Third Keyphrase Density
			string plaintxt = analyse.PlainText ;
			// Integer division takes the first third of the plain text; for example 1000
			// characters gives Substring(0, 333). Empty text gives an empty substring.
			int length = plaintxt.Length;
			length = length/3;
			string topthirdtext = plaintxt.Substring(0,length );
			
			seocount = new SEOData(topthirdtext,cfword,"Top Third");
			seoRule = PrinevikDBSEOSetting.getValueFor(EnumSettingType.TOP_THIRD_KEYWORD_DENSITY);
			// The density is multiplied by 100 before it is compared with the rule's value.
			if(seocount.Density.Float*100 < seoRule.Value)
				html.Append(getErrorDescRow(seoRule,ref numberOfCriticals,ref numberOfNonCriticals));

			// Check for the total page density
			seocount = new SEOData(plaintxt,cfword,"Total");
			seoRule = PrinevikDBSEOSetting.getValueFor(EnumSettingType.BODY_KEYWORD_DENSITY);
			if(seocount.Density.Float*100 < seoRule.Value)
				html.Append(getErrorDescRow(seoRule,ref numberOfCriticals,ref numberOfNonCriticals));
			
			// Check for range of number of words in page
			seoRule = PrinevikDBSEOSetting.getValueFor(EnumSettingType.BODY_LENGTH_MIN);
			if(seocount.WordCount < seoRule.Value)
				html.Append(getErrorDescRow(seoRule,ref numberOfCriticals,ref numberOfNonCriticals));

			seoRule = PrinevikDBSEOSetting.getValueFor(EnumSettingType.BODY_LENGTH_MAX);
			if(seocount.WordCount > seoRule.Value)
				html.Append(getErrorDescRow(seoRule,ref numberOfCriticals,ref numberOfNonCriticals));

			// With no failures the open table is discarded and "" is returned; createBreakdown
			// then adds no row for the page anyway.
			if (numberOfCriticals + numberOfNonCriticals>0)
				html.Append("</table>");
			else
				return "";
            				
			return html.ToString();
		}

		/// <summary>
		/// Increments the critical or non-critical counter according to the rule's Critical flag,
		/// then renders the rule's error text as a row.
		/// </summary>
		private static string getErrorDescRow(PrinevikDBSEOSetting seoRule,ref int numberOfCriticals,ref int numberOfNonCriticals)
		{
			if (seoRule.Critical)
				numberOfCriticals++;
			else
				numberOfNonCriticals++;

			return getErrorDescRow(seoRule.ErrorText,seoRule.Critical);
		}
		
		/// <summary>
		/// Each row holds an unnamed checkbox and the trimmed error text, plus criticalDesc when
		/// critical is true.
		/// </summary>
		private static string getErrorDescRow(string err, bool critical)
		{
			if (critical)
				return "<tr><td><INPUT type=checkbox>&nbsp;" + err.Trim() + criticalDesc + "</td></tr>";
			return "<tr><td><INPUT type=checkbox>&nbsp;" + err.Trim() + "</td></tr>";
		}
		#endregion
	}
}
