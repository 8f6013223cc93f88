/*
 * Reads posts from 岗位表: by id, by a list of ids, all posts, or only enabled posts.
 * GetDSByWFTemplateId runs two queries: first the approver post ids of a workflow's middle-node
 * steps, then the enabled posts whose ids are in that list. The same parameter list is used by
 * every method, and most add to it without clearing it.
 */
using System;
using System.Text;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using System.Data;

namespace MinoLix.DA
{
    /// <summary>
    /// 岗位类数据访问层
    /// </summary>
    public class PostDAO:DAOBase
    {
        /// <summary>
        /// 根据步骤模版的ID去获得模版涉及到的所有岗位表
        /// </summary>
        public DataSet GetDSByWFTemplateId(string WorkflowTempleteID)
        {
            //取得该流程涉及到的，无重复存储的审批岗位
            string strSQL = "SELECT 审批岗位编号 FROM 流程步骤表 WHERE 流程编号=@WorkflowTempleteID and 审批岗位编号 is not null and 节点类别=@nodeType";
            this.ParamList.Add("@WorkflowTempleteID", WorkflowTempleteID);
            this.ParamList.Add("@nodeType", "中间节点");
            DataSet postIdDs = this.DaoService.GetDBDataSet(strSQL, this.ParamList);

            StringBuilder sbPostIdList = new StringBuilder();
            // Ids are not made distinct. A repeated id in the list still matches each post row
            // once, so the result has no duplicates.
            foreach( DataRow dr in postIdDs.Tables[0].Rows)
            {
                sbPostIdList.Append(dr["审批岗位编号"].ToString()+",");
            }

            // Example: ids A1 and B2 give "A1,B2". Post A1 is tested as ",A1," inside ",A1,B2,"
            // and matches, while post A is tested as ",A," and does not. With no ids found, the
            // method returns null instead of an empty data set.
            if (sbPostIdList.Length > 0)
            {
                string postIdList = sbPostIdList.ToString().TrimEnd(',');
                // CHARINDEX matches each post id wrapped in commas against the comma-wrapped list,
                // so only whole ids match.
                strSQL = SqlUtil.GetSelSql("* ", "岗位表", "启用标志=1 and CHARINDEX(','+岗位编号+',',','+@postIdList+',')>0");
                this.ParamList.Add("@postIdList", postIdList);
                return this.DaoService.GetDBDataSet(strSQL, this.ParamList);
            }
            else
                return null;

        }
        /// <summary>
        /// 根据岗位Id获得岗位集信息
        /// </summary>
        public DataSet GetDSByPostId(string postId)
        {
            string strSQL = SqlUtil.GetSelSql("* ", "岗位表", "岗位编号=@postID");
            this.ParamList.Add("@postID", postId);
            return this.DaoService.GetDBDataSet(strSQL, this.ParamList);
        }

        /// <summary>
        /// 得到岗位表中的所有信息
        /// </summary>
        public DataSet GetAllPostInfo()
        {
            string strSQL = SqlUtil.GetSelSql("* ", "岗位表", null);
            return this.DaoService.GetDBDataSet(strSQL, null);
        }

        /// <summary>
        /// 得到所有启用属性为真，并且被员工引用过的岗位数据集
        /// </summary>
        public DataSet GetUesAblePostInfo()
        {
            // A post counts as used when its id appears anywhere inside an employee's 岗位编号 value,
            // as a substring.
            string strSQL = SqlUtil.GetSelSql("岗位编号,岗位名称 ", "岗位表", 
                "启用标志=1 AND EXISTS(SELECT * FROM 员工表 WHERE 员工表.岗位编号 LIKE '%'+岗位表.岗位编号+'%')");
            return this.DaoService.GetDBDataSet(strSQL, null);
        }

        /// <summary>
        /// 根据岗位Idlist获得岗位集信息
        /// </summary>
        public DataSet GetDSByPostIdList(string postIdList)
        {
            // Each post id wrapped in commas is matched against the comma-wrapped list, so only
            // whole ids match.
            string strSQL = SqlUtil.GetSelSql("* ", "岗位表", "','+@postID+',' LIKE '%,'+岗位编号+',%'");
            this.ParamList.Add("@postID", postIdList);
            return this.DaoService.GetDBDataSet(strSQL, this.ParamList);
        }

        /// <summary>
        /// 根据岗位Id获得岗位审批时限
        /// </summary>
        public double GetTimeSpanByPostId(string postId)
        {
            string strSQL = SqlUtil.GetSelSql("审批时限", "岗位表", "岗位编号=@postID");
            this.ParamList.Add("@postID", postId);
            object returnValue = this.DaoService.ExecuteScalar(CommandType.Text, strSQL, ParamList);
            // Returns 0 when no row is found, the value is NULL, or the value is empty text;
            // otherwise the value is converted to double.
            return Convert.ToDouble(returnValue == null || returnValue == DBNull.Value || returnValue.ToString() == "" ? 0 : returnValue);
        }

        /// <summary>
        /// 判断该岗位是否启用
        /// </summary>
        public int NewCheckPost(string postId)
        {
            string strSQL = SqlUtil.GetSelSql("COUNT(*)", "岗位表", "岗位编号=@postID and 启用标志=1");
            this.ParamList.Add("@postID", postId);
            // Gives the number of enabled posts with this id, usually 0 or 1.
            return (int)this.DaoService.ExecuteScalar(CommandType.Text, strSQL, ParamList);
        }

		/// <summary>
		/// 根据岗位编号列表获得启用的岗位
		/// </summary>
		/// <param name="posts">岗位编号列表，形如 ('编号1','编号2')</param>
		public DataSet GetWfStepPost(string posts)
		{
			// Example: "('P1','P2')" loses its parentheses and is split into 'P1' and 'P2'. The
			// quotes are trimmed, giving parameters @post0=P1 and @post1=P2, and the query uses
			// "in (@post0,@post1)". A null or empty input gives one empty parameter.
			string[] postIds = ( posts ?? "" ).Trim().TrimStart( '(' ).TrimEnd( ')' ).Split( ',' );
			StringBuilder sbParamNames = new StringBuilder();
			// Cleared so that @postN names from an earlier call are not added again.
			this.ParamList.Clear();
			for( int i = 0; i < postIds.Length; i++ )
			{
				string paramName = "@post" + i.ToString();
				sbParamNames.Append( paramName + "," );
				this.ParamList.Add( paramName, postIds[i].Trim().Trim( '\'' ) );
			}
			string strSQL = SqlUtil.GetSelSql( "*" , "岗位表" , "启用标志=1 and 岗位编号 in (" + sbParamNames.ToString().TrimEnd( ',' ) + ")" );
			return this.DaoService.GetDBDataSet( strSQL , this.ParamList );
		}

    }
}
