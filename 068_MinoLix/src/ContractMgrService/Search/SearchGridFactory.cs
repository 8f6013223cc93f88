/*
 * Maps a grid-type name to a search-grid instance: the string is parsed into the enum, Search and
 * Order each get their own condition editor, and Method or any other value yields null.
 */
using System;
using MinoLix.Util.XmlCondition;
using MinoLix.Util.Xml;

namespace ContractMgrService.Search
{
    public class SearchGridFactory
    {
        public enum SearchGridType { Search, Order, Method }
        public static SearchGrid Create(string GridType)
        {           
            // Enum.Parse is case-sensitive here and throws ArgumentException for names outside the
            // enum, such as "search"; a numeric string such as "5" parses without error and falls
            // through to the null default.
            SearchGridType  type =  (SearchGridType)Enum.Parse(typeof(SearchGridType), GridType);
            switch (type)
            {
                case  SearchGridType.Search:return new AdvSearchConditionVindicate();
                case SearchGridType.Order: return new AdvSearchOrderConditionVindicate();
                default: return null;
            }
        }
    }
}
