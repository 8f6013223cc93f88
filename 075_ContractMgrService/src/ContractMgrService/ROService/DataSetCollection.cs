/*
 * Holds a list of DataSets that can be reached by position or by DataSetName. Name lookup scans
 * from the start and uses the first match, so duplicate names hide later entries. Reading an
 * unknown name returns null, and assigning to one does nothing.
 */
using System.Collections.Generic;

namespace ContractMgrService.ROService
{
    public class DataSetCollection
    {
        public List<System.Data.DataSet> items;

        public DataSetCollection()
        {
            items = new List<System.Data.DataSet>(); 
        }

        public void Add(System.Data.DataSet ds)
        { 
            items.Add(ds); 
        }


        public int Count
        {
            get
            {
                return items.Count;
            }
        }

        public System.Data.DataSet this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        /// <summary>
        /// Unlike the integer indexer, this setter cannot append: a name not already present is
        /// ignored.
        /// </summary>
        public System.Data.DataSet this[string dataSetName]
        {
            get
            {
                return FindByName(dataSetName);
            }
            set
            {
                int index = FindIndexByName(dataSetName);
                if (index != -1)
                { 
                    items[index]=value;
                }
            }
        }

        public System.Data.DataSet FindByName(string dataSetName)
        {
            int index = FindIndexByName(dataSetName);
            if (index != -1)
            {
                return items[index];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Linear scan comparing DataSetName exactly with ==, so the match is case-sensitive; -1
        /// means not found.
        /// </summary>
        private int FindIndexByName(string dataSetName)
        {
            for (int i = 0; i <= items.Count - 1; i++)
            {
                if (items[i].DataSetName == dataSetName)
                {
                    return i;
                }
            }
            return -1;
        }

    }
}
