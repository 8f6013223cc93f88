/*
 * Reads grid styling rules for one function node from three tables, each filtered by Gnid: row
 * style conditions, cell style conditions and style field names. Each method clears the inherited
 * ParamList and binds the node id as @funId before querying through DaoService, so all queries on
 * one instance share that parameter list. The four-argument overload runs all three queries at
 * once, filling containers supplied by the caller instead of returning new ones.
 */
using System.Collections.Generic;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.DA;
using MinoLix.Util.Str;

namespace MinoLix.DevGridStyle
{
    public class GetDevGridStyle:DAOBase
    {
        public GetDevGridStyle()
        {
			
        }

        // 指定一个功能节点 获得一行样式条件数据
        public System.Data.DataSet GetDevGridRowStyleData(int funId)
        {
            // Clearing first stops parameters left from an earlier query on this instance from
            // being sent with this one.
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return DaoService.GetDBDataSet(SqlUtil.GetSelSql("*", "EMCustomStyleForGridRow", "Gnid=@funId"), ParamList);
        }

        // 指定一个功能节点 获得一列样式条件数据
        public System.Data.DataSet GetDevGridCellStyleData(int funId)
        {
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return DaoService.GetDBDataSet(SqlUtil.GetSelSql("*", "EMCustomStyleForGridCell", "Gnid=@funId"), ParamList);
        }

        // 指定一个功能节点 获得样式字段列表
        public List<string> GetDevGridStyleData(int funId)
        {
            List<string> retList = new List<string>();

            ParamList.Clear();
            ParamList.Add("@funId", funId);
            using (System.Data.DataSet ds = DaoService.GetDBDataSet(SqlUtil.GetSelSql("*", "EMCustomStyleFields", "Gnid=@funId"), ParamList))
            {
                // Only the first result table is read, and each row adds its FieldName as a
                // string, so a node with no rows gives an empty list.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    retList.Add(dr["FieldName"].ToString());
                }
            }

            return retList;
        }

        public void GetDevGridStyleData(int funId,List<string> StyleFieldList, System.Data.DataSet CellStyleDs, System.Data.DataSet RowStyleDs)
        {
            ParamList.Clear();
            ParamList.Add("@funId", funId);

            // Merge adds the fetched rows to whatever the caller's DataSets already hold, so
            // passing in non-empty sets accumulates the rows rather than replacing them.
            RowStyleDs.Merge(DaoService.GetDBDataSet(SqlUtil.GetSelSql("*", "EMCustomStyleForGridRow", "Gnid=@funId"), ParamList));
            CellStyleDs.Merge(DaoService.GetDBDataSet(SqlUtil.GetSelSql("*", "EMCustomStyleForGridCell", "Gnid=@funId"), ParamList));

            // The same @funId binding serves all three queries, which is why ParamList is cleared
            // only once in this method.
            using (System.Data.DataSet ds = DaoService.GetDBDataSet(SqlUtil.GetSelSql("*", "EMCustomStyleFields", "Gnid=@funId"), ParamList))
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    StyleFieldList.Add(dr["FieldName"].ToString());
                }
            }

        }

    }
}
