using System;
using System.Collections;

namespace Prinevik.XSPData.Entity 
{
	/// <summary>
	/// Utility class that can remove duplicate entries in an array list
	/// </summary>
    public sealed class ArrayListDeDupe
    {
        public static void Ordered(ArrayList arlList)
        {
            // Walks backwards so that RemoveAt does not shift entries still to be checked. The
            // first occurrence is kept, compared with Equals, and the whole pass is O(n²).
            for (int i = arlList.Count - 1; i >= 0; i--)
                if (arlList.IndexOf(arlList[i]) < i)
                    arlList.RemoveAt(i);
        }
    }
}
