/*
 * Holds a named query with its SQL condition text and an optional list of nested queries, forming
 * a tree of EMDSTransformQuery nodes.
 */
using System.Collections.Generic;
/// <summary>
// 变形查询数据类
/// </summary>
namespace MinoLix.Biz.EMPeriodTransformReport
{
    public class EMDSTransformQuery
    {
        string _Name;               //查询名称
        string _Condition;          //查询条件值，SQL语句查询
        /// <summary>
        /// Not set by the constructor, so it stays null until assigned, and code walking the tree
        /// must expect that.
        /// </summary>
        List<EMDSTransformQuery> _SubQueries;   //子查询

        public string Name
        {
            get { return _Name; }
            set { _Name = value;}
        }

        public string Condition
        {
            get { return _Condition; }
            set { _Condition = value; }
        }

        public List<EMDSTransformQuery> SubQueries
        {
            get { return _SubQueries; }
            set { _SubQueries = value;}
        }

        public EMDSTransformQuery(string name, string condition)
        {
            Name = name;
            Condition = condition;
        }
    }
}
