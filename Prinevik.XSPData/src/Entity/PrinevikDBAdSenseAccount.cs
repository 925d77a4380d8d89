/*
 * Loads, caches and serializes AdSense account records, and holds each account's channels. A
 * static, lazily filled list holds every account in name order, and retrieveAForKey searches only
 * that list, so accounts reach it through AdSenseAccounts or addAdSenseAccount. Each retrieve
 * passes its rows through a static cache keyed by KeyTable, so each row maps to one shared
 * instance. An account loads its channels once, on first use, and its DefaultChannel setter leaves
 * at most one of them flagged as the default. Serialization writes the base entity first and then
 * the fields in a fixed order that readExternal must mirror.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using Prinevik.XSPData.Database;
namespace Prinevik.XSPData.Entity
{
	public sealed class PrinevikDBAdSenseAccount :PrinevikDBEntity
	{
		/// <summary>
		/// Null until AdSenseAccounts is first read; nothing in this class resets it, so later
		/// table changes reach it only through addAdSenseAccount and removeAdSenseAccount.
		/// </summary>
		private static ArrayList adSenseAccounts=null;
		public static ArrayList AdSenseAccounts
		{
			get
			{
				// The "1=1" condition selects every row, and because retrieve runs each row
				// through the cache, the list holds the same instances that other lookups return.
				if(adSenseAccounts==null)
					adSenseAccounts=retrieve("1=1 ORDER BY [AccountName]");
				return adSenseAccounts;
			}
		}
		/// <summary>
		/// Re-sorts by AccountName through PrinevikComparer, matching the order of the initial
		/// query.
		/// </summary>
		public static void sortAdSenseAccounts()
		{
			AdSenseAccounts.Sort(new PrinevikComparer("AccountName"));
		}
		/// <summary>
		/// Only takes the account out of the in-memory list; unlike removeAdSenseChannel, it makes
		/// no delete call.
		/// </summary>
		public static void removeAdSenseAccount(PrinevikDBAdSenseAccount asa)
		{
			AdSenseAccounts.Remove(asa);
		}
		public static void addAdSenseAccount(PrinevikDBAdSenseAccount asa)
		{
			// Appended and then re-sorted, so the list keeps the name order the initial query
			// produced.
			AdSenseAccounts.Add(asa);
			sortAdSenseAccounts();
		}
		/// <summary>
		/// Resolves a key against the loaded list only, with no database query, so an account
		/// missing from that list gives null.
		/// </summary>
		public static PrinevikDBAdSenseAccount retrieveAForKey(int keyTable)
		{
			// Keys below 1, such as the -1 that related entities use for no account, return null
			// before the list is loaded.
			if(keyTable<1)
				return(null);
			foreach(PrinevikDBAdSenseAccount asa in AdSenseAccounts)
				if(asa.KeyTable==keyTable)
					return(asa);
			return(null);
		}
		private static PrinevikDataAdapter dbAdapter=PrinevikDataAdapter.Get("AdSenseAccount");
		/// <summary>
		/// Maps KeyTable to the single in-memory instance for that row; shared by all retrieve
		/// overloads and handed to the base class through getCache.
		/// </summary>
		private static Hashtable cache=new Hashtable();

		private ArrayList adSenseChannels=null;
		private string accountName="";
		private string description="";
		private string googleAdClient="";
		private string googleUsername="";
		private string googlePassword="";
		private bool imported=false;
		public PrinevikDBAdSenseAccount()
		{
		}

		#region properties
		public ArrayList AdSenseChannels
		{
			get
			{
				// Loaded once per account from the rows whose KeyAdSenseAccount equals this
				// KeyTable, in channel name order; a later change of KeyTable does not reload it.
				if(adSenseChannels==null)
					adSenseChannels=PrinevikDBAdSenseChannel.retrieve("KeyAdSenseAccount="+KeyTable+" ORDER BY [ChannelName]");
				return adSenseChannels;
			}
		}
		public void sortAdSenseChannels()
		{
			AdSenseChannels.Sort(new PrinevikComparer("ChannelName"));
		}
		public void removeAdSenseChannel(PrinevikDBAdSenseChannel asc)
		{
			// Removes the channel from the list and then deletes the channel itself.
			AdSenseChannels.Remove(asc);
			asc.delete();
		}
		public void addAdSenseChannel(PrinevikDBAdSenseChannel asc)
		{
			AdSenseChannels.Add(asc);
			// The setter below walks the whole list, including the channel just added, so this
			// clears the flag on every other channel.
			if(asc.IsDefaultChannel)
				DefaultChannel=asc;
			sortAdSenseChannels();
		}
		public PrinevikDBAdSenseChannel DefaultChannel
		{
			get
			{
				// Returns the first flagged channel, or null if none is flagged.
				foreach(PrinevikDBAdSenseChannel asc in AdSenseChannels)
					if(asc.IsDefaultChannel)
						return(asc);
				return(null);
			}
			set
			{
				// Sets the flag true only on the channel equal to value; a null value, or one not
				// in the list, clears every flag.
				foreach(PrinevikDBAdSenseChannel asc in AdSenseChannels)
					asc.IsDefaultChannel=(asc==value);
			}
		}
		public string Tag
		{get{return(createTag(KeyTable));}}
		/// <summary>
		/// Builds a placeholder from the key; for example, key 12 gives "{*XSP_ADSENSE_12*}".
		/// </summary>
		public static string createTag(int key)
		{
			return("{*XSP_ADSENSE_"+key+"*}");
		}
		public string AccountName
		{
			get{return(accountName);}
			set
			{
				// Each string setter maps null to "", so the fields are never null and the writers
				// can write them unconditionally.
				if(value==null)
					accountName="";
				else
					accountName=value;
			}
		}
		public string Description
		{
			get{return(description);}
			set
			{
				if(value==null)
					description="";
				else
					description=value;
			}
		}
		public string GoogleAdClient
		{
			get{return(googleAdClient);}
			set
			{
				if(value==null)
					googleAdClient="";
				else
					googleAdClient=value;
			}
		}
		public string GoogleUsername
		{
			get{return(googleUsername);}
			set
			{
				if(value==null)
					googleUsername="";
				else
					googleUsername=value;
			}
		}
		public string GooglePassword
		{
			get{return(googlePassword);}
			set
			{
				if(value==null)
					googlePassword="";
				else
					googlePassword=value;
			}
		}
		public bool Imported
		{
			get{return(imported);}
			set{imported=value;}
		}
		#endregion
		public const int LISTVIEWTYPE_NAME_ID=1;
		public override ListViewItem getListViewItem(int type)
		{
			switch(type)
			{
				case LISTVIEWTYPE_NAME_ID:
					// The row's two columns are the account name and the ad client value.
					return(new ListViewItem(new string[]
						{
							accountName,
							googleAdClient
						}));
			}
			// Any other type falls back to the base entity's item.
			return(base.getListViewItem(type));
		}
		public override string ToString()
		{
			return(accountName);
		}
		/// <summary>
		/// When exportPublishingDetails is false, the same layout is written with the username and
		/// password as empty strings, so readExternal still reads six fields after the base data.
		/// </summary>
		public void writeExternal(BinaryWriter writer,bool exportPublishingDetails)
		{
			if(exportPublishingDetails)
				writeExternal(writer);
			else
			{
				base.writeExternal(writer);
				writeExternalEmpty(writer);
			}
		}
		/// <summary>
		/// The payload after the base data is exactly the CRC field set, so the checksum input and
		/// the stream match field for field.
		/// </summary>
		public override void writeExternal(BinaryWriter writer)
		{
			base.writeExternal(writer);
			writeExternalForCrc(writer);
		}
		private void writeExternalEmpty(BinaryWriter writer)
		{
			writer.Write(accountName);
			writer.Write(description);
			writer.Write(googleAdClient);
			writer.Write("");
			writer.Write("");
			writer.Write(imported);
		}
		public override PrinevikDBEntity factory()
		{
			return(new PrinevikDBAdSenseAccount());      
		}
		/// <summary>
		/// Column 0 is not read here; columns 1 to 6 hold name, description, ad client, username,
		/// password and imported flag, and the strings are trimmed.
		/// </summary>
		internal override void setWholeRow(PrinevikDataReader reader)
		{
			base.setWholeRow(reader);
			accountName=reader.GetString(1).Trim();
			description=reader.GetString(2).Trim();
			googleAdClient=reader.GetString(3).Trim();
			googleUsername=reader.GetString(4).Trim();
			googlePassword=reader.GetString(5).Trim();
			imported=reader.GetBoolean(6);
		}
		/// <summary>
		/// serialization
		/// </summary>
		public override void readExternal(BinaryReader reader)
		{
			// Reads in the order writeExternalForCrc writes: name, description, ad client,
			// username, password, imported.
			base.readExternal (reader);
			accountName=reader.ReadString().Trim();
			description=reader.ReadString().Trim();
			googleAdClient=reader.ReadString().Trim();
			googleUsername=reader.ReadString().Trim();
			googlePassword=reader.ReadString().Trim();
			imported=reader.ReadBoolean();
		}
		protected override void writeExternalForCrc(BinaryWriter writer)
		{
			writer.Write(accountName);
			writer.Write(description);
			writer.Write(googleAdClient);
			writer.Write(googleUsername);
			writer.Write(googlePassword);
			writer.Write(imported);
		}
		internal override Hashtable getCache()
		{
			return cache;
		}
		/// <summary>
		/// A row whose key is already cached is replaced by the cached instance, and that instance
		/// keeps any in-memory changes; for example, if key 5 is cached, aList[n] becomes that
		/// object and the freshly read values are dropped.
		/// </summary>
		public static ArrayList retrieve(string where)
		{
			ArrayList aList=baseRetrieve(where,"AdSenseAccount");
			int n;
			for(n=0;n<aList.Count;n++)
			{
				PrinevikDBAdSenseAccount tmp=(PrinevikDBAdSenseAccount)aList[n];
				if(cache.ContainsKey(tmp.KeyTable))
					aList[n]=cache[tmp.KeyTable];
				else
					cache[tmp.KeyTable]=aList[n];
			}
			return(aList);
		}
		/// <summary>
		/// Same cache merge as retrieve(string), with the extra tables passed through to the base
		/// query.
		/// </summary>
		public static ArrayList retrieve(string where,string [] otherTables)
		{
			ArrayList aList=baseRetrieve(where,"AdSenseAccount",otherTables);
			int n;
			for(n=0;n<aList.Count;n++)
			{
				PrinevikDBAdSenseAccount tmp=(PrinevikDBAdSenseAccount)aList[n];
				if(cache.ContainsKey(tmp.KeyTable))
					aList[n]=cache[tmp.KeyTable];
				else
					cache[tmp.KeyTable]=aList[n];
			}
			return(aList);
		}
		public static ArrayList retrieve(string where,string [] otherTables,string [] otherTableAlias)
		{
			ArrayList aList=baseRetrieve(where,"AdSenseAccount",otherTables,otherTableAlias);
			int n;
			for(n=0;n<aList.Count;n++)
			{
				PrinevikDBAdSenseAccount tmp=(PrinevikDBAdSenseAccount)aList[n];
				if(cache.ContainsKey(tmp.KeyTable))
					aList[n]=cache[tmp.KeyTable];
				else
					cache[tmp.KeyTable]=aList[n];
			}
			return(aList);
		}
		/// <summary>
		/// Single-row form of the same merge; a query with no match returns null without touching
		/// the cache.
		/// </summary>
		public static PrinevikDBAdSenseAccount retrieveA(string where)
		{
			PrinevikDBAdSenseAccount tmp
				=(PrinevikDBAdSenseAccount)baseRetrieveA(where,"AdSenseAccount");
			if(tmp==null)
				return(null);
			if(cache.ContainsKey(tmp.KeyTable))
				tmp= (PrinevikDBAdSenseAccount)cache[tmp.KeyTable];
			else
				cache[tmp.KeyTable]=tmp;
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
