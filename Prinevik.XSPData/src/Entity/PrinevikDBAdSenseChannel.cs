/*
 * Holds one AdSense channel row, linked to its account by key, with the same cache, row-loading
 * and serialization pattern as the account entity. The account key is the stored link, and the
 * account object is resolved lazily from it through the account list; setting either one keeps the
 * other consistent. Instances are shared through a static cache keyed by KeyTable, and
 * retrieveAForKey checks that cache before it queries the database.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.IO;
using Prinevik.XSPData.Database;
using System.Drawing;
namespace Prinevik.XSPData.Entity
{
	public sealed class PrinevikDBAdSenseChannel :PrinevikDBEntity
	{
		private static PrinevikDataAdapter dbAdapter=PrinevikDataAdapter.Get("AdSenseChannel");
		private static Hashtable cache=new Hashtable();
		/// <summary>
		/// -1 means no account; the account lookup treats any key below 1 as none.
		/// </summary>
		private int keyAdSenseAccount=-1;
		private string channelName="";
		private string channelCode="";
		private bool isDefaultChannel=false;
		//transient
		private PrinevikDBAdSenseAccount adSenseAccount=null;
		public PrinevikDBAdSenseChannel()
		{
		}
		#region properties
		public int KeyAdSenseAccount
		{
			get{return(keyAdSenseAccount);}
			set
			{
				keyAdSenseAccount=value;
				// Drops the resolved account when the new key no longer matches it, so the next
				// read of AdSenseAccount resolves the new key.
				if(adSenseAccount!=null
					&& adSenseAccount.KeyTable!=keyAdSenseAccount)
					adSenseAccount=null;
			}
		}
		public PrinevikDBAdSenseAccount AdSenseAccount
		{
			get
			{
				// Resolved through the account entity's loaded list; a key with no match stays
				// null and is looked up again on the next read.
				if(adSenseAccount==null)
					adSenseAccount=PrinevikDBAdSenseAccount.retrieveAForKey(keyAdSenseAccount);
				return(adSenseAccount);
			}
			set
			{
				// Setting null also resets the key to -1.
				adSenseAccount=value;
				if(value!=null)
					keyAdSenseAccount=value.KeyTable;
				else
					keyAdSenseAccount=-1;
			}
		}
		public string ChannelName
		{
			get{return(channelName);}
			set
			{
				if(value==null)
					channelName="";
				else
					channelName=value;
			}
		}
		public string ChannelCode
		{
			get{return(channelCode);}
			set
			{
				if(value==null)
					channelCode="";
				else
					channelCode=value;
			}
		}
		/// <summary>
		/// A plain flag; only the account's DefaultChannel setter keeps a single default per
		/// account.
		/// </summary>
		public bool IsDefaultChannel
		{
			get{return(isDefaultChannel);}
			set
			{isDefaultChannel=value;}
		}
		#endregion
		public const int LISTVIEWTYPE_NAME_CODE_DEFAULT=1;
		public override ListViewItem getListViewItem(int type)
		{
			ListViewItem lvi;
			switch(type)
			{
				case LISTVIEWTYPE_NAME_CODE_DEFAULT:
					lvi=new ListViewItem(new string[]
						{
							channelName,
							channelCode
						});
					// The default channel is drawn in red, and UseItemStyleForSubItems makes the
					// code column red as well.
					if(IsDefaultChannel)
					{
						lvi.ForeColor=Color.Red;
						lvi.UseItemStyleForSubItems=true;
					}
					return(lvi);
			}
			return(base.getListViewItem(type));
		}

		public override string ToString()
		{
			return(channelName);
		}
		public override PrinevikDBEntity factory()
		{
			return(new PrinevikDBAdSenseChannel());      
		}
		internal override void setWholeRow(PrinevikDataReader reader)
		{
			base.setWholeRow(reader);
			// Column 0 is not read here; columns 1 to 4 hold account key, name, code and default
			// flag, with the strings trimmed.
			keyAdSenseAccount=reader.GetInt32(1);
			channelName=reader.GetString(2).Trim();
			channelCode=reader.GetString(3).Trim();
			isDefaultChannel=reader.GetBoolean(4);
		}
		/// <summary>
		/// serialization
		/// </summary>
		public override void readExternal(BinaryReader reader)
		{
			base.readExternal (reader);
			// Mirrors the order of writeExternalForCrc, reading the account key as a 32-bit int
			// before the strings.
			keyAdSenseAccount=reader.ReadInt32();
			channelName=reader.ReadString().Trim();
			channelCode=reader.ReadString().Trim();
			isDefaultChannel=reader.ReadBoolean();
		}
		public override void writeExternal(BinaryWriter writer)
		{
			base.writeExternal(writer);
			// The stream payload after the base data is the same field set that feeds the CRC.
			writeExternalForCrc(writer);
		}
		protected override void writeExternalForCrc(BinaryWriter writer)
		{
			writer.Write(keyAdSenseAccount);
			writer.Write(channelName);
			writer.Write(channelCode);
			writer.Write(isDefaultChannel);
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
			ArrayList aList=baseRetrieve(where,"AdSenseChannel");
			int n;
			for(n=0;n<aList.Count;n++)
			{
				PrinevikDBAdSenseChannel tmp=(PrinevikDBAdSenseChannel)aList[n];
				if(cache.ContainsKey(tmp.KeyTable))
					aList[n]=cache[tmp.KeyTable];
				else
					cache[tmp.KeyTable]=aList[n];
			}
			return(aList);
		}
		public static ArrayList retrieve(string where,string [] otherTables)
		{
			ArrayList aList=baseRetrieve(where,"AdSenseChannel",otherTables);
			int n;
			for(n=0;n<aList.Count;n++)
			{
				PrinevikDBAdSenseChannel tmp=(PrinevikDBAdSenseChannel)aList[n];
				if(cache.ContainsKey(tmp.KeyTable))
					aList[n]=cache[tmp.KeyTable];
				else
					cache[tmp.KeyTable]=aList[n];
			}
			return(aList);
		}
		public static ArrayList retrieve(string where,string [] otherTables,string [] otherTableAlias)
		{
			ArrayList aList=baseRetrieve(where,"AdSenseChannel",otherTables,otherTableAlias);
			int n;
			for(n=0;n<aList.Count;n++)
			{
				PrinevikDBAdSenseChannel tmp=(PrinevikDBAdSenseChannel)aList[n];
				if(cache.ContainsKey(tmp.KeyTable))
					aList[n]=cache[tmp.KeyTable];
				else
					cache[tmp.KeyTable]=aList[n];
			}
			return(aList);
		}
		/// <summary>
		/// Single-row variant; no match returns null and leaves the cache untouched.
		/// </summary>
		public static PrinevikDBAdSenseChannel retrieveA(string where)
		{
			PrinevikDBAdSenseChannel tmp
				=(PrinevikDBAdSenseChannel)baseRetrieveA(where,"AdSenseChannel");
			if(tmp==null)
				return(null);
			if(cache.ContainsKey(tmp.KeyTable))
				tmp= (PrinevikDBAdSenseChannel)cache[tmp.KeyTable];
			else
				cache[tmp.KeyTable]=tmp;
			return(tmp);
		}
		/// <summary>
		/// Keys below 1 return null without a query; a cache hit avoids the database, and a miss
		/// queries by KeyTable and caches the result. For example, an uncached key 3 runs "KeyTable
		/// = 3" and stores the object under 3. A missing row is not cached, so it is queried again
		/// on each call.
		/// </summary>
		public static PrinevikDBAdSenseChannel retrieveAForKey(int keyTable)
		{
			if(keyTable<1)
				return(null);
			if(cache.ContainsKey(keyTable))
				return((PrinevikDBAdSenseChannel)cache[keyTable]);
			PrinevikDBAdSenseChannel tmp
				=(PrinevikDBAdSenseChannel)baseRetrieveA("KeyTable = "+keyTable,"AdSenseChannel");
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
