/*
 * Orders objects by a value reached through a dot-separated chain of public properties, read by
 * reflection. Each object's resolved value is cached on its first comparison. A sort therefore
 * reads each object's properties only once, and the same comparer won't see later changes to those
 * properties.
 */
using System;
using System.Collections;
using System.Reflection;

namespace Prinevik.XSPData.Entity {
    /// <summary>
    /// Compares 2 objects
    /// </summary>
    public sealed class PrinevikComparer : IComparer
    {
        string[] fieldsToCompare = null;
        int length = -1;
        Hashtable previous = new Hashtable();

        public PrinevikComparer(string fieldToCompare)
        {
            // For example, Parent.Name reads Parent on the object, then Name on the result.
            this.fieldsToCompare = fieldToCompare.Split(new char[]{'.'});
            length = fieldsToCompare.Length;
        }

        public int Compare(object x, object y)
        {
            if (x == y)
                return 0;

            object o1 = x;
            object o2 = y;
            if (previous.ContainsKey(x))
                o1 = previous[x];
            else
            {
                // Stops early at a null link, so a null anywhere in the chain resolves to null.
                for (int i = 0; i < length && o1 != null; i++)
                {
                    string fieldName = fieldsToCompare[i];
                    PropertyInfo prop1 = o1.GetType().GetProperty(fieldName);
                    o1 = prop1.GetValue(o1, null);
                }
                previous[x] = o1;
            }

            if (previous.ContainsKey(y))
                o2 = previous[y];
            else
            {
                for (int i = 0; i < length && o2 != null; i++)
                {
                    string fieldName = fieldsToCompare[i];
                    PropertyInfo prop2 = o2.GetType().GetProperty(fieldName);
                    o2 = prop2.GetValue(o2, null);
                }
                previous[y] = o2;
            }

            if (o1 == null || o2 == null)
                return o1 == null ? (o2 == null ? 0 : -1) : 1;
            return ((IComparable)o1).CompareTo(o2);
        }
    } //end of PrinevikComparer
}
