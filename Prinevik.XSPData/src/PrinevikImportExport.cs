/*
 * Saves a website and its related records into one binary stream, and rebuilds a new website from
 * such a stream, for file export, file import and in-memory copy. WriteWebsite fixes the section
 * order: header, database version, site, design, publishing detail, scripts, affiliates, AdSense
 * accounts and units, external links, pages, nav bar categories and links, popups, redirects,
 * breadcrumb, and the site's data files. ReadWebsite must read those sections back in the same
 * order, and it skips the sections that older formats lack. Each imported record gets a new key,
 * so ReadWebsite keeps maps from stored keys to the new objects and rewrites the matching tags
 * inside HTML fields. ExportWebsite, ImportWebsite and CopyWebsite wrap these two methods with the
 * loading window and message boxes.
 */
using Skybound.VisualStyles;
using Prinevik.XSPData.Entity;
using System;
using System.Collections;
using System.Data.Common;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Prinevik.XSPData
{
	/// <summary>
	/// Has only static members. The state of an import lives in locals of ReadWebsite, but the
	/// shared lists PrinevikDBAffiliate.Affiliates and PrinevikDBAdSenseAccount.AdSenseAccounts are
	/// searched and appended to during an import.
	/// </summary>
	public class PrinevikImportExport
	{
		/// <summary>
		/// Header strings that open an export. ReadWebsite maps each one to a format number from 1
		/// to 6, and that number decides which sections it reads. WriteWebsite only ever writes
		/// VERSION_6.
		/// </summary>
		private const string VERSION_1 = "XSP_EXPORT_WEBSITE";
		private const string VERSION_2 = "XSP_EXPORT_WEBSITE_2";
		private const string VERSION_3 = "XSP_EXPORT_WEBSITE_3";
		private const string VERSION_4 = "XSP_EXPORT_WEBSITE_4";
		private const string VERSION_5 = "XSP_EXPORT_WEBSITE_5";
		private const string VERSION_6 = "XSP_EXPORT_WEBSITE_6";

		/// <summary>
		/// Asks whether publishing information goes into the export. Yes keeps it, No leaves it
		/// out, and Cancel returns without touching the file. Pages are always included on this
		/// path.
		/// </summary>
		public static void ExportWebsite(string filePath, PrinevikDBWebSite site)
		{
			bool exportDetails = true;
			DialogResult dialogResult = MessageBox.Show("Do you want to export the Publishing information?", "Export Publishing Details", MessageBoxButtons.YesNoCancel);
			if (dialogResult == DialogResult.Cancel)
			{
				return;
			}
			if (dialogResult == DialogResult.No)
			{
				exportDetails = false;
			}
			PrinevikImportExport.ExportWebsite(filePath, site, exportDetails, true);
		}

		/// <summary>
		/// Replaces filePath with a fresh file and writes the site into it. An exception from the
		/// delete, the stream or any record writer is shown in a box instead of being thrown. The
		/// finally block hides the loading window on both paths.
		/// </summary>
		public static void ExportWebsite(string filePath, PrinevikDBWebSite site, bool exportPublishingDetails, bool includePages)
		{
			frmLoading.ShowMessage("Exporting Website...", "Initializing...", false);
			try
			{
				try
				{
					// File.Delete does nothing when the file is absent, so a first export to a new
					// path does not fail here.
					File.Delete(filePath);
					using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
					{
						WriteWebsite(fileStream, site, exportPublishingDetails, includePages, false);
					}
					MessageBox.Show(new StringBuilder().Append("Your website has been successfuly exported to:").Append(Environment.NewLine).Append(filePath).Append(Environment.NewLine).Append("Click OK to continue").ToString(), "Export Successful");
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Export Failed");
				}
			}
			finally
			{
				frmLoading.HideMessage();
			}
		}

		/// <summary>
		/// Writes the full export format to stream. Disposing the BinaryWriter at the end also
		/// closes stream, so callers cannot write more to it afterwards. exportPublishingDetails
		/// goes to the publishing detail, affiliate and account writers. includePages set to false
		/// still writes empty sections. forCopy only changes how redirects are written.
		/// </summary>
		public static void WriteWebsite(Stream stream, PrinevikDBWebSite site, bool exportPublishingDetails, bool includePages, bool forCopy)
		{
			// These lists are fetched before any writing starts. The export carries exactly the
			// records in them, and on import each one is matched against existing records by link
			// URL or by ad client.
			ArrayList usedAffiliates = site.getUsedAffiliates();
			ArrayList usedAdsenseAccounts = site.getUsedAdsenseAccounts();
			using (BinaryWriter binaryWriter = new BinaryWriter(stream))
			{
				// The header comes first, then DatabaseVersion. For formats 5 and up, ReadWebsite
				// reads the version back as a 64-bit value and refuses a file newer than the
				// running database.
				binaryWriter.Write(VERSION_6);
				binaryWriter.Write(PrinevikData.the.DatabaseVersion);
				site.writeExternal(binaryWriter);
				site.SiteDesign.writeExternal(binaryWriter);
				site.PublishingDetail.writeExternal(binaryWriter, exportPublishingDetails);
				// Each collection is written as an Int32 count followed by that many records,
				// which is the shape the reader's loops expect.
				binaryWriter.Write(site.Scripts.Count);
				frmLoading.UpdateMessage("Exporting Scripts...");
				foreach (PrinevikDBScript prinevikDBScript in site.Scripts)
				{
					prinevikDBScript.writeExternal(binaryWriter);
				}
				binaryWriter.Write(usedAffiliates.Count);
				frmLoading.UpdateMessage("Exporting Affiliates...");
				foreach (PrinevikDBAffiliate prinevikDBAffiliate in usedAffiliates)
				{
					prinevikDBAffiliate.writeExternal(binaryWriter, exportPublishingDetails);
				}
				binaryWriter.Write(usedAdsenseAccounts.Count);
				frmLoading.UpdateMessage("Exporting AdSenses...");
				foreach (PrinevikDBAdSenseAccount prinevikDBAdSenseAccount in usedAdsenseAccounts)
				{
					prinevikDBAdSenseAccount.writeExternal(binaryWriter, exportPublishingDetails);
				}
				// AdSense units follow their accounts, so the reader can link each unit to an
				// account it has already read.
				binaryWriter.Write(site.AdSenses.Count);
				foreach (PrinevikDBAdSense prinevikDBAdSense in site.AdSenses)
				{
					prinevikDBAdSense.writeExternal(binaryWriter);
				}
				binaryWriter.Write(site.ExternalLinks.Count);
				foreach (PrinevikDBExternalLink prinevikDBExternalLink in site.ExternalLinks)
				{
					prinevikDBExternalLink.writeExternal(binaryWriter);
				}
				// The pages section holds five collections in this order, matching the five counts
				// written in the else branch.
				if (includePages)
				{
					binaryWriter.Write(site.WebPages.Count);
					frmLoading.UpdateMessage("Exporting WebPages...");
					foreach (PrinevikDBWebPage prinevikDBWebPage in site.WebPages)
					{
						prinevikDBWebPage.writeExternal(binaryWriter);
					}
					binaryWriter.Write(site.NavBarCategories.Count);
					foreach (PrinevikDBNavBarCategory prinevikDBNavBarCategory in site.NavBarCategories)
					{
						prinevikDBNavBarCategory.writeExternal(binaryWriter);
					}
					binaryWriter.Write(site.NavBarLinks.Count);
					foreach (PrinevikDBNavBarLink prinevikDBNavBarLink in site.NavBarLinks)
					{
						prinevikDBNavBarLink.writeExternal(binaryWriter);
					}
					binaryWriter.Write(site.Popups.Count);
					frmLoading.UpdateMessage("Exporting Popups...");
					foreach (PrinevikDBPopup prinevikDBPopup in site.Popups)
					{
						prinevikDBPopup.writeExternal(binaryWriter);
					}
					binaryWriter.Write(site.RedirectPages.Count);
					foreach (PrinevikDBRedirectPage prinevikDBRedirectPage in site.RedirectPages)
					{
						// For a copy, every redirect is written exactly as stored.
						if (forCopy)
						{
							prinevikDBRedirectPage.writeExternal(binaryWriter);
						}
						else if (prinevikDBRedirectPage.WebPage_Target != null && prinevikDBRedirectPage.WebPage_Target.WebSite != prinevikDBRedirectPage.WebSite)
						{
							// A target page on another site is not among the pages exported here.
							// Its full HTML path is therefore put into UrlRedirect just for this
							// write. The old target and URL are then put back, so the redirect in
							// memory is left as it was.
							PrinevikDBWebPage webPage_Target = prinevikDBRedirectPage.WebPage_Target;
							string urlRedirect = prinevikDBRedirectPage.UrlRedirect;
							prinevikDBRedirectPage.UrlRedirect = prinevikDBRedirectPage.WebPage_Target.getHtmlFullPath();
							prinevikDBRedirectPage.writeExternal(binaryWriter);
							prinevikDBRedirectPage.WebPage_Target = webPage_Target;
							prinevikDBRedirectPage.UrlRedirect = urlRedirect;
						}
						else
						{
							prinevikDBRedirectPage.writeExternal(binaryWriter);
						}
					}
				}
				else
				{
					// With pages left out, a zero count is written for each of pages, nav bar
					// categories, nav bar links, popups and redirects. This keeps the breadcrumb
					// and file sections where the reader expects them.
					binaryWriter.Write(0);
					binaryWriter.Write(0);
					binaryWriter.Write(0);
					binaryWriter.Write(0);
					binaryWriter.Write(0);
				}
				// The breadcrumb is written after the redirects. The reader only consumes it for
				// format 6.
				site.Breadcrumb.writeExternal(binaryWriter);
				// A missing directory is written as a count of 0. Otherwise each file is written
				// as its name, its 64-bit length and its raw bytes. Directory.GetFiles lists only
				// the top level of DataDir, so subfolders are not exported.
				if (!Directory.Exists(site.DataDir))
				{
					binaryWriter.Write(0);
				}
				else
				{
					string[] files = Directory.GetFiles(site.DataDir);
					binaryWriter.Write(files.Length);
					foreach (string path in files)
					{
						FileInfo fileInfo = new FileInfo(path);
						binaryWriter.Write(fileInfo.Name);
						binaryWriter.Write(fileInfo.Length);
						frmLoading.UpdateMessage(new StringBuilder().Append("Exporting ").Append(fileInfo.Name).Append("...").ToString());
						using (FileStream fileStream = new FileStream(path, FileMode.Open))
						{
							using (BinaryReader binaryReader = new BinaryReader(fileStream))
							{
								// ReadBytes takes an int, so the length is cast; the reader casts
								// the stored length the same way.
								byte[] value = binaryReader.ReadBytes((int)fileInfo.Length);
								binaryWriter.Write(value);
							}
						}
					}
				}
				frmLoading.UpdateMessage("Finalizing...");
			}
		}

		/// <summary>
		/// Opens filePath and rebuilds a website into project. The loading window is hidden before
		/// either message box is shown. On any exception, the message and stack trace go to the
		/// console, a failure box is shown, and null is returned, so callers must check for null.
		/// </summary>
		public static PrinevikDBWebSite ImportWebsite(string filePath, PrinevikDBProject project)
		{
			frmLoading.ShowMessage("Importing Website...", "Initializing...", false);
			PrinevikDBWebSite result;
			try
			{
				using (FileStream fileStream = new FileStream(filePath, FileMode.Open))
				{
					string message;
					PrinevikDBWebSite prinevikDBWebSite = PrinevikImportExport.ReadWebsite(fileStream, project, out message);
					frmLoading.HideMessage();
					MessageBox.Show(new StringBuilder().Append(message).Append(Environment.NewLine).Append("Click OK to continue").ToString(), "Import Successful.");
					result = prinevikDBWebSite;
				}
			}
			catch (Exception ex)
			{
				frmLoading.HideMessage();
				Console.WriteLine(ex.Message);
				Console.WriteLine(ex.StackTrace);
				MessageBox.Show(new StringBuilder().Append("Import Failed:").Append(Environment.NewLine).Append(ex.Message).ToString());
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Reads a stream written by WriteWebsite, or by an older format, and builds a new website.
		/// Records are saved as they are read, before the rest of the stream has been checked. msg
		/// reports whether shared AdSense accounts or affiliates were added. Closing the
		/// BinaryReader at the end also closes stream.
		/// </summary>
		private static PrinevikDBWebSite ReadWebsite(Stream stream, PrinevikDBProject project, out string msg)
		{
			// Each flag is set only when a new shared record is added, not when an imported record
			// maps onto an existing one. Together they pick the note appended to msg.
			bool adSenseImported = false;
			bool affiliatesImported = false;
			PrinevikDBWebSite result;
			using (BinaryReader binaryReader = new BinaryReader(stream))
			{
				// An unknown header leaves version at 0, which the check below rejects. The
				// version-5 test is skipped for it because 0 is less than 5.
				int version = 0;
				string header = binaryReader.ReadString();
				switch (header)
				{
					case VERSION_6:
						version = 6;
						break;
					case VERSION_5:
						version = 5;
						break;
					case VERSION_4:
						version = 4;
						break;
					case VERSION_3:
						version = 3;
						break;
					case VERSION_2:
						version = 2;
						break;
					case VERSION_1:
						version = 1;
						break;
				}
				// Only formats 5 and 6 carry the writer's database version. For example, a file
				// stamped 12 and read by a database at 11 throws before any record is created.
				if (version >= 5)
				{
					long exportVersion = binaryReader.ReadInt64();
					if (exportVersion > PrinevikData.the.DatabaseVersion)
					{
						throw new Exception(new StringBuilder().Append("This export is from a later version of XSite Pro.").Append(Environment.NewLine).Append("Please update XSite Pro to the latest version").ToString());
					}
				}
				if (version <= 0)
				{
					throw new Exception("Invalid File Format");
				}
				PrinevikDBWebSite prinevikDBWebSite = new PrinevikDBWebSite();
				// readExternal fills the fields, including the key stored in the file, and
				// assignKeyTable runs after it. Every record below follows the same pattern: read,
				// then assign, then link.
				prinevikDBWebSite.readExternal(binaryReader);
				prinevikDBWebSite.assignKeyTable();
				prinevikDBWebSite.Project = project;
				frmLoading.UpdateMessage("Reading Site Design...");
				PrinevikDBWebSiteDesign prinevikDBWebSiteDesign = new PrinevikDBWebSiteDesign();
				// Formats 1 and 2 use design layout 1, which has no nav bar sub spacing. It is set
				// to half the main spacing, so a spacing of 10 gives 5.
				if (version < 3)
				{
					prinevikDBWebSiteDesign.readExternal(binaryReader, 1);
					prinevikDBWebSiteDesign.NavBarSubSpacing = prinevikDBWebSiteDesign.NavBarSpacing / 2;
				}
				else
				{
					prinevikDBWebSiteDesign.readExternal(binaryReader);
				}
				prinevikDBWebSiteDesign.assignKeyTable();
				prinevikDBWebSiteDesign.WebSite = prinevikDBWebSite;
				prinevikDBWebSite.SiteDesign = prinevikDBWebSiteDesign;
				frmLoading.UpdateMessage("Reading Publishing Detail...");
				PrinevikDBPublishingDetail prinevikDBPublishingDetail = new PrinevikDBPublishingDetail();
				prinevikDBPublishingDetail.readExternal(binaryReader);
				prinevikDBPublishingDetail.assignKeyTable();
				prinevikDBPublishingDetail.WebSite = prinevikDBWebSite;
				prinevikDBWebSite.PublishingDetail = prinevikDBPublishingDetail;
				frmLoading.UpdateMessage("Reading Scripts...");
				// Keyed by the key stored in the file. The entry is made before assignKeyTable, so
				// the tag rewrite can pair that stored key with the KeyTable the script has
				// afterwards.
				Hashtable scriptMap = new Hashtable();
				int scriptCount = binaryReader.ReadInt32();
				for (int i = 0; i < scriptCount; i++)
				{
					PrinevikDBScript prinevikDBScript = new PrinevikDBScript();
					prinevikDBScript.readExternal(binaryReader);
					scriptMap[prinevikDBScript.KeyTable] = prinevikDBScript;
					prinevikDBScript.assignKeyTable();
					prinevikDBScript.WebSite = prinevikDBWebSite;
					prinevikDBWebSite.Scripts.Add(prinevikDBScript);
					prinevikDBScript.save();
				}
				frmLoading.UpdateMessage("Reading Affiliates...");
				// Maps each stored affiliate key to the affiliate that will be used. That is
				// either an existing affiliate with the same LinkUrl or the record just read. On a
				// match the record just read is dropped, and nothing is saved for it.
				Hashtable affiliateMap = new Hashtable();
				int affiliateCount = binaryReader.ReadInt32();
				for (int i = 0; i < affiliateCount; i++)
				{
					PrinevikDBAffiliate prinevikDBAffiliate = new PrinevikDBAffiliate();
					prinevikDBAffiliate.readExternal(binaryReader);
					// Imported is set on the record just read, but it only reaches the database
					// when no match is found.
					prinevikDBAffiliate.Imported = true;
					bool isNew = true;
					ArrayList affiliates = PrinevikDBAffiliate.Affiliates;
					if (affiliates.Count > 0)
					{
						foreach (PrinevikDBAffiliate existing in affiliates)
						{
							// string.Equals is an exact, case-sensitive comparison, so URLs that
							// differ only in case or by a trailing slash count as different
							// affiliates.
							if (existing.LinkUrl.Equals(prinevikDBAffiliate.LinkUrl))
							{
								affiliateMap[prinevikDBAffiliate.KeyTable] = existing;
								isNew = false;
								break;
							}
						}
					}
					if (isNew)
					{
						affiliateMap[prinevikDBAffiliate.KeyTable] = prinevikDBAffiliate;
						prinevikDBAffiliate.assignKeyTable();
						PrinevikDBAffiliate.Affiliates.Add(prinevikDBAffiliate);
						prinevikDBAffiliate.save();
						affiliatesImported = true;
					}
				}
				frmLoading.UpdateMessage("Reading AdSense...");
				Hashtable adSenseMap = new Hashtable();
				// Format 1 has no AdSense sections. In that case adSenseMap stays empty and no
				// AdSense tags are rewritten anywhere below.
				if (version >= 2)
				{
					Hashtable accountMap = new Hashtable();
					int accountCount = binaryReader.ReadInt32();
					for (int i = 0; i < accountCount; i++)
					{
						PrinevikDBAdSenseAccount prinevikDBAdSenseAccount = new PrinevikDBAdSenseAccount();
						prinevikDBAdSenseAccount.readExternal(binaryReader);
						prinevikDBAdSenseAccount.Imported = true;
						bool isNewAccount = true;
						ArrayList adSenseAccounts = PrinevikDBAdSenseAccount.AdSenseAccounts;
						// The selector dialog appears only when accounts exist but none has the
						// same GoogleAdClient. With an empty list, the record is added straight
						// away without asking.
						if (adSenseAccounts.Count > 0)
						{
							foreach (PrinevikDBAdSenseAccount existing in adSenseAccounts)
							{
								if (existing.GoogleAdClient.Equals(prinevikDBAdSenseAccount.GoogleAdClient))
								{
									accountMap[prinevikDBAdSenseAccount.KeyTable] = existing;
									isNewAccount = false;
									break;
								}
							}
							if (isNewAccount)
							{
								frmAdSenseAccountSelector frmAdSenseAccountSelector = new frmAdSenseAccountSelector();
								frmAdSenseAccountSelector.setAccountList(adSenseAccounts, prinevikDBAdSenseAccount);
								frmAdSenseAccountSelector.ShowDialog();
								// If the user picks an account, units carrying this stored key
								// point at that account. Closing without a choice leaves
								// isNewAccount true, so the record is then added as a new account.
								if (frmAdSenseAccountSelector.SelectedAccount != null)
								{
									accountMap[prinevikDBAdSenseAccount.KeyTable] = frmAdSenseAccountSelector.SelectedAccount;
									isNewAccount = false;
								}
								frmAdSenseAccountSelector.Dispose();
							}
						}
						if (isNewAccount)
						{
							accountMap[prinevikDBAdSenseAccount.KeyTable] = prinevikDBAdSenseAccount;
							prinevikDBAdSenseAccount.assignKeyTable();
							PrinevikDBAdSenseAccount.AdSenseAccounts.Add(prinevikDBAdSenseAccount);
							prinevikDBAdSenseAccount.save();
							adSenseImported = true;
						}
					}
					int adSenseCount = binaryReader.ReadInt32();
					for (int i = 0; i < adSenseCount; i++)
					{
						PrinevikDBAdSense prinevikDBAdSense = new PrinevikDBAdSense();
						prinevikDBAdSense.readExternal(binaryReader);
						adSenseMap[prinevikDBAdSense.KeyTable] = prinevikDBAdSense;
						// KeyAdSenseAccount is the stored account key. A key missing from
						// accountMap gives null from the Hashtable, so the unit ends up with no
						// account.
						prinevikDBAdSense.AdSenseAccount = (PrinevikDBAdSenseAccount)accountMap[prinevikDBAdSense.KeyAdSenseAccount];
						prinevikDBAdSense.assignKeyTable();
						prinevikDBAdSense.WebSite = prinevikDBWebSite;
						prinevikDBWebSite.AdSenses.Add(prinevikDBAdSense);
						prinevikDBAdSense.save();
					}
				}
				// The design and the site's contact, privacy and site map HTML get their tags
				// rewritten here, before the first site save. A script tag is <<SCRIPT_, then the
				// key as ten digits, then >>. For example, stored key 42 with new key 107 turns
				// <<SCRIPT_0000000042>> into <<SCRIPT_0000000107>>.
				frmLoading.UpdateMessage("Assigning Scripts, Adsense and Affiliates...");
				foreach (int oldKey in scriptMap.Keys)
				{
					PrinevikDBScript script = (PrinevikDBScript)scriptMap[oldKey];
					string oldTag = new StringBuilder().Append("<<SCRIPT_").Append(oldKey.ToString("D10", NumberFormatInfo.InvariantInfo)).Append(">>").ToString();
					string newTag = new StringBuilder().Append("<<SCRIPT_").Append(script.KeyTable.ToString("D10", NumberFormatInfo.InvariantInfo)).Append(">>").ToString();
					prinevikDBWebSiteDesign.BodyFooterTopHtml = prinevikDBWebSiteDesign.BodyFooterTopHtml.Replace(oldTag, newTag);
					prinevikDBWebSiteDesign.FooterTopHtml = prinevikDBWebSiteDesign.FooterTopHtml.Replace(oldTag, newTag);
					prinevikDBWebSiteDesign.HeaderHtml = prinevikDBWebSiteDesign.HeaderHtml.Replace(oldTag, newTag);
					prinevikDBWebSiteDesign.LeftTopHtml = prinevikDBWebSiteDesign.LeftTopHtml.Replace(oldTag, newTag);
					prinevikDBWebSiteDesign.RightHandHtml = prinevikDBWebSiteDesign.RightHandHtml.Replace(oldTag, newTag);
					prinevikDBWebSite.ContactHtml = prinevikDBWebSite.ContactHtml.Replace(oldTag, newTag);
					prinevikDBWebSite.PrivacyHtml = prinevikDBWebSite.PrivacyHtml.Replace(oldTag, newTag);
					prinevikDBWebSite.SiteMapHtml = prinevikDBWebSite.SiteMapHtml.Replace(oldTag, newTag);
				}
				// The old tag comes from createTag applied to the stored key. The new tag is the
				// Tag of the mapped affiliate, which may be an existing one, so matched links
				// point at the record already in the program.
				foreach (int oldKey in affiliateMap.Keys)
				{
					PrinevikDBAffiliate affiliate = (PrinevikDBAffiliate)affiliateMap[oldKey];
					string oldTag = PrinevikDBAffiliate.createTag(oldKey);
					string newTag = affiliate.Tag;
					prinevikDBWebSiteDesign.BodyFooterTopHtml = prinevikDBWebSiteDesign.BodyFooterTopHtml.Replace(oldTag, newTag);
					prinevikDBWebSiteDesign.FooterTopHtml = prinevikDBWebSiteDesign.FooterTopHtml.Replace(oldTag, newTag);
					prinevikDBWebSiteDesign.HeaderHtml = prinevikDBWebSiteDesign.HeaderHtml.Replace(oldTag, newTag);
					prinevikDBWebSiteDesign.LeftTopHtml = prinevikDBWebSiteDesign.LeftTopHtml.Replace(oldTag, newTag);
					prinevikDBWebSiteDesign.RightHandHtml = prinevikDBWebSiteDesign.RightHandHtml.Replace(oldTag, newTag);
					prinevikDBWebSite.ContactHtml = prinevikDBWebSite.ContactHtml.Replace(oldTag, newTag);
					prinevikDBWebSite.PrivacyHtml = prinevikDBWebSite.PrivacyHtml.Replace(oldTag, newTag);
					prinevikDBWebSite.SiteMapHtml = prinevikDBWebSite.SiteMapHtml.Replace(oldTag, newTag);
				}
				foreach (int oldKey in adSenseMap.Keys)
				{
					PrinevikDBAdSense adSense = (PrinevikDBAdSense)adSenseMap[oldKey];
					string oldTag = PrinevikDBAdSense.createTag(oldKey);
					string newTag = adSense.Tag;
					prinevikDBWebSiteDesign.BodyFooterTopHtml = prinevikDBWebSiteDesign.BodyFooterTopHtml.Replace(oldTag, newTag);
					prinevikDBWebSiteDesign.FooterTopHtml = prinevikDBWebSiteDesign.FooterTopHtml.Replace(oldTag, newTag);
					prinevikDBWebSiteDesign.HeaderHtml = prinevikDBWebSiteDesign.HeaderHtml.Replace(oldTag, newTag);
					prinevikDBWebSiteDesign.LeftTopHtml = prinevikDBWebSiteDesign.LeftTopHtml.Replace(oldTag, newTag);
					prinevikDBWebSiteDesign.RightHandHtml = prinevikDBWebSiteDesign.RightHandHtml.Replace(oldTag, newTag);
					prinevikDBWebSite.ContactHtml = prinevikDBWebSite.ContactHtml.Replace(oldTag, newTag);
					prinevikDBWebSite.PrivacyHtml = prinevikDBWebSite.PrivacyHtml.Replace(oldTag, newTag);
					prinevikDBWebSite.SiteMapHtml = prinevikDBWebSite.SiteMapHtml.Replace(oldTag, newTag);
				}
				// First site save. At this point the design and site HTML already carry the new
				// script, affiliate and AdSense tags.
				prinevikDBWebSite.save();
				frmLoading.UpdateMessage("Reading WebPages...");
				// External links need no key map, because nothing below looks them up by their
				// stored key.
				int externalLinkCount = binaryReader.ReadInt32();
				for (int i = 0; i < externalLinkCount; i++)
				{
					PrinevikDBExternalLink prinevikDBExternalLink = new PrinevikDBExternalLink();
					prinevikDBExternalLink.readExternal(binaryReader);
					prinevikDBExternalLink.assignKeyTable();
					prinevikDBExternalLink.WebSite = prinevikDBWebSite;
					prinevikDBWebSite.addExternalLink(prinevikDBExternalLink);
					prinevikDBExternalLink.save();
				}
				// Pages are only added in this loop. Parent links and saves wait until every page
				// is in pageMap, because a parent may appear later in the stream than its child.
				Hashtable pageMap = new Hashtable();
				int pageCount = binaryReader.ReadInt32();
				for (int i = 0; i < pageCount; i++)
				{
					PrinevikDBWebPage prinevikDBWebPage = new PrinevikDBWebPage();
					prinevikDBWebPage.readExternal(binaryReader);
					pageMap[prinevikDBWebPage.KeyTable] = prinevikDBWebPage;
					prinevikDBWebPage.assignKeyTable();
					prinevikDBWebPage.WebSite = prinevikDBWebSite;
					prinevikDBWebSite.addWebpage(prinevikDBWebPage, false);
				}
				// Nav bar categories and links exist only in formats 4 and up. A parent key of -1
				// means no parent, and a key that is not in pageMap yields null.
				if (version > 3)
				{
					int categoryCount = binaryReader.ReadInt32();
					for (int i = 0; i < categoryCount; i++)
					{
						PrinevikDBNavBarCategory prinevikDBNavBarCategory = new PrinevikDBNavBarCategory();
						prinevikDBNavBarCategory.readExternal(binaryReader);
						prinevikDBNavBarCategory.assignKeyTable();
						prinevikDBNavBarCategory.WebSite = prinevikDBWebSite;
						prinevikDBWebSite.addNavBarCategory(prinevikDBNavBarCategory, false);
						if (prinevikDBNavBarCategory.KeyWebPage_Parent != -1)
						{
							prinevikDBNavBarCategory.WebPage_Parent = (PrinevikDBWebPage)pageMap[prinevikDBNavBarCategory.KeyWebPage_Parent];
						}
						prinevikDBNavBarCategory.save();
					}
					int navBarLinkCount = binaryReader.ReadInt32();
					for (int i = 0; i < navBarLinkCount; i++)
					{
						PrinevikDBNavBarLink prinevikDBNavBarLink = new PrinevikDBNavBarLink();
						prinevikDBNavBarLink.readExternal(binaryReader);
						prinevikDBNavBarLink.assignKeyTable();
						prinevikDBNavBarLink.WebSite = prinevikDBWebSite;
						prinevikDBWebSite.addNavBarLink(prinevikDBNavBarLink, false);
						if (prinevikDBNavBarLink.KeyWebPage_Parent != -1)
						{
							prinevikDBNavBarLink.WebPage_Parent = (PrinevikDBWebPage)pageMap[prinevikDBNavBarLink.KeyWebPage_Parent];
						}
						prinevikDBNavBarLink.save();
					}
				}
				// For each imported page, this pass sets the parent from its stored key, rewrites
				// script, AdSense and affiliate tags in BodyHtml, and saves. Redirect tags wait
				// for a later pass, after the redirects have their new keys.
				foreach (PrinevikDBWebPage page in pageMap.Values)
				{
					if (page.KeyWebPage_Parent != -1)
					{
						page.WebPage_Parent = (PrinevikDBWebPage)pageMap[page.KeyWebPage_Parent];
					}
					foreach (int oldKey in scriptMap.Keys)
					{
						PrinevikDBScript script = (PrinevikDBScript)scriptMap[oldKey];
						string oldValue = new StringBuilder().Append("<<SCRIPT_").Append(oldKey.ToString("D10", NumberFormatInfo.InvariantInfo)).Append(">>").ToString();
						string newValue = new StringBuilder().Append("<<SCRIPT_").Append(script.KeyTable.ToString("D10", NumberFormatInfo.InvariantInfo)).Append(">>").ToString();
						page.BodyHtml = page.BodyHtml.Replace(oldValue, newValue);
					}
					foreach (int oldKey in adSenseMap.Keys)
					{
						PrinevikDBAdSense adSense = (PrinevikDBAdSense)adSenseMap[oldKey];
						string oldValue = PrinevikDBAdSense.createTag(oldKey);
						string newValue = adSense.Tag;
						page.BodyHtml = page.BodyHtml.Replace(oldValue, newValue);
					}
					foreach (int oldKey in affiliateMap.Keys)
					{
						PrinevikDBAffiliate affiliate = (PrinevikDBAffiliate)affiliateMap[oldKey];
						string oldValue = PrinevikDBAffiliate.createTag(oldKey);
						string newValue = affiliate.Tag;
						page.BodyHtml = page.BodyHtml.Replace(oldValue, newValue);
					}
					page.save();
				}
				// sortPages runs once, after every page has been added and every parent set.
				prinevikDBWebSite.sortPages();
				frmLoading.UpdateMessage("Reading Popups...");
				int popupCount = binaryReader.ReadInt32();
				for (int i = 0; i < popupCount; i++)
				{
					PrinevikDBPopup prinevikDBPopup = new PrinevikDBPopup();
					prinevikDBPopup.readExternal(binaryReader);
					prinevikDBPopup.assignKeyTable();
					prinevikDBPopup.WebSite = prinevikDBWebSite;
					prinevikDBWebSite.addPopup(prinevikDBPopup);
					// StopPageKeys holds stored page keys joined by ';'. The key string is cleared
					// and StopPages is rebuilt from pageMap. An empty or non-numeric part makes
					// int.Parse throw and is skipped, and an unknown key gives null and is
					// skipped. For example, "3;17;" yields the pages stored as 3 and 17 and drops
					// the empty last part.
					string[] stopPageKeys = prinevikDBPopup.StopPageKeys.Split(";".ToCharArray());
					prinevikDBPopup.StopPageKeys = "";
					prinevikDBPopup.StopPages.Clear();
					foreach (string pageKey in stopPageKeys)
					{
						try
						{
							PrinevikDBWebPage page = (PrinevikDBWebPage)pageMap[int.Parse(pageKey)];
							if (page != null)
							{
								prinevikDBPopup.StopPages.Add(page);
							}
						}
						catch (Exception)
						{
						}
					}
					// WebPageKeys is turned into WebPages in the same way.
					string[] webPageKeys = prinevikDBPopup.WebPageKeys.Split(";".ToCharArray());
					prinevikDBPopup.WebPageKeys = "";
					prinevikDBPopup.WebPages.Clear();
					foreach (string pageKey in webPageKeys)
					{
						try
						{
							PrinevikDBWebPage page = (PrinevikDBWebPage)pageMap[int.Parse(pageKey)];
							if (page != null)
							{
								prinevikDBPopup.WebPages.Add(page);
							}
						}
						catch (Exception)
						{
						}
					}
					// Popups get their script and affiliate tags rewritten here. Their redirect
					// tags follow once the redirects have been read.
					foreach (int oldKey in scriptMap.Keys)
					{
						PrinevikDBScript script = (PrinevikDBScript)scriptMap[oldKey];
						string oldValue = new StringBuilder().Append("<<SCRIPT_").Append(oldKey.ToString("D10", NumberFormatInfo.InvariantInfo)).Append(">>").ToString();
						string newValue = new StringBuilder().Append("<<SCRIPT_").Append(script.KeyTable.ToString("D10", NumberFormatInfo.InvariantInfo)).Append(">>").ToString();
						prinevikDBPopup.Html = prinevikDBPopup.Html.Replace(oldValue, newValue);
					}
					foreach (int oldKey in affiliateMap.Keys)
					{
						PrinevikDBAffiliate affiliate = (PrinevikDBAffiliate)affiliateMap[oldKey];
						string oldTag = PrinevikDBAffiliate.createTag(oldKey);
						string newTag = affiliate.Tag;
						prinevikDBPopup.Html = prinevikDBPopup.Html.Replace(oldTag, newTag);
					}
					prinevikDBPopup.save();
				}
				frmLoading.UpdateMessage("Reading Redirects...");
				// Keyed by stored redirect key, like the other maps, so redirect tags can be
				// rewritten once every redirect has its new key.
				Hashtable redirectMap = new Hashtable();
				int redirectCount = binaryReader.ReadInt32();
				for (int i = 0; i < redirectCount; i++)
				{
					PrinevikDBRedirectPage prinevikDBRedirectPage = new PrinevikDBRedirectPage();
					prinevikDBRedirectPage.readExternal(binaryReader);
					redirectMap[prinevikDBRedirectPage.KeyTable] = prinevikDBRedirectPage;
					prinevikDBRedirectPage.assignKeyTable();
					prinevikDBRedirectPage.WebSite = prinevikDBWebSite;
					prinevikDBWebSite.addRedirectpage(prinevikDBRedirectPage);
					// Targets resolve through the maps, so a page or affiliate key that is not in
					// them leaves the target null. An affiliate target may be an existing
					// affiliate that was matched by URL.
					if (prinevikDBRedirectPage.KeyWebPage_Target != -1)
					{
						prinevikDBRedirectPage.WebPage_Target = (PrinevikDBWebPage)pageMap[prinevikDBRedirectPage.KeyWebPage_Target];
					}
					if (prinevikDBRedirectPage.KeyAffiliate_Target != -1)
					{
						prinevikDBRedirectPage.Affiliate_Target = (PrinevikDBAffiliate)affiliateMap[prinevikDBRedirectPage.KeyAffiliate_Target];
					}
					foreach (int oldKey in scriptMap.Keys)
					{
						PrinevikDBScript script = (PrinevikDBScript)scriptMap[oldKey];
						string oldValue = new StringBuilder().Append("<<SCRIPT_").Append(oldKey.ToString("D10", NumberFormatInfo.InvariantInfo)).Append(">>").ToString();
						string newValue = new StringBuilder().Append("<<SCRIPT_").Append(script.KeyTable.ToString("D10", NumberFormatInfo.InvariantInfo)).Append(">>").ToString();
						prinevikDBRedirectPage.BodyHtml = prinevikDBRedirectPage.BodyHtml.Replace(oldValue, newValue);
					}
					foreach (int oldKey in adSenseMap.Keys)
					{
						PrinevikDBAdSense adSense = (PrinevikDBAdSense)adSenseMap[oldKey];
						string oldValue = PrinevikDBAdSense.createTag(oldKey);
						string newValue = adSense.Tag;
						prinevikDBRedirectPage.BodyHtml = prinevikDBRedirectPage.BodyHtml.Replace(oldValue, newValue);
					}
					foreach (int oldKey in affiliateMap.Keys)
					{
						PrinevikDBAffiliate affiliate = (PrinevikDBAffiliate)affiliateMap[oldKey];
						string oldValue = PrinevikDBAffiliate.createTag(oldKey);
						string newValue = affiliate.Tag;
						prinevikDBRedirectPage.BodyHtml = prinevikDBRedirectPage.BodyHtml.Replace(oldValue, newValue);
					}
					prinevikDBRedirectPage.save();
				}
				// Redirect tags can only be rewritten now that every redirect has its new key.
				// That is why popups and pages are rewritten and saved a second time.
				foreach (PrinevikDBPopup popup in prinevikDBWebSite.Popups)
				{
					foreach (int oldKey in redirectMap.Keys)
					{
						PrinevikDBRedirectPage redirect = (PrinevikDBRedirectPage)redirectMap[oldKey];
						string oldValue = PrinevikDBRedirectPage.createTag(oldKey);
						string newValue = redirect.Tag;
						popup.Html = popup.Html.Replace(oldValue, newValue);
					}
					popup.save();
				}
				foreach (PrinevikDBWebPage page in prinevikDBWebSite.WebPages)
				{
					foreach (int oldKey in redirectMap.Keys)
					{
						PrinevikDBRedirectPage redirect = (PrinevikDBRedirectPage)redirectMap[oldKey];
						string oldValue = PrinevikDBRedirectPage.createTag(oldKey);
						string newValue = redirect.Tag;
						page.BodyHtml = page.BodyHtml.Replace(oldValue, newValue);
					}
					page.save();
				}
				// The design and site HTML get the same redirect rewrite. The site save below
				// stores it.
				foreach (int oldKey in redirectMap.Keys)
				{
					PrinevikDBRedirectPage redirect = (PrinevikDBRedirectPage)redirectMap[oldKey];
					string oldValue = PrinevikDBRedirectPage.createTag(oldKey);
					string newValue = redirect.Tag;
					prinevikDBWebSiteDesign.BodyFooterTopHtml = prinevikDBWebSiteDesign.BodyFooterTopHtml.Replace(oldValue, newValue);
					prinevikDBWebSiteDesign.FooterTopHtml = prinevikDBWebSiteDesign.FooterTopHtml.Replace(oldValue, newValue);
					prinevikDBWebSiteDesign.HeaderHtml = prinevikDBWebSiteDesign.HeaderHtml.Replace(oldValue, newValue);
					prinevikDBWebSiteDesign.LeftTopHtml = prinevikDBWebSiteDesign.LeftTopHtml.Replace(oldValue, newValue);
					prinevikDBWebSiteDesign.RightHandHtml = prinevikDBWebSiteDesign.RightHandHtml.Replace(oldValue, newValue);
					prinevikDBWebSite.ContactHtml = prinevikDBWebSite.ContactHtml.Replace(oldValue, newValue);
					prinevikDBWebSite.PrivacyHtml = prinevikDBWebSite.PrivacyHtml.Replace(oldValue, newValue);
					prinevikDBWebSite.SiteMapHtml = prinevikDBWebSite.SiteMapHtml.Replace(oldValue, newValue);
				}
				// Only format 6 has a breadcrumb section, so older files keep the breadcrumb
				// created by the first save.
				if (version >= 6)
				{
					PrinevikDBBreadcrumb prinevikDBBreadcrumb = new PrinevikDBBreadcrumb();
					prinevikDBBreadcrumb.readExternal(binaryReader);
					prinevikDBBreadcrumb.assignKeyTable();
					prinevikDBBreadcrumb.WebSite = prinevikDBWebSite;
					// The site's save above stored a default breadcrumb; the imported one takes its place.
					prinevikDBWebSite.Breadcrumb.delete();
					prinevikDBWebSite.Breadcrumb = prinevikDBBreadcrumb;
				}
				// Second site save, which stores the redirect tag changes and the new breadcrumb.
				prinevikDBWebSite.save();
				frmLoading.UpdateMessage("Reading Files...");
				// Each file is a name, a 64-bit length and that many bytes. The directory is
				// created only when at least one file is present. A name that fails
				// IsPlainFileName still has its bytes read and dropped, so the stream stays
				// aligned for the next file.
				int fileCount = binaryReader.ReadInt32();
				for (int i = 0; i < fileCount; i++)
				{
					string fileName = binaryReader.ReadString();
					frmLoading.UpdateMessage(new StringBuilder().Append("Reading ").Append(fileName).Append("...").ToString());
					if (!Directory.Exists(prinevikDBWebSite.DataDir))
					{
						Directory.CreateDirectory(prinevikDBWebSite.DataDir);
					}
					long count = binaryReader.ReadInt64();
					if (!IsPlainFileName(fileName))
					{
						binaryReader.ReadBytes((int)count);
						continue;
					}
					// The path is DataDir's text followed directly by the name, with no separator
					// added. FileMode.Create overwrites any existing file with that name.
					using (FileStream fileStream = new FileStream(new StringBuilder().Append(prinevikDBWebSite.DataDir).Append(fileName).ToString(), FileMode.Create))
					{
						using (BinaryWriter binaryWriter = new BinaryWriter(fileStream))
						{
							byte[] value = binaryReader.ReadBytes((int)count);
							binaryWriter.Write(value);
						}
					}
				}
				frmLoading.UpdateMessage("Finalizing...");
				// The site joins the project, and the main form shows that project, before msg is
				// built. This also happens for copies.
				project.addWebsite(prinevikDBWebSite);
				PrinevikData.the.TheMainForm.showProject(project);
				msg = new StringBuilder().Append("Successfully imported ").Append(prinevikDBWebSite.Name).ToString();
				// Only the first matching branch adds its note, so the combined message covers the
				// case where both kinds were added.
				if (adSenseImported && affiliatesImported)
				{
					msg = new StringBuilder().Append(msg).Append(Environment.NewLine).Append(Environment.NewLine).Append("AdSense Accounts and Affiliate Links were imported").Append(Environment.NewLine).Append("these can be modified from the Tools menu.").ToString();
				}
				else if (adSenseImported)
				{
					msg = new StringBuilder().Append(msg).Append(Environment.NewLine).Append(Environment.NewLine).Append("AdSense Accounts were imported").Append(Environment.NewLine).Append("these can be modified from the Tools menu.").ToString();
				}
				else if (affiliatesImported)
				{
					msg = new StringBuilder().Append(msg).Append(Environment.NewLine).Append(Environment.NewLine).Append("Affiliate Links were imported").Append(Environment.NewLine).Append("these can be modified from the Tools menu.").ToString();
				}
				result = prinevikDBWebSite;
			}
			return result;
		}

		/// <summary>
		/// Accepts a name only when it is non-empty, contains no character from
		/// Path.GetInvalidFileNameChars, and is not made up only of dots and spaces. On Windows
		/// that list includes both slash characters, so sub\a.gif fails. The name .. fails the trim
		/// test, and logo.png passes.
		/// </summary>
		private static bool IsPlainFileName(string fileName)
		{
			return !string.IsNullOrEmpty(fileName)
				&& fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
				&& fileName.Trim('.', ' ').Length > 0;
		}

		/// <summary>
		/// Copies a site by writing it to memory with publishing details, pages and forCopy all
		/// set, then reading it back into copyTo. The result is renamed and saved again. On failure
		/// a box is shown and null is returned.
		/// </summary>
		public static PrinevikDBWebSite CopyWebsite(PrinevikDBWebSite ws, PrinevikDBProject copyTo, string newName)
		{
			frmLoading.ShowMessage("Copying Website...", "Initializing...", false);
			PrinevikDBWebSite result;
			try
			{
				byte[] buffer;
				using (MemoryStream memoryStream = new MemoryStream())
				{
					PrinevikImportExport.WriteWebsite(memoryStream, ws, true, true, true);
					// GetBuffer returns the stream's whole internal array, which can be longer
					// than the data written. The reader stops after the file section, so those
					// extra bytes are never read.
					buffer = memoryStream.GetBuffer();
				}
				using (MemoryStream memoryStream2 = new MemoryStream(buffer))
				{
					string message;
					// ReadWebsite also adds the copy to copyTo and shows that project. Until the
					// rename below, the copy has the name that was read from the stream.
					PrinevikDBWebSite prinevikDBWebSite = PrinevikImportExport.ReadWebsite(memoryStream2, copyTo, out message);
					prinevikDBWebSite.Name = newName;
					prinevikDBWebSite.save();
					frmLoading.HideMessage();
					MessageBox.Show(new StringBuilder().Append("Successfully copied ").Append(ws.Name).Append(" to ").Append(newName).Append(" in ").Append(copyTo.Name).ToString());
					result = prinevikDBWebSite;
				}
			}
			catch (Exception ex)
			{
				frmLoading.HideMessage();
				MessageBox.Show(new StringBuilder().Append("Copy Failed:").Append(Environment.NewLine).Append(ex.Message).ToString());
				result = null;
			}
			return result;
		}
	}
}
