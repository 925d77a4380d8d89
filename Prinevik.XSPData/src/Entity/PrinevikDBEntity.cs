/*
 * Base class for database records: it turns each subclass's field list into SQL text and runs it
 * through the shared server object. Field values are read and written by reflection on properties
 * of the same name. A snapshot of those values, taken after each load or save, lets the class
 * detect edits, send only changed columns in an UPDATE, and roll edits back. The static retrieve
 * helpers create the subclass by name, fill it from the reader, then take the snapshot. Save and
 * delete keep the subclass's cache, keyed by KeyTable, in step with the table.
 */
using System.Data;
using System.Windows.Forms;
using Prinevik.XSPData.Database;
using System.Globalization;
using System.Data.SqlClient;
using System.Collections;
using System;
using System.IO;
using System.Text;
using System.Reflection;

namespace Prinevik.XSPData.Entity
{
	public abstract class PrinevikDBEntity
	{
		public const int LISTVIEWTYPE_DEFAULT= -1000;
		/// <summary>
		/// Field values as of the last load or save, keyed by field name; needsSaving, undoChanges
		/// and writeUpdateSql compare against or restore from it.
		/// </summary>
		private Hashtable oldValues= new Hashtable();
		private bool isNewRecord= true;
		private int keyTable= -1;
		/// <summary>
		/// Built on first use by the DateTimeFormatter property and kept for later calls.
		/// </summary>
		private IFormatProvider dateTimeFormatter= null;	protected long DatabaseVersion= -1;

		internal abstract string[] getFieldNames();
		
		internal abstract string getTableName();
		
		internal abstract Hashtable getCache();

		internal abstract PrinevikDataAdapter getDataAdapter();

		public bool IsNewRecord
		{
			get{ return isNewRecord; }
		}

		/// <summary>
		/// Fills the snapshot by reading every field through getValue, so each name in
		/// getFieldNames must map to a readable property.
		/// </summary>
		internal virtual void setOldValues()
		{
			string[] fieldNames= getFieldNames();

			foreach ( string field in fieldNames )
			{
				object obj= getValue( field ); 

				oldValues[field]= obj;
			}
		}

		public int KeyTable
		{
			get{ return keyTable; }
		}

		public virtual ListViewItem getListViewItem( int type )
		{
			string[] strings= new string[2];
			strings[0]= this.GetType().ToString();
			strings[1]= KeyTable.ToString();

			return new ListViewItem( strings );
		}

		/// <summary>
		/// Takes the next key from the subclass's data adapter and marks the record as new, so the
		/// next save issues an INSERT.
		/// </summary>
		public int assignKeyTable()
		{
			isNewRecord= true;

			return assignKeyTable( getDataAdapter().NextKey );
		}

		public int assignKeyTable( int key )
		{
			keyTable= key;

			return keyTable;
		}

		/// <summary>
		/// The cached entry is removed only if the command does not throw; any failure is rethrown
		/// with the SQL text as its message.
		/// </summary>
		public virtual bool delete()
		{
			string query= writeDeleteSql();

			try
			{
				int rows= PrinevikServerSql.the.executeNonQuery( query );

                //cleanup cache
				getCache().Remove( KeyTable );

				return rows == 1 ? true : false;
			}
			catch( Exception e )
			{
				throw new Exception( query, e );
			}
		}

		/// <summary>
		/// Field index 0 is not checked here, unlike writeUpdateSql, which starts at 0.
		/// </summary>
		public virtual bool needsSaving()
		{
			if( isNewRecord ) return true;

			string[] fieldNames= getFieldNames();
			int length= fieldNames.Length;

			for( int i= 1 ; i < length; i++ )
			{
				object oldValue= oldValues[fieldNames[i]];
				object newValue= getValue( fieldNames[i] );

				// Reference equality settles identical objects and two nulls before the null
				// checks below run.
				if( oldValue == newValue )
				{
					continue;
				}
                
				//if somebody assigned null
				if( oldValue == null && newValue != null ) return true;
				if( oldValue != null && newValue == null ) return true;


				// Trim both strings
				if(newValue is string)
					newValue = ((string)newValue).Trim();
				// Trimming lets "abc " and "abc" count as equal, so trailing or leading spaces
				// alone do not mark the record as changed.
				if(oldValue is string)
					oldValue = ((string)oldValue).Trim();


				if( oldValue != null && !oldValue.Equals( newValue ) )
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Restores each field from the snapshot through the property setters, again skipping index
		/// 0.
		/// </summary>
		public virtual void undoChanges()
		{
			string[] fieldNames= getFieldNames();
			int length= fieldNames.Length;

			for( int i= 1 ; i < length; i++ )
				setValue(  fieldNames[i], oldValues[fieldNames[i]] );
		}

		public virtual bool save()
		{
			string query= writeSaveSql();

			try
			{
				// A null query means writeUpdateSql found no changed field; the method then
				// reports success without touching the cache or the snapshot.
				if( query == null ) return true;

				int rows= PrinevikServerSql.the.executeNonQuery( query );

				// The cache entry and the new snapshot are set only after the command runs without
				// throwing.
				getCache()[KeyTable]= this;

				isNewRecord= false;
				setOldValues();

				return rows == 1 ? true : false;
			}
			catch( Exception e )
			{
				throw new Exception( query, e );
			}
		}

		protected string writeSaveSql()
		{
			return ( isNewRecord ) ? writeInsertSql() : writeUpdateSql();
		}

		/// <summary>
		/// Column names and values are both emitted in getFieldNames order, so the two lists line
		/// up by position.
		/// </summary>
		protected string writeInsertSql()
		{
			string[] fieldNames= getFieldNames();

			StringBuilder query= new StringBuilder( "INSERT INTO [" + getTableName() + "] ([" );
			query.Append( fieldNames[0] );

			int length= fieldNames.Length;
			int i;

			for( i= 1 ; i < length; i++ )
			{
				query.Append( "], [" ); query.Append( fieldNames[i] );
			}

			query.Append( "]) VALUES (" );
			object o= getValue( fieldNames[0] );
			string sqlValue= getSqlValue( o );
			query.Append( sqlValue );

			for( i= 1 ; i < length; i++ )
			{
				query.Append( ", " );
				o= getValue( fieldNames[i] );
				sqlValue= getSqlValue( o );
				query.Append( sqlValue );
			}

			query.Append( ")" );

			return query.ToString();
		}

		protected string writeUpdateSql()
		{
			string[] fieldNames= getFieldNames();
			StringBuilder query= new StringBuilder( "UPDATE [" + getTableName() + "] SET " );

			bool first= false;
			int length= fieldNames.Length;

			for( int i= 0 ; i < length; i++ )
			{
				object oldValue= oldValues[fieldNames[i]];
				object newValue= getValue( fieldNames[i] );

				// A field goes into SET when its snapshot value is null or no longer equals the
				// current value.
				if( oldValue == null || !oldValue.Equals( newValue ) )
				{
					if( first ) query.Append( ", " );
					else first= true;

					query.Append( "[" ); query.Append( fieldNames[i] ); query.Append( "] = " );
					string sqlValue= getSqlValue( newValue );

					query.Append( sqlValue );
				}
			}

			// Returns null when nothing changed, which save treats as nothing to do.
			if( !first ) return null;
			query.Append( " WHERE KeyTable = " );
			query.Append( KeyTable );

			return query.ToString();
		}

		protected string writeDeleteSql()
		{
			return "DELETE FROM [" + getTableName() + "] WHERE KeyTable = " + KeyTable;
		}

		/// <summary>
		/// A field name starting with "Enum" maps to the property without that prefix, for example
		/// "EnumStatus" reads property Status.
		/// </summary>
		private object getValue( string field )
		{
			if(field.StartsWith("Enum"))
				field = field.Substring(4);

			PropertyInfo propInfo= this.GetType().GetProperty( field );

			return propInfo.GetValue( this, null );
		}

		private void setValue( string field, object o )
		{
			if(field.StartsWith("Enum"))
				field = field.Substring(4);

			PropertyInfo propInfo= this.GetType().GetProperty( field );

			propInfo.SetValue( this, o, null );
		}

		/// <summary>
		/// Strings are quoted with embedded quotes doubled, and an empty string becomes a single
		/// space. Dates use the en-US format wrapped in # marks. Enums become their int value, and
		/// other formattable values use the invariant culture, so 1.5 stays "1.5" in any locale.
		/// </summary>
		private string getSqlValue( object o )
		{
			if( o == null ) return "NULL";
			else if( o.GetType() == typeof(string)  )
					if( ((string)o).Length == 0 ) return "' '";
					else return "'" + ((string)o).Replace( "'", "''" ) + "'";
			else if( o.GetType() == typeof(DateTime)  )
					return ((DateTime)o).ToString( "#dd MMM yyyy HH:mm:ss#", DateTimeFormatter );
			else if( o.GetType().IsEnum) return ((int)o).ToString();
			else if( o is IFormattable ) return ((IFormattable)o).ToString( null, CultureInfo.InvariantCulture );
			else return o.ToString();
		}

		private IFormatProvider DateTimeFormatter
		{
			get
			{
				if( dateTimeFormatter == null )
				{
					CultureInfo culture= CultureInfo.CreateSpecificCulture( "en-US" );
					dateTimeFormatter= culture.DateTimeFormat;
				}

				return dateTimeFormatter;
			}
		}

		/// <summary>
		/// Only the key, taken from column 0, is read here; overrides read the remaining columns.
		/// </summary>
		internal virtual void setWholeRow( PrinevikDataReader reader )
		{
			keyTable= reader.GetInt32( 0 );

			isNewRecord= false;
		}


		protected static ArrayList baseRetrieve( string where, string tableName )
		{
			return baseRetrieve( where, tableName, new string[0], new string[0] );
		}

		protected static ArrayList baseRetrieve( string where, string tableName, string[] otherTables )
		{
			// The alias array is all nulls, which concatenate as empty text, so the extra tables
			// are joined without aliases.
			return baseRetrieve( where, tableName, otherTables, new string[otherTables.Length] );
		}

		protected static ArrayList baseRetrieve( string where, string tableName, string[] otherTables, 
			string[] otherTableAlias )
		{
			// Extra tables are added to FROM with commas, so any join condition has to be in the
			// where text.
			string query= "SELECT [" + tableName + "].* FROM [" + tableName +"]";
			
			int i;
			int length = otherTables.Length;
			for( i = 0; i < length; i++ )
			{
				query += ", ["+otherTables[i]+"] "+otherTableAlias[i];
			}
			query += " WHERE " + where;
			try
			{
				Assembly assembly= Assembly.GetExecutingAssembly();
				ArrayList results = new ArrayList();
				using( PrinevikDataReader dr= PrinevikServerSql.the.select(query) )
				{
					if(dr.Read())
					{
						// The first record's type comes from the table name, as "PrinevikDB" +
						// tableName in this namespace; later rows use factory() on the previous
						// record so each row gets its own instance.
						PrinevikDBEntity record= (PrinevikDBEntity)assembly.CreateInstance( typeof(PrinevikDBEntity).Namespace + ".PrinevikDB" + tableName );
						do
						{
							record.setWholeRow( dr );
							record.setOldValues();

							results.Add( record );

							if( !dr.Read() ) break;

							record = record.factory();
						}
						while ( true );
					}
					dr.Close();
				}
				return results;
			}
			catch( Exception e )
			{
				throw new Exception( query, e );
			}
		}

		/// <summary>
		/// Returns null when no row matches; otherwise one record built by name the same way as in
		/// baseRetrieve.
		/// </summary>
		protected static PrinevikDBEntity baseRetrieveA( string where, string tableName )
		{
			string query= "SELECT TOP 1 * FROM [" + tableName +"] WHERE " + where;

			try
			{
				PrinevikDBEntity result= null;
				using( PrinevikDataReader dr= PrinevikServerSql.the.select(query) )
				{
					if( !dr.Read() ) return null;

					Assembly assembly= Assembly.GetExecutingAssembly();

					result = (PrinevikDBEntity)assembly.CreateInstance( typeof(PrinevikDBEntity).Namespace + ".PrinevikDB" + tableName );
					result.setWholeRow( dr );
					result.setOldValues();
					dr.Close();
				}
				return result;
			}
			catch( Exception e )
			{
				throw new Exception( query, e );
			}
		}
		
		public abstract PrinevikDBEntity factory();


		/// <summary>
		/// The first int is either the marker written by writeExternal, followed by the version and
		/// then the key, or the key itself. This lets streams written without the marker still be
		/// read.
		/// </summary>
		public virtual void readExternal( BinaryReader reader )
		{
			keyTable= reader.ReadInt32();

			if(KeyTable == NEW_WRITE_EXTERNAL)
			{
				DatabaseVersion = reader.ReadInt64();
				keyTable= reader.ReadInt32();
			}

			isNewRecord  = false;
		}

		public virtual void writeExternal( BinaryWriter writer )
		{
			writer.Write( NEW_WRITE_EXTERNAL );
			writer.Write( PrinevikData.the.DatabaseVersion );
			writer.Write( keyTable );
		}

		protected abstract void writeExternalForCrc( BinaryWriter writer );
		
		private const int NEW_WRITE_EXTERNAL= -12345;

		/// <summary>
		/// The CRC covers only what the subclass writes in writeExternalForCrc.
		/// </summary>
		public long getCRC()
		{
			MemoryStream memStream= new MemoryStream();
			BinaryWriter writer= new BinaryWriter( memStream );

			writeExternalForCrc( writer );

			return PrinevikCrc.CRC( memStream );
		}

		/// <summary>
		/// Two records are equal only when they have the same runtime type and the same KeyTable.
		/// </summary>
		public override bool Equals(object o)
		{
			if( o == null ) return false;
			else if( !o.GetType().Equals( GetType() ) ) return false;

			return ((PrinevikDBEntity)o).keyTable == keyTable;
		}

		/// <summary>
		/// Combines the table name and key, matching Equals for records of the same type.
		/// </summary>
		public override int GetHashCode()
		{
			return (getTableName() + keyTable).GetHashCode();
		}
	}
}
