/*
 * Builds HTML overview reports as strings, either for a whole project or for one web site, using
 * StringBuilder and table-and-font markup. For a project, getProjectOverview writes the report
 * header, a contents list, project details and a list of sites. The caller then adds a navy banner
 * and a getSiteOverview section for each site. For a single site, the public overload writes its
 * own header and contents and then adds the same getSiteOverview section. The sections are joined
 * by in-page anchors: "top", "Details", "Websites", the bare site KeyTable,
 * "SiteDetails"/"WebPages" plus the site KeyTable, and "p" plus the page KeyTable. Every href must
 * match one of these names exactly. Entity text is appended as stored; the only change is that
 * line breaks are replaced.
 */
using System;
using System.Linq;
using System.Text;

using Prinevik.XSPData.Entity;

namespace Prinevik.XSPUtil 
{
    /// <summary>
    /// Has only static members and is abstract, so it is never instantiated; callers use the two
    /// public getOverviewHtml overloads.
    /// </summary>
    public abstract class PrinevikOverview 
    {
        /// <summary>
        /// Produces the full project report: first the project header and lists, then one section
        /// per site in proj.WebSites order, so the "#"+KeyTable links written by getProjectOverview
        /// find their anchors further down.
        /// </summary>
        public static string getOverviewHtml(PrinevikDBProject proj) 
        {
            // 500 is only the starting capacity; the builder grows as needed, and reports with
            // many pages go well past it.
            StringBuilder sb = new StringBuilder(500);

            sb.Append(getProjectOverview(proj));

            foreach (PrinevikDBWebSite site in proj.WebSites) 
            {
                // The anchor name is the bare site KeyTable, which must match the "#"+KeyTable
                // hrefs in getProjectOverview's contents and Part 2 lists; page anchors carry a
                // "p" prefix, so they stay distinct from these.
                sb.Append("<a name=\"");
                sb.Append(site.KeyTable);
                sb.Append("\"></a>" +
                        "<table border=\"0\" width=\"100%\">");

                sb.Append("<tr>" + 
                        "<td align=\"center\" bgcolor=\"navy\">" + 
                        "<b><font size=\"4\" face=\"Arial\" color=\"white\"><i>Web Site - ");
                sb.Append(site.Name);
                sb.Append("</i></font></b>" + 
                        "</td>" + 
                        "</tr>");

                // The banner table is closed before the site section, because getSiteOverview
                // opens its own outer table.
                sb.Append("</table><br>");
                sb.Append(Environment.NewLine);

                sb.Append(getSiteOverview(site));

                sb.Append("<br>");
                sb.Append(Environment.NewLine);
            }

            return sb.ToString();
        }




        /// <summary>
        /// Produces a report for one site without any project parts; it writes its own "top"
        /// anchor, because the "Return to Top of Report" link that getSiteOverview emits at its end
        /// points there.
        /// </summary>
        public static string getOverviewHtml(PrinevikDBWebSite site) 
        {
            StringBuilder sb = new StringBuilder(500);

            sb.Append("<a name=\"top\"></a>" +
                        "<hr>");
            sb.Append(Environment.NewLine);

            sb.Append("<H2 style=\"FONT-FAMILY: Verdana, Tahoma\" align=center><font size=\"2\" face=\"Arial\">" +
                        "Web Site Overview Report - ");
            // DateTime.Today is the local date with no time, formatted with the current culture as
            // a two-digit day, abbreviated month name and four-digit year.
            sb.Append(DateTime.Today.ToString("dd MMM yyyy"));
            sb.Append("</font><font face=\"Arial\"></font></H2>");
            sb.Append(Environment.NewLine);

            sb.Append("<H2 style=\"FONT-FAMILY: Verdana, Tahoma\" align=center><b><font size=\"5\" face=\"Arial\">");
            sb.Append(site.Name);
            sb.Append("</font></b></H2>");
            sb.Append(Environment.NewLine);

            sb.Append("<hr>");
            sb.Append(Environment.NewLine);

            sb.Append("<p><b><font size=\"4\" face=\"Arial\"><i>Contents of Report</i></font></b></p>");
            sb.Append(Environment.NewLine);

            // This href must match the anchor written at the start of getSiteOverview; for a site
            // whose KeyTable renders as 7, both give "SiteDetails7".
            sb.Append("<p><font face=\"Arial\" color=\"black\">Part 1 - </font><a href=\"#SiteDetails");
            sb.Append(site.KeyTable);
            sb.Append("\"><font face=\"Arial\" color=\"navy\">Web Site Details</font></a></p>");
            sb.Append(Environment.NewLine);

            // Targets the "WebPages"+KeyTable anchor that getSiteOverview places in the spacer row
            // just above the pages list.
            sb.Append("<p><font face=\"Arial\" color=\"black\">Part 2 - </font><a href=\"#WebPages");
            sb.Append(site.KeyTable);
            sb.Append("\"><font face=\"Arial\" color=\"navy\">Web Pages in this Site</font></a></p>" +
                        "<hr>");

            // The site section follows the closing <hr> directly and supplies both Part 1 and Part
            // 2 of the contents above.
            sb.Append(getSiteOverview(site));

            return sb.ToString();
        }






        /// <summary>
        /// Shared by both public overloads. It writes one outer three-column table of label/value
        /// rows separated by spacer rows. Its last row's value cell holds the page index and a
        /// nested detail table for each page. That cell and the outer table stay open until the
        /// closing markup near the end.
        /// </summary>
        static string getSiteOverview(PrinevikDBWebSite site) 
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<a name=\"SiteDetails" + site.KeyTable + "\"></a>" +
                        "<table border=\"0\" width=\"100%\">");
            sb.Append(Environment.NewLine);

            // Only this first row sets column widths (label, gap, value); later rows leave widths
            // out and follow this layout.
            sb.Append("    <tr>" +
                    "        <td width=\"122\" align=\"right\" valign=\"top\">" +
                    "            <p align=\"right\"><b><font size=\"2\" face=\"Arial\">Site Title</font></b></p>" +
                    "        </td>" +
                    "        <td width=\"5\"></td>" +
                    "        <td width=\"734\"><font size=\"2\" face=\"Arial\">");
            sb.Append(site.LinkTitle);
            sb.Append("</font></td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            // Spacer row spanning all three columns; the same markup separates every pair of
            // detail rows below.
            sb.Append("    <tr>" +
                    "        <td colspan=3 height=\"10\">&nbsp;</td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            sb.Append("    <tr>" +
                    "        <td align=\"right\" valign=\"top\">" +
                    "            <p align=\"right\"><b><font size=\"2\" face=\"Arial\">Site Description</font></b></p>" +
                    "        </td>" +
                    "        <td></td>" +
                    "        <td>" +
                    "<p><font size=\"2\" face=\"Arial\">");
            // Only exact Environment.NewLine sequences become <br>; Description must be non-null
            // or Replace throws.
            sb.Append(site.Description.Replace(Environment.NewLine, "<br>"));
            sb.Append("</font></p>" +
                    "        </td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            sb.Append("    <tr>" +
                    "        <td colspan=3 height=\"10\">&nbsp;</td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            sb.Append("    <tr>" +
                    "        <td align=\"right\" valign=\"top\">" +
                    "            <p align=\"right\"><b><font size=\"2\" face=\"Arial\">Number of<br>Web Pages</font></b></p>" +
                    "        </td>" +
                    "        <td></td>" +
                    "        <td><font size=\"2\" face=\"Arial\">");

            // Builds the extra-pages suffix for the page count. Each enabled page type adds its
            // label plus two spaces, except "Links Pages", which comes last with none. Trim
            // removes the trailing pair, and Replace turns the remaining pairs into ", ". Because
            // the labels contain only single spaces, only the separators are affected.
            string sPlus = "";
            // Plain assignment is enough here because sPlus starts empty and this is the first
            // label appended.
            if(site.PageLinkLocation_SiteMap != EnumPageLinkLocation.NOWHERE) sPlus = "Site Map  ";
            if(site.PageLinkLocation_Contact != EnumPageLinkLocation.NOWHERE) sPlus += "Contact Page  ";
            if(site.PageLinkLocation_Privacy != EnumPageLinkLocation.NOWHERE) sPlus += "Privacy Statement  ";
            if(site.PageLinkLocation_Links != EnumPageLinkLocation.NOWHERE) sPlus += "Links Pages";
            sPlus = sPlus.Trim().Replace("  ", ", ");

            // Example: with the site map and privacy pages enabled, sPlus is "Site Map, Privacy
            // Statement" at this point, and with PageCountNormal 12 the next lines produce "12 +
            // Site Map, Privacy Statement"; with none enabled the cell shows just "12".
            if(sPlus.Length > 0) sPlus = " + " + sPlus;

            sPlus = site.PageCountNormal.ToString() + sPlus;
            sb.Append(sPlus);

            sb.Append("</font></td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            sb.Append(" " +
                    "    <tr>" +
                    "        <td colspan=3 height=\"10\">&nbsp;</td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            sb.Append("    <tr>" +
                    "        <td align=\"right\" valign=\"top\">" +
                    "            <p align=\"right\"><b><font size=\"2\" face=\"Arial\">URL</font></b></p>" +
                    "        </td>" +
                    "        <td></td>" +
                    "        <td><font size=\"2\" face=\"Arial\">");
            // The root URL is written as plain text, not as a link.
            sb.Append(site.getRootUrl());
            sb.Append("</font></td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            sb.Append("    <tr>" +
                    "        <td colspan=3 height=\"10\">&nbsp;</td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            sb.Append("    <tr>" +
                    "        <td align=\"right\" valign=\"top\">" +
                    "            <p align=\"right\"><b><font size=\"2\" face=\"Arial\">Web Host</font></b></p>" +
                    "        </td>" +
                    "        <td></td>" +
                    "        <td><font size=\"2\" face=\"Arial\">");
            // PublishingDetail must be non-null for this row to render.
            sb.Append(site.PublishingDetail.HostName);
            sb.Append("</font></td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            sb.Append("    <tr>" +
                    "        <td colspan=3 height=\"10\">&nbsp;</td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            sb.Append("    <tr>" +
                    "        <td align=\"right\" valign=\"top\">" +
                    "            <p align=\"right\"><b><font size=\"2\" face=\"Arial\">Keywords</font></b></p>" +
                    "        </td>" +
                    "        <td></td>" +
                    "        <td>" +
                    "            <p><font size=\"2\" face=\"Arial\">");
            // Keywords stored one per line are shown as a comma-separated list; a value without
            // line breaks passes through unchanged.
            sb.Append(site.MetaKeywords.Replace(Environment.NewLine, ", "));
            sb.Append("</font></p>" +
                    "        </td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            sb.Append("    <tr>" +
                    "        <td colspan=3 height=\"10\">&nbsp;</td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            sb.Append("    <tr>" +
                    "        <td align=\"right\" valign=\"top\">" +
                    "            <p align=\"right\"><b><font size=\"2\" face=\"Arial\">Notes</font></b></p>" +
                    "        </td>" +
                    "        <td></td>" +
                    "        <td><font size=\"2\" face=\"Arial\">");
            sb.Append(site.Notes.Replace(Environment.NewLine, "<br>"));
            sb.Append("</font></td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            sb.Append("    <tr>" +
                    "        <td colspan=3 height=\"10\">&nbsp;</td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            sb.Append("    <tr>" +
                    "        <td align=\"right\" valign=\"top\">" +
                    "            <p align=\"right\"><b><font size=\"2\" face=\"Arial\">Date Created</font></b></p>" +
                    "        </td>" +
                    "        <td></td>" +
                    "        <td><font size=\"2\" face=\"Arial\">");
            sb.Append(site.getDtCreationDesc(false));
            sb.Append("</font></td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            sb.Append("    <tr>" +
                    "        <td colspan=3 height=\"10\">&nbsp;</td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            // The label markup is split across a line break that falls inside the "<font " tag,
            // just before its face attribute; HTML treats it as whitespace within the tag, so the
            // cell still parses.
            sb.Append("    <tr>" +
                    "        <td align=\"right\" valign=\"top\"><b><font size=\"2\" face=\"Arial\">Last " + 
                    "Published</font></b><font ");
            sb.Append(Environment.NewLine);

            sb.Append("face=\"Arial\"></font></td>" +
                    "        <td></td>" +
                    "        <td><font size=\"2\" face=\"Arial\">");
            sb.Append(site.getDtLastPublishedDesc(false));
            sb.Append("</font></td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            sb.Append("    <tr>" +
                    "        <td colspan=3 height=\"10\">&nbsp;</td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            // Same split-tag layout as the Last Published row above.
            sb.Append("    <tr>" +
                    "        <td align=\"right\" valign=\"top\"><b><font size=\"2\" face=\"Arial\">Last " + 
                    "Modified</font></b><font ");
            sb.Append(Environment.NewLine);

            sb.Append("face=\"Arial\"></font></td>" +
                    "        <td></td>" +
                    "        <td><font size=\"2\" face=\"Arial\">");
            sb.Append(site.getDtModifiedDesc(false));
            sb.Append("</font></td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            // The "WebPages"+KeyTable anchor sits in this spacer row so that the contents link in
            // the single-site report lands just above the pages list.
            sb.Append("    <tr>" +
                    "        <td colspan=3 height=\"10\"><a name=\"WebPages");
            sb.Append(site.KeyTable);
            sb.Append("\"></a>&nbsp;</td>" +
                    "    </tr>");
            sb.Append(Environment.NewLine);

            // This row's value cell is opened here and left open; the page index and all page
            // tables go inside it, and it is closed together with the outer table after the page
            // loop.
            sb.Append("<tr>" +
                    "<td align=\"right\" valign=\"top\"><font size=\"2\" face=\"Arial\"><b>Pages</b></font></td>" +
                    "<td>&nbsp;</td>" +
                    "<td>");
            sb.Append(Environment.NewLine);

            sb.Append("<p><font size=\"2\" face=\"Arial\">This web site is made up of the following pages</font><font size=\"2\"></font><br>");

            // Writes the index links; the second loop below writes the matching "p"+KeyTable
            // anchors in the same site.WebPages order. With no pages, only the intro and trailing
            // sentences appear.
            foreach(PrinevikDBWebPage page in site.WebPages) 
            { 
                // The "p" prefix keeps page anchors apart from site anchors, which use the bare
                // KeyTable or the SiteDetails/WebPages prefixes.
                sb.Append("<br><a href=\"#p");
                sb.Append(page.KeyTable);
                sb.Append("\"><font size=\"2\" face=\"Arial\" color=\"navy\">");
                sb.Append(page.Title);
                sb.Append("</font></a>");
            }

            sb.Append("</p>");
            sb.Append(Environment.NewLine);

            sb.Append("<p><font size=\"2\" face=\"Arial\">Details of each of these pages appear below.</font></p>");
            sb.Append(Environment.NewLine);

            // Each page gets its own bordered table nested inside the open value cell, preceded by
            // the anchor that the index link above points to.
            foreach(PrinevikDBWebPage page in site.WebPages) 
            { 

                sb.Append("<a name=\"p");
                sb.Append(page.KeyTable);
                sb.Append("\"></a>" +
                        "<br><table border=\"1\" width=\"100%\" cellspacing=\"0\" bordercolordark=\"white\" bordercolorlight=\"black\">");
                sb.Append(Environment.NewLine);

                sb.Append("<tr>" + 
                            "<td colspan=\"2\" bgcolor=\"navy\">" + 
                            "<p align=\"center\"><b><font size=\"2\" face=\"Arial\" color=\"white\">");
                sb.Append(page.Title);
                sb.Append("</font></b><font size=\"1\"></font></p>" + 
                            "</td>" + 
                            "</tr>");

                sb.Append("<tr>" + 
                            "<td width=\"209\"><b><font size=\"1\" face=\"Arial\">File Name</font></b><font size=\"1\"></font></td>" + 
                            "<td width=\"457\"><font size=\"1\" face=\"Arial\">");
                // The file name is taken from the page entity, not built here.
                sb.Append(page.getHtmlFileName());
                sb.Append("</font><font size=\"1\"></font></td>" + 
                            "</tr>");

                sb.Append("<tr>" + 
                            "<td width=\"209\" height=\"2\"><b><font size=\"1\" face=\"Arial\">Keywords</font></b><b><font size=\"1\" face=\"Arial\"></font></b></td>" + 
                            "<td width=\"457\" height=\"27\"><font size=\"1\" face=\"Arial\">");
                sb.Append(page.MetaKeywords.Replace(Environment.NewLine, ", "));
                sb.Append("</font></td>" + 
                            "</tr>");
            
                sb.Append("<tr>" + 
                            "<td width=\"209\" height=\"2\"><b><font size=\"1\" face=\"Arial\">Description</font></b><b><font size=\"1\" face=\"Arial\"></font></b></td>" + 
                            "<td width=\"457\" height=\"27\"><font size=\"1\" face=\"Arial\">");
                // Line breaks in the sitemap description become <br>, as with the site
                // description.
                sb.Append(page.SitemapDescription.Replace(Environment.NewLine, "<br>"));
                sb.Append("</font></td>" + 
                            "</tr>");

                sb.Append("<tr>" + 
                            "<td width=\"209\" height=\"2\"><font size=\"1\" face=\"Arial\"><b>Last Modified</b></font></td>" + 
                            "<td width=\"457\" height=\"27\"><font size=\"1\" face=\"Arial\">");
                // Only the date part of DtModified is shown, in the same day/month/year format as
                // the report header.
                sb.Append(page.DtModified.ToString("dd MMM yyyy"));
                sb.Append("</font></td>" + 
                            "</tr>");

                sb.Append("</table>");
            }


            // Closes the value cell and row opened before the page loop, and the outer table
            // opened at the start of this method.
            sb.Append("</td></tr></table>");
            sb.Append(Environment.NewLine);


            // Points to the "top" anchor written by the single-site overload or by
            // getProjectOverview; in a project report every site section links back to that same
            // single anchor.
            sb.Append("<p align=\"center\"><a href=\"#top\"><font size=\"2\" face=\"Arial\" " + 
                        "color=\"navy\">Return to Top of Report</font></a></p>");
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }



        /// <summary>
        /// Writes only the project-level part of the report: the header, the contents with one
        /// sub-link per site, Part 1 details and the Part 2 site list. The per-site sections that
        /// these links and the closing sentence refer to are appended afterwards by
        /// getOverviewHtml(proj).
        /// </summary>
        static string getProjectOverview(PrinevikDBProject proj) 
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<a name=\"top\"></a>" +
                        "<hr>");
            sb.Append(Environment.NewLine);

            sb.Append("<H2 style=\"FONT-FAMILY: Verdana, Tahoma\" align=center><font size=\"2\" face=\"Arial\">" +
                        "Project Overview Report - ");
            sb.Append(DateTime.Today.ToString("dd MMM yyyy"));
            sb.Append("</font><font face=\"Arial\"></font></H2>");
            sb.Append(Environment.NewLine);

            sb.Append("" +
                        "<H2 style=\"FONT-FAMILY: Verdana, Tahoma\" align=center><b><font size=\"5\" face=\"Arial\">");
            sb.Append(proj.Name);
            sb.Append("</font></b></H2>");
            sb.Append(Environment.NewLine);

            sb.Append("<hr>");
            sb.Append(Environment.NewLine);

            sb.Append("<p><b><font size=\"4\" face=\"Arial\"><i>Contents of Report</i></font></b></p>");
            sb.Append(Environment.NewLine);

            sb.Append("<p><font face=\"Arial\" color=\"black\">Part 1 - </font><a href=\"#Details\"><font " + 
                        "face=\"Arial\" color=\"navy\">Project Details</font></a></p>");
            sb.Append(Environment.NewLine);

            sb.Append("<p><font face=\"Arial\" color=\"black\">Part 2 - </font><a href=\"#Websites\"><font " + 
                        "face=\"Arial\" color=\"navy\">Web Sites in this Project</font></a>");

            // Each site appears as an indented sub-entry under Part 2, indented by a run of
            // non-breaking spaces, and linking to the bare-KeyTable anchor on that site's banner.
            foreach(PrinevikDBWebSite site in proj.WebSites) 
            { 
                sb.Append("<br><font face=\"Arial\" color=\"navy\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + 
                        "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;- </font>" + 
                        "<a href=\"#");
                sb.Append(site.KeyTable);
                sb.Append("\"><font face=\"Arial\" color=\"navy\">");
                sb.Append(site.Name);
                sb.Append("</font></a>");
            }

            sb.Append("</p>");
            sb.Append(Environment.NewLine);

            sb.Append("<a name=\"Details\"></a>" +
                        "<hr>");
            sb.Append(Environment.NewLine);

            sb.Append("<p><b><font size=\"4\" face=\"Arial\"><i>Part 1 - Project Details</i></font></b></p>");
            sb.Append(Environment.NewLine);

            sb.Append("<p><b><font size=\"2\" face=\"Arial\">Project Name: </font></b><font " + 
                        "size=\"2\" face=\"Arial\">");
            sb.Append(proj.Name);
            sb.Append("</font></p>");
            sb.Append(Environment.NewLine);

            sb.Append("<p><b><font size=\"2\" face=\"Arial\">Project Created: </font></b><font " + 
                        "size=\"2\" face=\"Arial\">");
            sb.Append(proj.DtGenerated.ToString("dd MMM yyyy"));
            sb.Append("</font></p>");
            sb.Append(Environment.NewLine);

            sb.Append("<p><b><font size=\"2\" face=\"Arial\">Project Last Modified: </font></b>" + 
                        "<font size=\"2\" face=\"Arial\">");
            sb.Append(proj.DtModified.ToString("dd MMM yyyy"));
            sb.Append("</font></p>");
            sb.Append(Environment.NewLine);

            sb.Append("<p><b><font size=\"2\" face=\"Arial\">Number of Web Sites in Project: </font>" +
                    "</b><font size=\"2\" face=\"Arial\">");
            // The count covers all of proj.WebSites, the same collection iterated by every loop in
            // this report.
            sb.Append(proj.WebSites.Count);
            sb.Append("</font></p>");
            sb.Append(Environment.NewLine);

            int iPagesNorm = 0;
            int iPagesAuto = 0;
            foreach(PrinevikDBWebSite site in proj.WebSites) 
            {
                iPagesNorm += site.PageCountNormal;
                iPagesAuto += site.PageCountAuto;
            }

            sb.Append("<p><b><font size=\"2\" face=\"Arial\">Total Number of Web Pages: </font></b>" + 
                        "<font size=\"2\" face=\"Arial\">");
            sb.Append(iPagesNorm);
            if(iPagesAuto > 0) 
            {
                sb.Append(" (including ");
                sb.Append(iPagesAuto);
                sb.Append(" auto-generated pages)");
            }
            sb.Append("</font></p>");
            sb.Append(Environment.NewLine);

            sb.Append("<p><b><font size=\"2\" face=\"Arial\">Project Level Keywords:</font></b>" + 
                        "<br><font size=\"2\" face=\"Arial\">");
            // Project keywords, like site keywords, turn from one per line into a comma-separated
            // list.
            sb.Append(proj.MetaKeyWords.Replace(Environment.NewLine, ", "));
            sb.Append("</font></p>");
            sb.Append(Environment.NewLine);

            sb.Append("<p><b><font size=\"2\" face=\"Arial\">Project Description:</font></b>" + 
                        "<br><font size=\"2\" face=\"Arial\">");
            // Description and Notes must be non-null; their line breaks become <br>.
            sb.Append(proj.Description.Replace(Environment.NewLine, "<br>"));
            sb.Append("</font></p>");
            sb.Append(Environment.NewLine);

            sb.Append("<p><b><font size=\"2\" face=\"Arial\">Project Notes:</font></b><br><font " + 
                        "size=\"2\" face=\"Arial\">");
            sb.Append(proj.Notes.Replace(Environment.NewLine, "<br>"));
            sb.Append("</font></p>");
            sb.Append(Environment.NewLine);

            sb.Append("" +
                    "<p align=\"center\"><a href=\"#top\"><font size=\"2\" face=\"Arial\" color=\"navy\">Return to Top of Report" + 
                    "</font></a></p>");
            sb.Append(Environment.NewLine);

            sb.Append("<a name=\"Websites\"></a>" +
                    "<hr>");
            sb.Append(Environment.NewLine);

            sb.Append("<p><b><font size=\"4\" face=\"Arial\"><i>Part 2 - Web Sites in this Project</i></font></b></p>");
            sb.Append(Environment.NewLine);

            sb.Append("<p><font size=\"2\" face=\"Arial\">The following web sites are in this project:</font><br>");

            // This list shows PageCountTotal, a different property from the PageCountNormal figure
            // shown in each site's page-count row.
            foreach(PrinevikDBWebSite site in proj.WebSites) 
            {

                // Each entry starts on its own source line; the visible line break comes from the
                // <br>.
                sb.Append(Environment.NewLine);
                sb.Append("<br><a href=\"#");
                sb.Append(site.KeyTable);
                sb.Append("\"><font size=\"2\" face=\"Arial\" color=\"navy\">");
                sb.Append(site.Name);
                sb.Append(" (");
                sb.Append(site.PageCountTotal);
                sb.Append(" pages)");
                sb.Append("</font></a>");
            }

            sb.Append("</p>");
            sb.Append(Environment.NewLine);

            // This sentence relies on the caller appending the site sections directly after this
            // method's output.
            sb.Append("<p><font size=\"2\" face=\"Arial\">Details of each of these sites appear below.</font></p>");
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }
    }
}
