/*
 * Stores reusable ad-style presets and moves their settings onto and off an ad object. copyTo and
 * copyFrom carry the account, channel, format, image flag, colours and span style between a preset
 * and a PrinevikDBAdSense; the website link stays with the preset. Each related entity is held as
 * a stored key plus a lazily resolved object, and the setters keep the two in step. Rows are read
 * from columns 1 to 12, serialized in the same order, and shared through a static cache keyed by
 * KeyTable.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.IO;
using Prinevik.XSPData.Database;
namespace Prinevik.XSPData.Entity
{
	/// <summary>
	/// Reusable ad-style preset, tied to an account, a channel and a website by key. Its values
	/// copy to and from a PrinevikDBAdSense.
	/// </summary>
	public sealed class PrinevikDBAdSensePreset :PrinevikDBEntity
	{
		/// <summary>
		/// If the preset's account or channel resolves to null, the target keeps its current
		/// account or channel; every other field overwrites the target. Reading these properties
		/// can trigger their lazy key lookups.
		/// </summary>
		public void copyTo(PrinevikDBAdSense ads)
		{
			if(ads==null)
				return;
			if(AdSenseAccount!=null)
				ads.AdSenseAccount=AdSenseAccount;
			if(AdSenseChannel!=null)
				ads.AdSenseChannel=AdSenseChannel;
			ads.AdSenseFormat=adSenseFormat;
			ads.IncludeImages=includeImages;
			ads.ColorBorder=colorBorder;
			ads.ColorBackground=colorBackground;
			ads.ColorLink=colorLink;
			ads.ColorURL=colorURL;
			ads.ColorText=colorText;
			ads.AdSenseSpanStyle=adSenseSpanStyle;
		}
		/// <summary>
		/// The account is taken only when the ad has one, but the channel is always taken, so a
		/// null channel on the ad clears the preset's channel and sets its key to -1.
		/// </summary>
		public void copyFrom(PrinevikDBAdSense ads)
		{
			if(ads==null)
				return;
			if(ads.AdSenseAccount!=null)
				AdSenseAccount=ads.AdSenseAccount;
			AdSenseChannel=ads.AdSenseChannel;
			adSenseFormat=ads.AdSenseFormat;
			includeImages=ads.IncludeImages;
			colorBorder=ads.ColorBorder;
			colorBackground=ads.ColorBackground;
			colorLink=ads.ColorLink;
			colorURL=ads.ColorURL;
			colorText=ads.ColorText;
			adSenseSpanStyle=ads.AdSenseSpanStyle;
		}
		private static PrinevikDataAdapter dbAdapter=PrinevikDataAdapter.Get("AdSensePreset");
		private static Hashtable cache=new Hashtable();
		/// <summary>
		/// Keys of -1 mean no link; the lookups treat any key below 1 as none.
		/// </summary>
		private int keyAdSenseAccount=-1;
		private int keyAdSenseChannel=-1;
		private int keyWebSite=-1;
		private string presetName="";
		/// <summary>
		/// A new preset starts as a 728 x 90 leaderboard with left span style, images off and empty
		/// colour strings.
		/// </summary>
		private EnumAdSenseFormat adSenseFormat=EnumAdSenseFormat.Leaderboard_728_x_90;
		private bool includeImages=false;
		private string colorBorder="";
		private string colorBackground="";
		private string colorLink="";
		private string colorURL="";
		private string colorText="";
		private EnumAdSenseSpanStyle adSenseSpanStyle=EnumAdSenseSpanStyle.LEFT;
		//transient
		private PrinevikDBAdSenseAccount adSenseAccount=null;
		private PrinevikDBAdSenseChannel adSenseChannel=null;
		private PrinevikDBWebSite webSite=null;
		public PrinevikDBAdSensePreset()
		{
		}
		#region properties
		public int KeyAdSenseAccount
		{
			get{return(keyAdSenseAccount);}
			set
			{
				// Changing the key drops a resolved account that no longer matches, so the getter
				// resolves the new key on its next read.
				keyAdSenseAccount=value;
				if(adSenseAccount!=null
					&& adSenseAccount.KeyTable!=keyAdSenseAccount)
					adSenseAccount=null;
			}
		}
		public PrinevikDBAdSenseAccount AdSenseAccount
		{
			get
			{
				// A null result is not remembered, so an unmatched key is looked up again on every
				// read.
				if(adSenseAccount==null)
					adSenseAccount=PrinevikDBAdSenseAccount.retrieveAForKey(keyAdSenseAccount);
				return(adSenseAccount);
			}
			set
			{
				adSenseAccount=value;
				if(value!=null)
					keyAdSenseAccount=value.KeyTable;
				else
					keyAdSenseAccount=-1;
			}
		}
		public int KeyAdSenseChannel
		{
			get{return(keyAdSenseChannel);}
			set
			{
				keyAdSenseChannel=value;
				if(adSenseChannel!=null
					&& adSenseChannel.KeyTable!=keyAdSenseChannel)
					adSenseChannel=null;
			}
		}
		public PrinevikDBAdSenseChannel AdSenseChannel
		{
			get
			{
				// The channel lookup checks the channel cache and then the database, whereas the
				// account lookup searches only the loaded account list.
				if(adSenseChannel==null)
					adSenseChannel=PrinevikDBAdSenseChannel.retrieveAForKey(keyAdSenseChannel);
				return(adSenseChannel);
			}
			set
			{
				adSenseChannel=value;
				if(value!=null)
					keyAdSenseChannel=value.KeyTable;
				else
					keyAdSenseChannel=-1;
			}
		}
		public int KeyWebSite
		{
			get{return(keyWebSite);}
			set
			{
				keyWebSite=value;
				if(webSite!=null
					&& webSite.KeyTable!=keyWebSite)
					webSite=null;
			}
		}
		public PrinevikDBWebSite WebSite
		{
			get
			{
				// Resolved from the stored key through PrinevikDBWebSite.retrieveAForKey.
				if(webSite==null)
					webSite=PrinevikDBWebSite.retrieveAForKey(keyWebSite);
				return(webSite);
			}
			set
			{
				// Setting null resets the key to -1, as the other links do.
				webSite=value;
				if(value!=null)
					keyWebSite=value.KeyTable;
				else
					keyWebSite=-1;
			}
		}
		public string PresetName
		{
			get{return(presetName);}
			set
			{
				if(value==null)
					presetName="";
				else
					presetName=value;
			}
		}
		public EnumAdSenseFormat AdSenseFormat
		{
			get{return(adSenseFormat);}
			set{adSenseFormat=value;}
		}
		public bool IncludeImages
		{
			get{return(includeImages);}
			set{includeImages=value;}
		}
		public string ColorBorder
		{
			get{return(colorBorder);}
			set
			{
				// Colour values are stored as given, with no format check; only null is changed,
				// to an empty string.
				if(value==null)
					colorBorder="";
				else
					colorBorder=value;
			}
		}
		public string ColorBackground
		{
			get{return(colorBackground);}
			set
			{
				if(value==null)
					colorBackground="";
				else
					colorBackground=value;
			}
		}
		public string ColorLink
		{
			get{return(colorLink);}
			set
			{
				if(value==null)
					colorLink="";
				else
					colorLink=value;
			}
		}
		public string ColorURL
		{
			get{return(colorURL);}
			set
			{
				if(value==null)
					colorURL="";
				else
					colorURL=value;
			}
		}
		public string ColorText
		{
			get{return(colorText);}
			set
			{
				if(value==null)
					colorText="";
				else
					colorText=value;
			}
		}
		public EnumAdSenseSpanStyle AdSenseSpanStyle
		{
			get{return(adSenseSpanStyle);}
			set{adSenseSpanStyle=value;}
		}
		#endregion

		public override PrinevikDBEntity factory()
		{
			return(new PrinevikDBAdSensePreset());      
		}
		internal override void setWholeRow(PrinevikDataReader reader)
		{
			base.setWholeRow(reader);
			// Column 0 is not read here; columns 1 to 12 hold the account, channel and website
			// keys, the name, format, image flag, the five colours and the span style.
			keyAdSenseAccount=reader.GetInt32(1);
			keyAdSenseChannel=reader.GetInt32(2);
			keyWebSite=reader.GetInt32(3);
			presetName=reader.GetString(4).Trim();
			// Both enums are stored as integers and cast back without a range check, so a value
			// outside the enum is kept as a bare number.
			adSenseFormat=(EnumAdSenseFormat)reader.GetInt32(5);
			includeImages=reader.GetBoolean(6);
			colorBorder=reader.GetString(7).Trim();
			colorBackground=reader.GetString(8).Trim();
			colorLink=reader.GetString(9).Trim();
			colorURL=reader.GetString(10).Trim();
			colorText=reader.GetString(11).Trim();
			adSenseSpanStyle=(EnumAdSenseSpanStyle)reader.GetInt32(12);
		}
		/// <summary>
		/// serialization
		/// </summary>
		public override void readExternal(BinaryReader reader)
		{
			base.readExternal (reader);
			keyAdSenseAccount=reader.ReadInt32();
			keyAdSenseChannel=reader.ReadInt32();
			keyWebSite=reader.ReadInt32();
			presetName=reader.ReadString().Trim();
			// Reads in the order writeExternalForCrc writes, with both enums as 32-bit ints.
			adSenseFormat=(EnumAdSenseFormat)reader.ReadInt32();
			includeImages=reader.ReadBoolean();
			colorBorder=reader.ReadString().Trim();
			colorBackground=reader.ReadString().Trim();
			colorLink=reader.ReadString().Trim();
			colorURL=reader.ReadString().Trim();
			colorText=reader.ReadString().Trim();
			adSenseSpanStyle=(EnumAdSenseSpanStyle)reader.ReadInt32();
		}
		public override void writeExternal(BinaryWriter writer)
		{
			base.writeExternal(writer);
			// The payload after the base data equals the CRC field set, so a field added to one
			// must also be added to the other and to readExternal.
			writeExternalForCrc(writer);
		}
		protected override void writeExternalForCrc(BinaryWriter writer)
		{
			writer.Write(keyAdSenseAccount);
			writer.Write(keyAdSenseChannel);
			writer.Write(keyWebSite);
			writer.Write(presetName);
			writer.Write((int)adSenseFormat);
			writer.Write(includeImages);
			writer.Write(colorBorder);
			writer.Write(colorBackground);
			writer.Write(colorLink);
			writer.Write(colorURL);
			writer.Write(colorText);
			writer.Write((int)adSenseSpanStyle);
		}
		internal override Hashtable getCache()
		{
			return cache;
		}
		/// <summary>
		/// Rows with a known key are replaced by their cached instance, and new keys are added to
		/// the cache.
		/// </summary>
		public static ArrayList retrieve(string where)
		{
			ArrayList aList=baseRetrieve(where,"AdSensePreset");
			int n;
			for(n=0;n<aList.Count;n++)
			{
				PrinevikDBAdSensePreset tmp=(PrinevikDBAdSensePreset)aList[n];
				if(cache.ContainsKey(tmp.KeyTable))
					aList[n]=cache[tmp.KeyTable];
				else
					cache[tmp.KeyTable]=aList[n];
			}
			return(aList);
		}
		public static ArrayList retrieve(string where,string [] otherTables)
		{
			ArrayList aList=baseRetrieve(where,"AdSensePreset",otherTables);
			int n;
			for(n=0;n<aList.Count;n++)
			{
				PrinevikDBAdSensePreset tmp=(PrinevikDBAdSensePreset)aList[n];
				if(cache.ContainsKey(tmp.KeyTable))
					aList[n]=cache[tmp.KeyTable];
				else
					cache[tmp.KeyTable]=aList[n];
			}
			return(aList);
		}
		public static ArrayList retrieve(string where,string [] otherTables,string [] otherTableAlias)
		{
			ArrayList aList=baseRetrieve(where,"AdSensePreset",otherTables,otherTableAlias);
			int n;
			for(n=0;n<aList.Count;n++)
			{
				PrinevikDBAdSensePreset tmp=(PrinevikDBAdSensePreset)aList[n];
				if(cache.ContainsKey(tmp.KeyTable))
					aList[n]=cache[tmp.KeyTable];
				else
					cache[tmp.KeyTable]=aList[n];
			}
			return(aList);
		}
		/// <summary>
		/// No match returns null and leaves the cache untouched.
		/// </summary>
		public static PrinevikDBAdSensePreset retrieveA(string where)
		{
			PrinevikDBAdSensePreset tmp
				=(PrinevikDBAdSensePreset)baseRetrieveA(where,"AdSensePreset");
			if(tmp==null)
				return(null);
			if(cache.ContainsKey(tmp.KeyTable))
				tmp= (PrinevikDBAdSensePreset)cache[tmp.KeyTable];
			else
				cache[tmp.KeyTable]=tmp;
			return(tmp);
		}
		/// <summary>
		/// Keys below 1 return null without a query; a cache hit avoids the database, and a miss
		/// queries "KeyTable = n" and caches the result. For example, key 8 is stored under 8. A
		/// missing row is not cached, so it is queried again on each call.
		/// </summary>
		public static PrinevikDBAdSensePreset retrieveAForKey(int keyTable)
		{
			if(keyTable<1)
				return(null);
			if(cache.ContainsKey(keyTable))
				return((PrinevikDBAdSensePreset)cache[keyTable]);
			PrinevikDBAdSensePreset tmp
				=(PrinevikDBAdSensePreset)baseRetrieveA("KeyTable = "+keyTable,"AdSensePreset");
			if(tmp==null)
				return(null);
			cache[keyTable]=tmp;
			return(tmp);
		}
		internal override string [] getFieldNames()
		{
			return(dbAdapter.FieldNames);
		}
		internal override string getTableName()
		{
			return(dbAdapter.TableName);
		}
		internal override PrinevikDataAdapter getDataAdapter()
		{
			return(dbAdapter);
		}
	}
}
