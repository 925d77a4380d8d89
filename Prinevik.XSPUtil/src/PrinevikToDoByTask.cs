/*
 * Builds an HTML to-do report for a web site that lists, for each task, the pages that still fail
 * it. There are two built-in checks, for empty meta keywords and empty sitemap description, plus
 * one task per PrinevikDBSEOSetting. getTodoHtml rebuilds the page previews and then calls
 * createBreakdown first, because only it runs the per-page checks and fills the shared pageCount
 * table that createHeader, createSummary and createStatus read afterwards. pageCount maps a task
 * (a string for a built-in check, a setting object otherwise) to its number of failing pages, and
 * it holds only tasks with at least one. Parsed preview pages are kept in the static analHash
 * across the tasks of one report.
 */
using System;
using System.Collections;
using Prinevik.XSPData.Entity;
using Prinevik.XSPData;
using System.Text;

namespace Prinevik.XSPUtil{
	/// <summary>
	/// Has only static members and keeps state in the static analHash, so parsed pages carry over
	/// from one task to the next until getTodoHtml clears them.
	/// </summary>
	public abstract class PrinevikToDoByTask
	{
		//constants
		private const string DESCRIPTION_NEEDED="Page Needs A Description";
        private const string KEYWORDS_NEEDED="Page Needs Keywords";

		//static variables
		private static Hashtable analHash=new Hashtable();


		//methods (private)
		private static string getErrorDescRow(string err){
			// Produces one report row with an unchecked checkbox followed by the trimmed text.
			// Callers pass a page title, and the text is placed in the cell as it stands.
			return "<tr><td><INPUT type=checkbox>&nbsp;"+err.Trim()+"</td></tr>";
		}

		//methods (public)
		public static string getTodoHtml(PrinevikDBWebSite site, PrinevikPreviewBuilderX uc_WebPage){
			try{
				
				frmLoading.ShowMessage("Building Todo List","Building Files",false);
				// Rebuilds the preview files before any analysis, because getTaskTodoHtml parses
				// each page's HTML file from the preview folder.
				uc_WebPage.callStaticRebuildPreviews(site);
				// The previews were just rebuilt, so analyses from an earlier report are stale.
				analHash.Clear();
				// Shared result table: createBreakdown writes it and the other three parts only
				// read it.
				Hashtable pageCount=new Hashtable();
				frmLoading.UpdateMessage("Creating Breakdown");
				// Must run before the other parts. With an empty pageCount the header would list
				// no sub-entries, the summary would count every task as done and the status table
				// would have no rows.
				string breakdown = createBreakdown(site,pageCount);
				frmLoading.UpdateMessage("Creating Headers");
				string header    = createHeader   (site,pageCount);
				frmLoading.UpdateMessage("Creating Summary");
				string summary   = createSummary  (site,pageCount);
				frmLoading.UpdateMessage("Creating Status");
				string status    = createStatus   (site,pageCount);
				frmLoading.HideMessage();
				return header+summary+status+breakdown;
			}catch(Exception){
				frmLoading.HideMessage();
				return "";
			}
		}

		
		/// <summary>
		/// Emits Part 3, one table section per task that has failing pages, and records each such
		/// task's page count in pageCount. Tasks with no failing pages produce no HTML and get no
		/// entry.
		/// </summary>
		private static string createBreakdown(PrinevikDBWebSite ws, Hashtable pageCount){
			StringBuilder sb=new StringBuilder(500);
			sb.Append("<a name=\"Breakdown\"></a>");
			sb.Append(Environment.NewLine);
			sb.Append("<hr>");
			sb.Append(Environment.NewLine);
			sb.Append("<p><b><font size=\"4\" face=\"Arial\"><i>Part 3 - Task Breakdown</i></font></b></p>");
			sb.Append(Environment.NewLine);
            sb.Append("<p><font size=\"2\" face=\"Arial\">The following is a breakdown of the pages that need doing for each task.</font></p>");
			sb.Append(Environment.NewLine);
			sb.Append("<p></p>");
			sb.Append(Environment.NewLine);
			sb.Append("<table border=\"1\" width=\"100%\" cellspacing=\"0\" bordercolordark=\"white\" bordercolorlight=\"black\">");
			sb.Append(Environment.NewLine);
			// Cloned so the two built-in string tasks can be inserted without altering the list
			// that All() returns. Both inserts go to index 0, so the order becomes the keywords
			// task, the description task, then the settings in All() order.
			ArrayList tasks=(ArrayList)PrinevikDBSEOSetting.All().Clone();
			tasks.Insert(0,DESCRIPTION_NEEDED);
			tasks.Insert(0,KEYWORDS_NEEDED);

			foreach(object o in tasks){
				int perTaskCount=0;
				// perTaskCount starts at zero and goes up by one for every failing page; the
				// returned HTML is empty when it stays zero.
				string html=getTaskTodoHtml(o,ws.WebPages, ref perTaskCount);
        if (perTaskCount > 0){
					// The key is the task object itself, a string or a setting, which is how the
					// getPageCount overloads find it later.
					pageCount[o]=perTaskCount;
					sb.Append(html);
					sb.Append(Environment.NewLine);
				}
			}
			sb.Append("</table>");
			sb.Append(Environment.NewLine);
            sb.Append("<p align=\"center\"><br><a href=\"#Top\"><font size=\"2\" face=\"Arial\" color=\"navy\">Return to Top of Report</font></a></p>");
			sb.Append(Environment.NewLine);
			return sb.ToString();
		}



		/// <summary>
		/// Emits Part 2, a three-column table of task, criticality and failing page count. It has
		/// one row per task present in pageCount, in the same keywords, description, settings order
		/// as the breakdown.
		/// </summary>
		private static string createStatus(PrinevikDBWebSite ws, Hashtable pageCount){
			StringBuilder sb=new StringBuilder(500);
			sb.Append("<a name=\"Status\"></a>");
			sb.Append(Environment.NewLine);
			sb.Append("<hr>");
			sb.Append(Environment.NewLine);
			sb.Append("<p><b><font size=\"4\" face=\"Arial\"><i>Part 2 - Task Status</i></font></b></p>");
			sb.Append(Environment.NewLine);
			sb.Append("<p></p>");
			sb.Append(Environment.NewLine);
			sb.Append("<table border=\"1\" width=\"100%\" cellspacing=\"0\" bordercolordark=\"white\" bordercolorlight=\"black\">");
			sb.Append("<tr>");
			sb.Append("<td width=\"244\" bgcolor=\"navy\">");
			sb.Append(Environment.NewLine);
			sb.Append("<p align=\"center\"><b><font size=\"1\" face=\"Arial\" color=\"white\">Task</font></b><font size=\"1\"></font></p>");
			sb.Append("</td>");
			sb.Append("<td width=\"181\" bgcolor=\"navy\">");
			sb.Append(Environment.NewLine);
			sb.Append("<p align=\"center\"><b><font size=\"1\" face=\"Arial\" color=\"white\">Status</font></b></p>");
			sb.Append("</td>");
			sb.Append("<td width=\"126\" bgcolor=\"navy\">");
			sb.Append(Environment.NewLine);
			sb.Append("<p align=\"center\"><b><font size=\"1\" face=\"Arial\" color=\"white\">Pages</font></b></p>");
			sb.Append("</td>");
			sb.Append("</tr>");

			ArrayList tasks=(ArrayList)PrinevikDBSEOSetting.All().Clone();
			tasks.Insert(0,DESCRIPTION_NEEDED);
			tasks.Insert(0,KEYWORDS_NEEDED);
			
			
			foreach(object o in tasks){
				int count=0;
				PrinevikDBSEOSetting s=null;
				// Built-in string tasks keep this default and are always shown as critical; a
				// setting uses its own Critical flag.
				bool critical=true;
				if (o is string){
					count=getPageCount(pageCount,(string)o);
					// Tasks with no failing pages are skipped, so no row is written for them.
					if (count==0) continue;
					sb.Append("<tr height=\"40\">");
					sb.Append("<td width=\"244\" valign=\"middle\">");
					// The link target is "Breakdown" plus the task name, which must match the
					// anchor name getTaskTodoHtml writes for that task.
					sb.Append("<p><a href=\"#Breakdown");
					sb.Append(o);
					sb.Append("\"><font size=\"2\" face=\"Arial\" color=\"navy\">");
					sb.Append(o);
				}else{
					s=(PrinevikDBSEOSetting)o;
					critical=s.Critical;
					count=getPageCount(pageCount,s);
					if(count==0) continue;
					sb.Append("<tr height=\"40\">");
					sb.Append("<td width=\"244\" valign=\"middle\">");
					sb.Append("<p><a href=\"#Breakdown");
					// For a setting, the anchor uses KeyTable while the link text below uses
					// ErrorText.
					sb.Append(s.KeyTable);
					sb.Append("\"><font size=\"2\" face=\"Arial\" color=\"navy\">");
					sb.Append(s.ErrorText);
				}
				sb.Append("</font></a></p>");
				sb.Append("</td>");
				sb.Append("<td width=\"181\" valign=\"middle\">");
				sb.Append(Environment.NewLine);
				if (count==0)
					sb.Append("<p><font size=\"2\" face=\"Arial\">Nothing to do</font></p>");
				else if(critical)
					sb.Append("<p><font size=\"2\" face=\"Arial\" color=\"Red\">Critical Task</font></p>");
				else
					sb.Append("<p><font size=\"2\" face=\"Arial\">Non-Critical Task</font></p>");

				sb.Append("</td>");
				sb.Append("<td width=\"111\" valign=\"middle\">");
				sb.Append(Environment.NewLine);
				sb.Append("<p align=\"center\"><font size=\"2\" face=\"Arial\">");
				sb.Append(count);
				sb.Append("</font></p>");
				sb.Append("</td>");
				sb.Append("</tr>");
			}
			sb.Append("</table>");
			sb.Append(Environment.NewLine);
            sb.Append("<p align=\"center\"><br><a href=\"#Top\"><font size=\"2\" face=\"Arial\" color=\"navy\">Return to Top of Report</font></a></p>");
			sb.Append(Environment.NewLine);
			return sb.ToString();
		}
		

		/// <summary>
		/// Emits Part 1: total pages, the counts of tasks with and without failing pages, and the
		/// failing page totals split into critical and non-critical.
		/// </summary>
		private static string createSummary(PrinevikDBWebSite ws, Hashtable pageCount){
			StringBuilder sb=new StringBuilder(500);
			int critical=0, noncritical=0;
			// Here the built-in tasks are appended rather than inserted; the order does not matter
			// because this list is only counted.
			ArrayList tasks=(ArrayList)PrinevikDBSEOSetting.All().Clone();
			tasks.Add(DESCRIPTION_NEEDED);
			tasks.Add(KEYWORDS_NEEDED);

			int nonOutStanding=tasks.Count;
			ArrayList outStanding=new ArrayList();

			foreach(object o in pageCount.Keys){
				// String keys, the built-in tasks, always count as critical. The sums add page
				// counts, not tasks: keywords with 4 failing pages plus a critical setting with 2
				// give critical 6.
				if (o is string || ((PrinevikDBSEOSetting)o).Critical)
					critical+=(int)pageCount[o];
				else
					noncritical+=(int)pageCount[o];
				// Remove depends on the pageCount keys being equal to the objects in this clone.
				// Both come from PrinevikDBSEOSetting.All().
				tasks.Remove(o);
				outStanding.Add(o);
			}
			// Whatever was not removed had no entry in pageCount. Example: 10 settings plus the 2
			// built-ins make 12 tasks, and with 3 keys in pageCount this gives 9 tasks without and
			// 3 with outstanding pages.
			int notOutstandingCount=tasks.Count;
			int outstandingCount=outStanding.Count;
			sb.Append("<a name=\"Summary\"></a>");
			sb.Append(Environment.NewLine);
			sb.Append("<hr>");
			sb.Append(Environment.NewLine);
			sb.Append("<p><b><font size=\"4\" face=\"Arial\"><i>Part 1 - Summary</i></font></b></p>");
			sb.Append(Environment.NewLine);
			sb.Append("<p><font size=\"2\" face=\"Arial\">The following is a brief summary of the tasks that still need to be completed for this web site.</font><font size=\"2\"></font></p>");
			sb.Append(Environment.NewLine);
			sb.Append("<table border=\"1\" cellspacing=\"0\" bordercolordark=\"white\" bordercolorlight=\"black\" width=\"421\">");
			sb.Append("    <tr>");
			sb.Append("        <td width=\"329\"><font size=\"2\" face=\"Arial\">Total Pages in website</font><font size=\"2\"></font></td>");
			sb.Append("        <td width=\"82\">");
			sb.Append("            <p align=\"center\"><font size=\"2\" face=\"Arial\">");
			// Counts every page of the site, whether or not it fails a task.
			sb.Append(ws.WebPages.Count);
			sb.Append("</font><font size=\"2\"></font></p>");
			sb.Append("        </td>");
			sb.Append("    </tr>");
			sb.Append("    <tr>");
			sb.Append("        <td width=\"329\"><font size=\"2\" face=\"Arial\">Tasks with no outstanding pages</font><font size=\"2\"></font></td>");
			sb.Append("        <td width=\"82\">");
			sb.Append("            <p align=\"center\"><font size=\"2\" face=\"Arial\">");
			sb.Append(notOutstandingCount);
			sb.Append("</font><font size=\"2\"></font></p>");
			sb.Append("        </td>");
			sb.Append("    </tr>");
			sb.Append("    <tr>");
			sb.Append("        <td width=\"329\"><font size=\"2\" face=\"Arial\">Tasks with outstanding pages</font><font size=\"2\"></font></td>");
			sb.Append("        <td width=\"82\">");
			sb.Append("            <p align=\"center\"><font size=\"2\" face=\"Arial\">");
			sb.Append(outstandingCount);
			sb.Append("</font><font size=\"2\"></font></p>");
			sb.Append("        </td>");
			sb.Append("    </tr>");
			sb.Append("    <tr>");
			sb.Append("        <td width=\"329\"><font size=\"2\" face=\"Arial\">Non-critical tasks needing to be done</font><font size=\"2\"></font></td>");
			sb.Append("        <td width=\"82\">");
			sb.Append("            <p align=\"center\"><font size=\"2\" face=\"Arial\">");
			sb.Append(noncritical);
			sb.Append("</font><font size=\"2\"></font></p>");
			sb.Append("        </td>");
			sb.Append("    </tr>");
			sb.Append("    <tr>");
			sb.Append("        <td width=\"329\"><font size=\"2\" face=\"Arial\">Critical tasks needing to be done</font><font size=\"2\"></font></td>");
			sb.Append("        <td width=\"82\">");
			sb.Append("            <p align=\"center\"><font size=\"2\" face=\"Arial\">");
			sb.Append(critical);
			sb.Append("</font><font size=\"2\"></font></p>");
			sb.Append("        </td>");
			sb.Append("    </tr>");
			sb.Append("</table>");
			sb.Append(Environment.NewLine);
            sb.Append("<p align=\"center\"><br><a href=\"#Top\"><font size=\"2\" face=\"Arial\" color=\"navy\">Return to Top of Report</font></a></p>");
			sb.Append(Environment.NewLine);
			return sb.ToString();
		
		}
		/// <summary>
		/// Emits the top anchor, a dated title with the site name, and a contents table linking to
		/// the three parts. Under Part 3 it adds an indented sub-entry for each task that has
		/// failing pages.
		/// </summary>
		private static string createHeader(PrinevikDBWebSite ws, Hashtable pageCount){
			StringBuilder sb=new StringBuilder(500);
			
			sb.Append("<a name=\"Top\"></a>");
			sb.Append(Environment.NewLine);
			sb.Append("<hr>");
			sb.Append(Environment.NewLine);
			sb.Append("<H2 style=\"FONT-FAMILY: Verdana, Tahoma\" align=center><font size=\"2\" face=\"Arial\">Site To Do List - ");
			// Today's date in the MMM dd yyyy pattern, with the month abbreviation taken from the
			// current culture.
			sb.Append(DateTime.Today.ToString("MMM dd yyyy"));
			sb.Append("</font><font face=\"Arial\"></font></H2>");
			sb.Append(Environment.NewLine);
			sb.Append("<H2 style=\"FONT-FAMILY: Verdana, Tahoma\" align=center><b><font size=\"5\" face=\"Arial\">");
			sb.Append(ws.Name);
			sb.Append("</font></b></H2>");
			sb.Append(Environment.NewLine);
			sb.Append("<hr>");
			sb.Append(Environment.NewLine);
			sb.Append("<p><b><font size=\"4\" face=\"Arial\"><i>Contents of Report</i></font></b></p>");
			sb.Append(Environment.NewLine);
			sb.Append("<table cellpadding=1 cellspacing=0 border=0><tr><td colspan=2><font size=\"3\" face=\"Arial\" color=\"black\">Part 1 - </font><a href=\"#Summary\"><font size=\"3\" face=\"Arial\" color=\"navy\">Summary</font></a></td></tr>");
            sb.Append(Environment.NewLine);
			sb.Append("<tr><td colspan=2><font size=\"3\" face=\"Arial\" color=\"black\">Part 2 - </font><a href=\"#Status\"><font size=\"3\" face=\"Arial\" color=\"navy\">Task Status</font></a></td></tr>");
			sb.Append(Environment.NewLine);
			sb.Append("<tr><td colspan=2><font size=\"3\" face=\"Arial\" color=\"black\">Part 3 - </font><a href=\"#Breakdown\"><font size=\"3\" face=\"Arial\" color=\"navy\">Task Breakdown</font></a></td></tr>");
			// Built-in tasks are listed first, keywords before description, and each is always
			// tagged critical when it has pages.
			if(getPageCount(pageCount,KEYWORDS_NEEDED)>0){
				sb.Append("<tr><td>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;-</td><td>&nbsp;");
                if (getPageCount(pageCount, KEYWORDS_NEEDED) > 0)
					sb.Append("<font size=\"2\" face=\"Arial\" color=red><b>*CRITICAL*</b></font> ");
				sb.Append("<a href=\"#Breakdown");
				sb.Append(KEYWORDS_NEEDED);
				sb.Append("\"><font size=\"3\" face=\"Arial\" color=\"navy\">");
				sb.Append(KEYWORDS_NEEDED);
				sb.Append(" (");
				sb.Append(getPageCount(pageCount,KEYWORDS_NEEDED));
				sb.Append(" pages)</font></a></td></tr>");
			}

			if(getPageCount(pageCount,DESCRIPTION_NEEDED)>0){
				sb.Append("<tr><td>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;-</td><td>&nbsp;");
                if (getPageCount(pageCount, DESCRIPTION_NEEDED) > 0)
					sb.Append("<font size=\"2\" face=\"Arial\" color=red><b>*CRITICAL*</b></font> ");
				sb.Append("<a href=\"#Breakdown");
				sb.Append(DESCRIPTION_NEEDED);
				sb.Append("\"><font size=\"3\" face=\"Arial\" color=\"navy\">");
				sb.Append(DESCRIPTION_NEEDED);
				sb.Append(" (");
                sb.Append(getPageCount(pageCount, DESCRIPTION_NEEDED));
                sb.Append(" pages)</font></a></td></tr>");
            }
		
			// Settings follow in All() order. Only those with failing pages get a line, and only
			// critical ones get the tag.
			foreach(PrinevikDBSEOSetting s in PrinevikDBSEOSetting.All()){
				if(getPageCount(pageCount,s)>0){
					sb.Append("<tr><td>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;-</td><td>&nbsp;");
                    if (s.Critical && getPageCount(pageCount, s) > 0)
						sb.Append("<font size=\"2\" face=\"Arial\" color=red><b>*CRITICAL*</b></font> ");
					sb.Append("<a href=\"#Breakdown");
					// Uses KeyTable so the link matches the anchor getTaskTodoHtml writes for this
					// setting.
					sb.Append(s.KeyTable);
					sb.Append("\"><font size=\"3\" face=\"Arial\" color=\"navy\">");
					sb.Append(s.ErrorText);
					sb.Append(" (");
					sb.Append(getPageCount(pageCount,s));
					sb.Append(" pages)</font></a></td></tr>");
				}
			}
			
			sb.Append("</table>");
			sb.Append(Environment.NewLine);
			
			return sb.ToString();
		}
		
		/// <summary>
		/// Looks up a setting task's page count. A missing key means the task had no failing pages,
		/// so 0 is returned instead of unboxing the null a Hashtable gives for an absent key.
		/// </summary>
		private static int getPageCount(Hashtable taskCount, PrinevikDBSEOSetting seo){
			if (taskCount.ContainsKey(seo))
				return (int)taskCount[seo];
			else
				return 0;
		}
		/// <summary>
		/// Same lookup for the built-in string tasks. String keys compare by value, so the
		/// constants find the entries createBreakdown stored.
		/// </summary>
		private static int getPageCount(Hashtable taskCount, string seo){
			if (taskCount.ContainsKey(seo))
				return (int)taskCount[seo];
			else
				return 0;
		}

		/// <summary>
		/// Checks every page against one task and returns that task's breakdown section, raising
		/// pageCount by one for each failing page. The section is a navy heading row with the
		/// anchor, followed by a nested table with one checkbox row per failing page title. It
		/// returns an empty string when no page fails, so the caller drops it.
		/// </summary>
		private static string getTaskTodoHtml(object o, ArrayList webpages, ref int pageCount){
			StringBuilder sb=new StringBuilder(1000);

			// Calling Equals on the constant handles both kinds of task object: a setting never
			// equals the string, so settings fall through to the last branch.
			if(KEYWORDS_NEEDED.Equals(o)){
				sb.Append("<tr>");
				sb.Append("<td colspan=\"2\" bgcolor=\"navy\"><a name=\"Breakdown");
				sb.Append(KEYWORDS_NEEDED);
				sb.Append("\"></a>");
				sb.Append(Environment.NewLine);
				sb.Append("<p align=\"center\"><b><font size=\"3\" face=\"Arial\" color=\"white\">");
				sb.Append(KEYWORDS_NEEDED);
				sb.Append("</font></b></p>");
				sb.Append("</td>");
				sb.Append("</tr>");
				sb.Append("<td width=\"50\" bgcolor=\"white\" style=\"border-right:none\">");
				sb.Append("&nbsp;</td>");
				sb.Append("<td bgcolor=\"white\">");
				sb.Append(Environment.NewLine);
				sb.Append("<table width=95% cellspacing=0 cellpadding=5 border=0 style='COLOR: black; MARGIN-TOP: 5px; FONT-SIZE: xx-small; BACKGROUND-COLOR: white; FONT-FAMILY: Verdana, Tahoma;'>");
				sb.Append(Environment.NewLine);
			
				foreach(PrinevikDBWebPage wp in webpages)
					if (wp.MetaKeywords.Trim().Length==0){
						sb.Append(getErrorDescRow(wp.Title));
						pageCount=pageCount+1;
					}

				if (pageCount>0){
					sb.Append("</table><br>");
					sb.Append("</td>");
					sb.Append("</tr>");
    				return sb.ToString();
				}else
					return "";

			}else if(DESCRIPTION_NEEDED.Equals(o)){
				sb.Append("<tr>");
				sb.Append("<td colspan=\"2\" bgcolor=\"navy\"><a name=\"Breakdown");
				sb.Append(DESCRIPTION_NEEDED);
				sb.Append("\"></a>");
				sb.Append(Environment.NewLine);
				sb.Append("<p align=\"center\"><b><font size=\"3\" face=\"Arial\" color=\"white\">");
				sb.Append(DESCRIPTION_NEEDED);
				sb.Append("</font></b></p>");
				sb.Append("</td>");
				sb.Append("</tr>");
				sb.Append("<td width=\"50\" bgcolor=\"white\" style=\"border-right:none\">");
				sb.Append("&nbsp;</td>");
				sb.Append("<td bgcolor=\"white\">");
				sb.Append(Environment.NewLine);
				sb.Append("<table width=95% cellspacing=0 cellpadding=5 border=0 style='COLOR: black; MARGIN-TOP: 5px; FONT-SIZE: xx-small; BACKGROUND-COLOR: white; FONT-FAMILY: Verdana, Tahoma;'>");
				sb.Append(Environment.NewLine);
			
				// A page fails this task when its sitemap description is empty after trimming.
				foreach(PrinevikDBWebPage wp in webpages)
                    if (wp.SitemapDescription.Trim().Length == 0){
						sb.Append(getErrorDescRow(wp.Title));
						pageCount=pageCount+1;
					}

				if (pageCount>0){
					sb.Append("</table><br>");
					sb.Append("</td>");
					sb.Append("</tr>");
					return sb.ToString();
				}else
					return "";
			}else{
				// Any other object is treated as a setting.
				PrinevikDBSEOSetting seo=(PrinevikDBSEOSetting)o;
				sb.Append("<tr>");
				sb.Append("<td colspan=\"2\" bgcolor=\"navy\"><a name=\"Breakdown");
				sb.Append(seo.KeyTable);
				sb.Append("\"></a>");
				sb.Append(Environment.NewLine);
				sb.Append("<p align=\"center\"><b><font size=\"3\" face=\"Arial\" color=\"white\">");
				sb.Append(seo.ErrorText);
				sb.Append("</font></b></p>");
				sb.Append("</td>");
				sb.Append("</tr>");
				sb.Append("<td width=\"50\" bgcolor=\"white\" style=\"border-right:none\">");
				sb.Append("&nbsp;</td>");
				sb.Append("<td bgcolor=\"white\">");
				sb.Append(Environment.NewLine);
				sb.Append("<table width=95% cellspacing=0 cellpadding=5 border=0 style='COLOR: black; MARGIN-TOP: 5px; FONT-SIZE: xx-small; BACKGROUND-COLOR: white; FONT-FAMILY: Verdana, Tahoma;'>");
				sb.Append(Environment.NewLine);
			
				foreach(PrinevikDBWebPage wp in webpages){
					// Pages without keywords are skipped for every setting task because there is
					// no keyword to measure; they appear under the keywords task instead.
					if (wp.MetaKeywords.Trim().Length==0)
						continue;
	
					// The primary keyword is the first entry of the meta keywords: line breaks
					// become commas and the text is cut at the first comma. Example: "Red Shoes,
					// boots" with "sandals" on the next line gives "Red Shoes", which is
					// lowercased below to "red shoes".
					string keywords=wp.MetaKeywords.Trim().Replace(Environment.NewLine,",");
					int comma=keywords.IndexOf(",");
					if (comma>-1)
						keywords=keywords.Substring(0,comma);
					keywords=keywords.ToLower();
					string metaKeywords=wp.MetaKeywords.ToLower();
					// The full keyword list is lowercased with commas turned into spaces, so "Red
					// Shoes, boots,sandals" becomes "red shoes boots sandals"; line breaks are
					// left in place here.
					metaKeywords=metaKeywords.Replace(", "," ").Replace(","," ");

					SEOData match=null;
					PrinevikDBSEOSetting wanted=null;

					// This first pass handles the settings that are measured on page fields alone.
					// Each case ends with continue, which moves to the next page and so skips the
					// preview parse below. Other setting types fall out of this switch and go on
					// to the parse.
					switch(seo.EnumSettingType){
						case EnumSettingType.TITLE_KEYWORD_COUNT:{
							// The text checked is the site's LinkTitle, " - " and the page title,
							// lowercased to match the lowercased keyword.
							match=new SEOData((wp.WebSite.LinkTitle+" - "+wp.Title).ToLower(),keywords,"Title");
							// The threshold is looked up with getValueFor by setting type rather
							// than read from seo itself.
							wanted=PrinevikDBSEOSetting.getValueFor(EnumSettingType.TITLE_KEYWORD_COUNT);
							// The page fails when the keyword's Frequency is below the setting's
							// Value.
							if (match.Frequency<wanted.Value){
								sb.Append(getErrorDescRow(wp.Title));
								pageCount=pageCount+1;
							}
							continue;
						}
						case EnumSettingType.DESCRIPTION_KEYWORD_COUNT:{
							match=new SEOData(wp.SitemapDescription.Trim().ToLower(),keywords,"Description");
							wanted=PrinevikDBSEOSetting.getValueFor(EnumSettingType.DESCRIPTION_KEYWORD_COUNT);
							if (match.Frequency<wanted.Value){
								sb.Append(getErrorDescRow(wp.Title));
								pageCount=pageCount+1;
							}
							continue;
						}
						case EnumSettingType.DESCRIPTION_LENGTH_MIN:{
							match=new SEOData(wp.SitemapDescription.Trim().ToLower(),keywords,"Description");
							wanted=PrinevikDBSEOSetting.getValueFor(EnumSettingType.DESCRIPTION_LENGTH_MIN);
							// The length checks compare WordCount: MIN fails below Value and MAX
							// fails above it, so a count equal to Value passes both.
							if (match.WordCount<wanted.Value){
								sb.Append(getErrorDescRow(wp.Title));
								pageCount=pageCount+1;
							}
							continue;
						}
						case EnumSettingType.DESCRIPTION_LENGTH_MAX:{
							match=new SEOData(wp.SitemapDescription.Trim().ToLower(),keywords,"Description");
							wanted=PrinevikDBSEOSetting.getValueFor(EnumSettingType.DESCRIPTION_LENGTH_MAX);
							if (match.WordCount>wanted.Value){
								sb.Append(getErrorDescRow(wp.Title));
								pageCount=pageCount+1;
							}
							continue;
						}
						case EnumSettingType.KEYWORDS_KEYWORD_COUNT:{
							// The keyword is counted in the comma-free keyword list built above.
							match=new SEOData(metaKeywords.Trim(),keywords,"Keywords");
							wanted=PrinevikDBSEOSetting.getValueFor(EnumSettingType.KEYWORDS_KEYWORD_COUNT);
							if (match.Frequency<wanted.Value){
								sb.Append(getErrorDescRow(wp.Title));
								pageCount=pageCount+1;
							}
							continue;
						}
						case EnumSettingType.KEYWORDS_LENGTH_MIN:{
							match=new SEOData(metaKeywords.Trim(),keywords,"Keywords");
							wanted=PrinevikDBSEOSetting.getValueFor(EnumSettingType.KEYWORDS_LENGTH_MIN);
							if (match.WordCount<wanted.Value){
								sb.Append(getErrorDescRow(wp.Title));
								pageCount=pageCount+1;
							}
							continue;
						}
						case EnumSettingType.KEYWORDS_LENGTH_MAX:{
							match=new SEOData(metaKeywords.Trim(),keywords,"Keywords");
							wanted=PrinevikDBSEOSetting.getValueFor(EnumSettingType.KEYWORDS_LENGTH_MAX);
							if (match.WordCount>wanted.Value){
								sb.Append(getErrorDescRow(wp.Title));
								pageCount=pageCount+1;
							}
							continue;
						}
					};

					//parse the webpage now
					PrinevikSEOAnalyse seoPage=null;
					// Parsed pages are cached in a static table keyed by page, so a page is parsed
					// once across all tasks of one report.
					if (analHash[wp]  !=null){
						seoPage = (PrinevikSEOAnalyse)analHash[wp];
					}else{
						// The file read is the preview rebuilt at the start of getTodoHtml, at
						// PreviewFolder plus the page's HTML file name.
						seoPage = new PrinevikSEOAnalyse(PrinevikData.the.PreviewFolder+wp.getHtmlFileName());
						analHash[wp]=seoPage;
					}

					// Both values are read for every parsed page, whichever case below applies.
					int headerCount=seoPage.find.Headers.Count;
					string plainText=seoPage.PlainText;
				
					// This second pass handles the settings that need the parsed page. break
					// leaves only the switch, and the loop then moves to the next page. A setting
					// type matched by neither switch adds no failing pages.
					switch(seo.EnumSettingType){
						case EnumSettingType.HEADER_COUNT:{
							wanted=PrinevikDBSEOSetting.getValueFor(EnumSettingType.HEADER_COUNT);
							if (headerCount<wanted.Value){
								sb.Append(getErrorDescRow(wp.Title));
								pageCount=pageCount+1;
							}
							break;
						}
						case EnumSettingType.HEADER_KEYWORD_COUNT:{
							// Header texts are lowercased and joined with trailing spaces so the
							// keyword is counted over all headers at once.
							string allHeaders="";
							for (int i=0;i<headerCount;i++){
								HtmlHeaderSpec spec=(HtmlHeaderSpec)seoPage.find.Headers[i];
								string head=spec.TEXT.ToLower();
								allHeaders=allHeaders+head+" ";
							}
							match=new SEOData(allHeaders,keywords,"All Headers");
							wanted=PrinevikDBSEOSetting.getValueFor(EnumSettingType.HEADER_KEYWORD_COUNT);
							if (match.Frequency<wanted.Value){
								sb.Append(getErrorDescRow(wp.Title));
								pageCount=pageCount+1;
							}
							break;
						}
						case EnumSettingType.ALT_TAG_KEYWORD_COUNT:{
							string allAlt="";
							// Image ALT texts are lowercased and joined the same way, so the
							// keyword is counted over all images together.
							for (int i=0;i<seoPage.find.Images.Count;i++){
								HtmlImageSpec  alt=(HtmlImageSpec)seoPage.find.Images[i];
								string ht=alt.ALT.ToLower();
								allAlt=allAlt+ht+" ";
							}
							match=new SEOData(allAlt,keywords,"All Images");
							wanted=PrinevikDBSEOSetting.getValueFor(EnumSettingType.ALT_TAG_KEYWORD_COUNT);
							if (match.Frequency<wanted.Value){
								sb.Append(getErrorDescRow(wp.Title));
								pageCount=pageCount+1;
							}
							break;
						}
						case EnumSettingType.TOP_THIRD_KEYWORD_DENSITY:{
							// Integer division: 1000 characters of plain text give len 333 and the
							// first 333 characters, while text shorter than 3 characters gives an
							// empty string.
							int len=plainText.Length/3;
							string top=(plainText.Substring(0,len));
							match=new SEOData(top,keywords,"Top Third");
							wanted=PrinevikDBSEOSetting.getValueFor(EnumSettingType.TOP_THIRD_KEYWORD_DENSITY);
							// Density.Float is scaled by 100, so Value is read as a percentage: a
							// density of 0.025 becomes 2.5 and fails against a Value of 3.
							if (match.Density.Float*100<wanted.Value){
								sb.Append(getErrorDescRow(wp.Title));
								pageCount=pageCount+1;
							}
							break;
						}
						case EnumSettingType.BODY_KEYWORD_DENSITY:{
							// Density over the whole plain text, with the same percentage
							// comparison as the top third.
							match=new SEOData(plainText,keywords,"Total");
							wanted=PrinevikDBSEOSetting.getValueFor(EnumSettingType.BODY_KEYWORD_DENSITY);
							if (match.Density.Float*100<wanted.Value){
								sb.Append(getErrorDescRow(wp.Title));
								pageCount=pageCount+1;
							}
							break;
						}
						case EnumSettingType.BODY_LENGTH_MIN:{
							// The body length checks use WordCount of the whole plain text, with
							// MIN failing below Value and MAX failing above it.
							match=new SEOData(plainText,keywords,"Total");
							wanted=PrinevikDBSEOSetting.getValueFor(EnumSettingType.BODY_LENGTH_MIN);
							if (match.WordCount<wanted.Value){
								sb.Append(getErrorDescRow(wp.Title));
								pageCount=pageCount+1;
							}
							break;
						}
						case EnumSettingType.BODY_LENGTH_MAX:{
							match=new SEOData(plainText,keywords,"Total");
							wanted=PrinevikDBSEOSetting.getValueFor(EnumSettingType.BODY_LENGTH_MAX);
							if (match.WordCount>wanted.Value){
								sb.Append(getErrorDescRow(wp.Title));
								pageCount=pageCount+1;
							}
							break;
						}
					};
				}

				// Closes the nested table and the task's row only when at least one page failed.
				if (pageCount>0){
					sb.Append("</table><br>");
					sb.Append("</td>");
					sb.Append("</tr>");
					return sb.ToString();
				}else
					return "";
			}
		}
	}
}
