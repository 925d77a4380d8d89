/*
 * Caches one adapter per table name, each holding the table's column names and types and a pool of
 * unused integer keys. Keys come from a KeysToUse table: a query picks KeysToUse values inside a
 * moving window that no row of the target table already uses. NextKey hands the pooled keys out at
 * random, refills the pool when it is empty, and grows KeysToUse when too few free values remain.
 */
using System;
using System.Collections;

namespace Prinevik.XSPData.Database {
    internal sealed class PrinevikDataAdapter
    {
        private const int NumberOfKeysPerRetrieve = 100;
        /// <summary>
        /// Shared by all adapters and keyed by table name; new entries are added only under its
        /// lock in Get.
        /// </summary>
        static Hashtable adapters = new Hashtable();
        static Random rand = new Random();
        string tableName = "";
        string[] fieldNames = null;
        Type[] fieldTypes = null;
        ArrayList availableKeys = new ArrayList(1000);
        int setKeyCycleCount = 1;
        /// <summary>
        /// Together with maxKeyTable, bounds the window of KeysToUse values searched for free keys;
        /// -1 means not yet set.
        /// </summary>
        int minKeyTable = -1;
        int maxKeyTable = -1;
        object lockObj = new object();

        private PrinevikDataAdapter(string tableName)
        {
            this.tableName = tableName;

            // Reads one row only to record each column's name and type. Closing the reader inside
            // the using block makes the later Dispose do nothing.
            using (PrinevikDataReader reader = PrinevikServerSql.the.select("SELECT TOP 1 * FROM [" + tableName + "] ORDER BY KeyTable DESC"))
            {
                int fieldCount = reader.FieldCount;

                fieldNames = new string[fieldCount];
                fieldTypes = new Type[fieldCount];
                for (int i = 0; i < fieldCount; i++)
                {
                    fieldNames[i] = reader.GetName(i);
                    fieldTypes[i] = reader.GetFieldType(i);
                }
                reader.Close();
            }

        }

        private void setAvailableKeys()
        {
            trySetAvailableKeys();

            while (availableKeys.Count < NumberOfKeysPerRetrieve)
            {
                int max = PrinevikServerSql.the.selectInt("SELECT MAX(KeyTable) FROM KeysToUse");
                // When the highest KeysToUse value is below the level this pass needs, the table
                // is doubled by adding max to every value. For example, with values 1 to 500, max
                // is 500, so 501 to 1000 are inserted. Each pass raises the needed level by
                // another 100.
                if (max < minKeyTable + (NumberOfKeysPerRetrieve * setKeyCycleCount))
                    PrinevikServerSql.the.executeNonQuery("INSERT INTO KeysToUse ( KeyTable ) SELECT [KeyTable]+" + max + " AS Expr1 FROM KeysToUse");
                trySetAvailableKeys();
                setKeyCycleCount++;
            }
            setKeyCycleCount = 1;
        }

        private void trySetAvailableKeys()
        {
            // On first use the top of the window starts at the table's highest key, and every call
            // then widens it by 101.
            if (this.maxKeyTable == -1)
                this.maxKeyTable = PrinevikServerSql.the.selectInt("SELECT MAX(KeyTable) FROM [" + tableName + "]");

            maxKeyTable += 101;

            string sql = "SELECT TOP " + NumberOfKeysPerRetrieve + " KeysToUse.KeyTable" +
                " FROM [" + tableName + "] RIGHT JOIN KeysToUse" +
                " ON [" + tableName + "].KeyTable = KeysToUse.KeyTable" +
                " WHERE ((([" + tableName + "].KeyTable) Is Null)" +
                " AND ((KeysToUse.KeyTable) BETWEEN " + minKeyTable + " AND " + maxKeyTable + "))";
            using (PrinevikDataReader reader = PrinevikServerSql.the.select(sql))
            {
                while (reader.Read() && availableKeys.Count < NumberOfKeysPerRetrieve)
                {
                    int k = reader.GetInt32(0);
                    availableKeys.Add(k);
                    // Moves the bottom of the window past each key taken, so later queries skip
                    // values already pooled.
                    if (k >= minKeyTable)
                        minKeyTable = k + 1;
                }
                reader.Close();
            }
        }

        public static PrinevikDataAdapter Get(string tableName)
        {
            // Fast path without the lock; the second check inside the lock stops two threads from
            // building two adapters for one table.
            if (adapters[tableName] != null)
                return (PrinevikDataAdapter)adapters[tableName];
            PrinevikDataAdapter da = null;
            lock (adapters)
            {
                if (adapters[tableName] != null)
                    da = (PrinevikDataAdapter)adapters[tableName];
                else
                {
                    da = new PrinevikDataAdapter(tableName);
                    adapters[tableName] = da;
                }
            }
            return da;
        }

        public string TableName { get { return tableName; } }

        /// <summary>
        /// Returns copies, so callers can't alter the cached schema.
        /// </summary>
        public string[] FieldNames { get { return (string[])fieldNames.Clone(); } }

        public Type[] FieldTypes { get { return (Type[])fieldTypes.Clone(); } }

        public int NextKey
        {
            get
            {
                lock (lockObj)
                {
                    if (availableKeys.Count == 0)
                        setAvailableKeys();

                    // The chosen key is removed from the pool, so this pool never returns the same
                    // key twice.
                    int index = rand.Next(availableKeys.Count - 1), ret = (int)availableKeys[index];
                    availableKeys.RemoveAt(index);
                    // Keeps the top of the window at least as high as any key handed out.
                    if(ret > maxKeyTable) maxKeyTable = ret;
                    return ret;
                }
            }
        }
    } //end of PrinevikDataAdapter
}
