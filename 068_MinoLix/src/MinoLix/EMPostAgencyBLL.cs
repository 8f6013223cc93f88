/*
 * Business logic for post delegation. It reads delegation records and user stations through
 * GetPostAgencyInfoDAL, returns them as XML built by DSXmlConvertor, and keeps each user's
 * comma-separated station codes and names in step. Starting a delegation records it, removes the
 * post from the initiator's stations and adds it to the receiver's; ending one records the change
 * and does the reverse, both through AddOrRemoveStation. Most public methods log exceptions with
 * NLog and fall back to an empty string or -1, but GetNoStationInfo and GetUserStation let them
 * reach the caller.
 */
using System;
using System.Linq;
using MinoLix.PostAgency;
using System.Data;
using MinoLix.Util.Xml;
using NLog;
using MinoLix.DataBaseClient;

namespace MinoLix
{
    public class EMPostAgencyBLL
    {
        public EMPostAgencyBLL()
        { }

        #region 查询代理信息

        /// <summary>
        /// 查询代理信息
        /// </summary>
        /// <param name="PostAgencyUserID"></param>
        /// <returns></returns>
        public string GetPostAgencyInfo(string PostAgencyUserID)
        {
            // There are three outcomes: the XML of the delegation DataSet for a non-empty ID, the
            // literal message text for a null or empty ID, and an empty string, after logging,
            // when the query or conversion throws.
            string strXML = "";
            DataSet Ds = new DataSet();
            try
            {
                if (!string.IsNullOrEmpty(PostAgencyUserID))
                {
                    Ds = new GetPostAgencyInfoDAL().GetPostAgencyInfo(PostAgencyUserID);
                    strXML = DSXmlConvertor.GetXmlFromDS(Ds);
                    return strXML;
                }

                else
                {
                    strXML = "代理人ID为空";
                }
            }
            catch (Exception ex)
            {
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex);
            }
            return strXML;
        }

        /// <summary>
        /// 查询未工作的号位
        /// </summary>
        /// <param name="PostAgencyUserID"></param>
        public string GetNoStationInfo(string PostAgencyUserID)
        {
            string strXML = "";
            DataSet Ds = new DataSet();
            // Unlike the other readers this has no try block, so a query or conversion error
            // reaches the caller; when EMIsNullOrEmpty reports the ID empty, an empty string is
            // returned.
            if (!PostAgencyUserID.EMIsNullOrEmpty())
            {
                Ds = new GetPostAgencyInfoDAL().GetPostAgencyInfo(PostAgencyUserID);
                // The initiator's own delegation rows are passed along with the ID so DisposeDS
                // can add rows for the user's stations that are not yet delegated.
                strXML = DisposeDS(Ds, PostAgencyUserID);

                return strXML;
            }
            return strXML;
        }

        /// <summary>
        /// 查询被本人代理的人员去向
        /// </summary>
        /// <param name="PostAgencyUserID"></param>
        /// <returns></returns>
        public string GetHisPostAgencyInfo(string PostAgencyUserID)
        {
            string strXML = "";
            DataSet Ds = new DataSet();
            try
            {
                if (!string.IsNullOrEmpty(PostAgencyUserID))
                {
                    Ds = new GetPostAgencyInfoDAL().GetHisPostAgencyInfo(PostAgencyUserID);
                    strXML = DSXmlConvertor.GetXmlFromDS(Ds);
                    return strXML;
                }

                else
                {
                    strXML = "代理人ID为空";
                }
            }
            catch (Exception ex)
            {
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex);
            }
            return strXML;
        }

        /// <summary>
        /// 添加代理信息 
        /// 注：C#代码层面实现一次代理同步修改两个人的员工号位信息
        /// </summary>
        /// <param name="sm"></param>
        public int AddPostAgencyInfo(PostAgencyModel sm)
        {
            int i = -1;
            try
            {
                // The initiator, receiver and post codes must all be non-empty; otherwise nothing
                // is queried and -1 is returned.
                if (string.IsNullOrEmpty(sm.代理发起人编号) || string.IsNullOrEmpty(sm.代理接受人编号) || string.IsNullOrEmpty(sm.代理岗位编号))
                {
                    i = -1;
                }
                else
                {
                    DataSet currentDs = new GetPostAgencyInfoDAL().GetPostAgencyInfo(sm.代理发起人编号);

                    string agencyCode = string.Empty;
                    if (currentDs.Tables[0] != null && currentDs.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in currentDs.Tables[0].Rows)
                        {
                            // Each code is preceded by a comma, so the check below matches
                            // whole codes only.
                            agencyCode += "," + dr["代理岗位编号"].ToString();
                        }
                    }

                    // Example: existing codes P1 and P12 give ",P1,P12,"; a request for P1 finds
                    // ",P1," and stops, while a request for P2 finds no match and goes on.
                    if ((agencyCode + ",").Contains("," + sm.代理岗位编号 + ","))
                    {
                        // A return of -1 means missing input, a post that is already delegated,
                        // a failed step or a logged exception.
                        // A return of 0 or more is the result of the receiver's station update.
                        return -1;
                    }

                    //同步修改当事人的岗位信息
                    if (new GetPostAgencyInfoDAL().AddPostAgencyInfo(sm) >= 0 && AddOrRemoveStation(sm.代理发起人编号, sm.代理岗位编号, sm.岗位名称, false) >= 0)
                    {
                        // Reached only when the record insert and the initiator's removal both
                        // return 0 or more; && skips the removal if the insert is negative, and
                        // the receiver update's result becomes the return value.
                        i = AddOrRemoveStation(sm.代理接受人编号, sm.代理岗位编号, sm.岗位名称, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex);
            }
            return i;
        }

        /// <summary>
        /// 将datatable转换为xml
        /// </summary>
        private string DisposeDS(DataSet ds, string userID)
        {
            // Adds one row to ds for each station the user holds that is not already a delegated
            // post, so the XML lists both kinds together. Codes and names are parallel comma lists
            // from the first GetUserStation row, and each new row takes the name at its code's
            // index; for example, stations "A,B,C" with A delegated add rows for B and C.
            DataSet remainDs = new DataSet();

            //查询当前用户的在原有基础上添加一列当前账户岗位信息
            remainDs = new GetPostAgencyInfoDAL().GetUserStation(userID);
            string codeStr = remainDs.Tables[0].Rows[0]["岗位编号"].ToString();

            string nameStr = remainDs.Tables[0].Rows[0]["岗位名称"].ToString();
            //将其转化成列表
            var codeArr = codeStr.Split(',').ToArray();
            var nameArr = nameStr.Split(',').ToArray();
            //获取代理列表
            var query = ds.Tables[0].AsEnumerable().Select(dr => dr.EMGet<string>("代理岗位编号")).Distinct();
            if (codeArr.Length > 0)
            {
                for (int i = 0; i < codeArr.Length; i++)
                {
                    // Empty entries, such as those from an empty station string or a trailing
                    // comma, are skipped.
                    if (!query.Contains(codeArr[i]) && !string.IsNullOrEmpty(codeArr[i]))
                    {
                        DataRow dr = ds.Tables[0].NewRow();
                        dr["代理岗位编号"] = codeArr[i];
                        dr["岗位名称"] = nameArr[i];
                        dr["代理发起人编号"] = remainDs.Tables[0].Rows[0]["员工编号"];
                        dr["代理发起人姓名"] = remainDs.Tables[0].Rows[0]["姓名"];
                        ds.Tables[0].Rows.Add(dr);
                    }
                }
            }
            return DSXmlConvertor.GetXmlFromDS(ds);
        }
        #endregion

        #region 更新代理信息

        /// <summary>
        /// 获取用户的员工信息
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public string GetUserStation(string userID)
        {
            return DSXmlConvertor.GetXmlFromDS(GetUserStationDataSet(userID));
        }

        /// <summary>
        /// For a null or empty ID this returns a new DataSet with no tables; any DAL error is
        /// rethrown to the caller.
        /// </summary>
        private static DataSet GetUserStationDataSet(string userID)
        {
            DataSet userDs = new DataSet();
            try
            {
                if (!string.IsNullOrEmpty(userID))
                {
                    userDs = new GetPostAgencyInfoDAL().GetUserStation(userID);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return userDs;
        }
        /// <summary>
        /// 终止代理信息 
        /// </summary>
        /// <param name="sm"></param>
        public int UpDateStation(PostAgencyModel sm)
        {
            int i = -1;
            try
            {
                // Ending a delegation reverses AddPostAgencyInfo: the post goes back to the
                // initiator before it is removed from the receiver, and the receiver's result is
                // returned. No input field is checked here, and && skips the later steps once one
                // returns a negative value.
                if (new GetPostAgencyInfoDAL().UpDateStation(sm) >= 0 && AddOrRemoveStation(sm.代理发起人编号, sm.代理岗位编号, sm.岗位名称, true) >= 0)
                {
                    i = AddOrRemoveStation(sm.代理接受人编号, sm.代理岗位编号, sm.岗位名称, false);
                }
            }
            catch (Exception ex)
            {
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex);
            }
            return i;
        }

        /// <summary>
        /// 修改当事人的岗位信息(用于修改法定代表人的员工号位)
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="stationCode"></param>
        /// <param name="stationName"></param>
        /// <returns></returns>
        public int ModifyStatituteUserStation(string userID, string stationCode, string stationName)
        {

            var i = -1;
            try
            {
                i = new GetPostAgencyInfoDAL().ModifyPostAgencyUserStation(userID, stationCode, stationName);
            }
            catch (Exception ex)
            {
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Error(ex);
            }
            return i;
        }

        /// <summary>
        /// 传入团队代号和团队名称
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="stationCode"></param>
        /// <param name="stationName"></param>
        /// <param name="IsAdd"></param>
        /// <returns></returns>
        private int AddOrRemoveStation(string userID, string stationCode, string stationName, bool IsAdd)
        {
            var i = -1;

            // Only the first row is read, so the user must have a station row; an empty ID or a
            // result with no rows makes this indexing throw.
            DataSet ds = GetUserStationDataSet(userID);
            var codeStr = ds.Tables[0].Rows[0]["岗位编号"].ToString();
            var nameStr = ds.Tables[0].Rows[0]["岗位名称"].ToString();

            //当添加时
            if (IsAdd)
            {
                // When adding, an empty list becomes just the new code and name, and a code that
                // is not yet listed is appended, so "A,B" plus C gives "A,B,C". A code already
                // present writes the lists back unchanged, so adding it twice leaves one copy.
                if (string.IsNullOrEmpty(codeStr))
                {
                    i = ModifyStatituteUserStation(userID, stationCode, stationName);
                }

                else if (!codeStr.Split(',').Contains(stationCode))
                {
                    i = ModifyStatituteUserStation(userID, codeStr + "," + stationCode, nameStr + "," + stationName);
                }
                else
                {
                    i = ModifyStatituteUserStation(userID, codeStr, nameStr);
                }
            }
            else
            {
                // Codes are filtered by value and names are kept at the kept codes' positions. For
                // example, removing "B" from "A,B,C" gives "A,C".
                var s = codeStr.Split(',');
                var name = nameStr.Split(',');
                var code = string.Empty;
                var nam = string.Empty;
                // Empty entries are dropped as well, and a kept code with no name at its index
                // gets an empty name: codes "A,B,C" with names "x,y", removing A, give "B,C" and
                // "y,".
                var kept = Enumerable.Range(0, s.Length).Where(k => s[k] != stationCode && s[k] != "").ToList();
                code = string.Join(",", kept.Select(k => s[k]));
                nam = string.Join(",", kept.Select(k => k < name.Length ? name[k] : ""));

                i = ModifyStatituteUserStation(userID, code, nam);
            }
            return i;
        }
        #endregion
    }
}
