/*
 * Builds the expert pool for a random draw from a set of candidate DataRows and an XML
 * configuration file whose path comes from the "RandomExpertConfig" app setting. Column 0 of the
 * config's first table lists the expert numbers that must take part. Column 1 lists the numbers to
 * leave out. ChooseRandomExpert fills the two private lists from those columns and sets
 * fixRandomNum to the number of random slots still open. GetRandomExpertFromXml packs the fixed
 * experts, the remaining pool and the capped random count into a RandomExpertEntity. The shared
 * fields are reset on every call to ChooseRandomExpert.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using MinoLix.Util.Xml;
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;



namespace MinoLix.RandomExpert
{
    public class MinoLixChooseRandomExpertLogic
    {

        #region 按指定人员设置随机时，实现方法

        /// <summary>
        ///按指定人员设置随机时，实现方法
        /// </summary>
        /// <param name="piintChooseNum">专家数</param>
        /// <param name="pidrSelectFromInfo">专家池</param> 
        /// <returns>返回计算后的随机专家信息</returns>
        public RandomExpertEntity GetRandomExpertFromXml(int piintChooseNum,   ////数量
           DataRow[] pidrSelectFromInfo)
        {
            // myds stays null if the file is missing or cannot be read. ChooseRandomExpert then
            // treats the whole pool as random with no fixed experts.
            DataSet myds = null;

            StreamReader sr = null;
            List<DataRow> myDataRowList = pidrSelectFromInfo.ToList();

           
               
                try
              {            
                 // File.Exists returns false for a null path, so a missing app setting is handled
                 // the same way as a missing file.
                 if (File.Exists(FilePath))
                  {
                    sr = new StreamReader(FilePath, Encoding.Default);
                    string xml = sr.ReadToEnd();
                    myds = (DSXmlConvertor.GetDSFromXml(xml));  
                    if (sr != null) sr.Close();
                  }                                  
                } 
 
                catch (Exception)
                { }

               
            
            // This call also fills _deafaultExportDRList and sets fixRandomNum. Both are read
            // below, so it must come before them.
            myDataRowList = ChooseRandomExpert(piintChooseNum, pidrSelectFromInfo, myds);
            RandomExpertEntity myResultEntity = new RandomExpertEntity();
            myResultEntity.DefaultExpertList = _deafaultExportDRList;
            myResultEntity.ExpertSourceList = myDataRowList;

            // The random count is capped at the pool size and written back to the field. Example:
            // with fixRandomNum 3 and a remaining pool of 2 rows, RandomCount becomes 2.
            if (fixRandomNum > myResultEntity.ExpertSourceList.Count())
            {
                fixRandomNum = myResultEntity.ExpertSourceList.Count();
            }
            myResultEntity.RandomCount = fixRandomNum;


            return myResultEntity;

        }

        private List<DataRow> ChooseRandomExpert(int randomExpertNum, DataRow[] pidrSelectFromInfo, DataSet randomConfigDS)
        {
            // The pool is copied into a new list, so removals below change only the returned list
            // and not the caller's array.
            List<DataRow> resultDataRowList = pidrSelectFromInfo.ToList();
            _deafaultExportDRList = new List<DataRow>();
            _deafaultDELExportDRList = new List<DataRow>();
            


                // With no config, all requested experts are random. Example: 5 requested gives
                // fixRandomNum 5, and the full pool is returned.
                if (randomConfigDS == null)
                {
                    GetFixRandomNum(randomExpertNum, 0);
                    return resultDataRowList;
               }

                // The fixed list (column 0) and the removal list (column 1) are both matched
                // against the full pool before any rows are removed.
                AnaXmlData(randomConfigDS, 0, resultDataRowList);
                AnaXmlData(randomConfigDS, 1, resultDataRowList);

           
                int defaultExpertcount = _deafaultExportDRList.Count;
                // Example: 5 requested with 2 fixed experts found sets fixRandomNum to 3.
                GetFixRandomNum(randomExpertNum, defaultExpertcount);

                // When the fixed experts fill or exceed the request, no random slots remain. Extra
                // fixed experts are then dropped at random, and the pool is returned with no
                // removals made.
                if (fixRandomNum == 0)
                {
                    if (defaultExpertcount > randomExpertNum)
                    {
                        int delnum = (defaultExpertcount - randomExpertNum);
                        for (int i = 0; i < delnum; i++)
                        {
                            // The bound shrinks by one on each pass to match the list length.
                            // Example: 5 fixed and 3 requested gives delnum 2; the first index is
                            // drawn from 0 to 4, the second from 0 to 3.
                            int j = NextRandomIndex(defaultExpertcount - i);
                            _deafaultExportDRList.RemoveAt(j);

                        }
                    }
                    return resultDataRowList;
                }

             

                // Fixed experts and excluded experts are both taken out of the pool, so the random
                // draw cannot pick them. Example: 10 rows, 2 fixed and 1 excluded leave 7.
                DelExpertByConfigList(resultDataRowList, _deafaultExportDRList);
                DelExpertByConfigList(resultDataRowList, _deafaultDELExportDRList);

                return resultDataRowList;
            }

        /// <summary>
        /// 取 0 到 maxExclusive-1 之间的随机下标
        /// </summary>
        private static int NextRandomIndex(int maxExclusive)
        {
            // A bound of 0 or 1 returns 0 without using the generator.
            if (maxExclusive <= 1) return 0;
            byte[] buffer = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(buffer);
            }
            // Four random bytes form an unsigned 32-bit value, and the remainder after dividing by
            // maxExclusive gives an index from 0 to maxExclusive-1.
            return (int)(BitConverter.ToUInt32(buffer, 0) % (uint)maxExclusive);
        }

        /// <summary>
        /// 从随机的专家列表中移除指定专家
        /// </summary>
        /// <param name="podrcRandomExpertList">随机专家列表</param>
        /// <param name="DelDRList">需要移除的专家列表</param>
            private void DelExpertByConfigList(List<DataRow> podrcRandomExpertList,
                List<DataRow> DelDRList)
            {
                // Each row is matched by reference with Contains and Remove. Only the first
                // occurrence is removed, and rows not in the pool are skipped.
                foreach (var defaultdr in DelDRList)
                {
                    if (podrcRandomExpertList.Contains(defaultdr))
                        podrcRandomExpertList.Remove(defaultdr);
                }
            }

    
        #endregion

        #region 分析确定专家和移除专家
        /// <summary>
            /// 从XML文件确认出需要确定参加随机的专家和需要移除的专家列表
            /// </summary>
            /// <param name="randomConfigDS">确认参加随机和移除的专家配置</param>
            /// <param name="num">0-确定参加的专家 1-移除专家</param>
            /// <param name="podrcRandomExpertList">随机专家列表</param>
            private void AnaXmlData(DataSet randomConfigDS, int num, List<DataRow> podrcRandomExpertList)
            {

                if (randomConfigDS == null)
                {
                    return;
                }
                

                //0 确定参加的专家  1  移除专家

                DataTable tbxmlid = randomConfigDS.Tables[0];

                for (int i = 0; i < tbxmlid.Rows.Count; i++)
                {

                    // Column num of each config row holds a comma-separated list of expert
                    // numbers. Empty entries are dropped, so ",,12," yields only "12".
                    string[] expertStrs = (tbxmlid.Rows[i][num].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)); 

                    if (expertStrs != null)
                    {
                        foreach (string exper in expertStrs)
                        { 
                        // The match is an exact string comparison on the "专家编号" column. Only the
                        // first matching pool row is taken, and numbers with no match are ignored.
                        IEnumerable<DataRow> tmpresult = podrcRandomExpertList.Where(rowObj => rowObj["专家编号"].ToString() == exper);

                        if (tmpresult != null && tmpresult.Count() > 0)
                        {
                            if (num == 0)
                            {
                                _deafaultExportDRList.Add(tmpresult.ToList()[0]);  
                            }
                            else
                            {
                                _deafaultDELExportDRList.Add(tmpresult.ToList()[0]);
                            }
                        
                        }
                        }
                    }
                }
            }

            /// <summary>
            /// fixRandomNum is set by GetFixRandomNum and can later be capped by
            /// GetRandomExpertFromXml. The two lists are replaced at the start of every
            /// ChooseRandomExpert call.
            /// </summary>
            private int fixRandomNum;
            private List<DataRow> _deafaultExportDRList;
            private List<DataRow> _deafaultDELExportDRList;
             /// <summary>
            /// 对随机数量需要的综合
            /// </summary>
            /// <param name="randomNum">要求随机的数量</param>
            /// <param name="defaultExpertcount">默认专家数</param>
            private void GetFixRandomNum(int randomNum, int defaultExpertcount)
            {
                //如果随机数量小于已经确认需要参加的默认专家数量，则固定随机为0个
                if (randomNum < defaultExpertcount)
                { fixRandomNum = 0; }
                else
                fixRandomNum = randomNum - defaultExpertcount;

            }
        #endregion

            #region 删除随机专家配置文件
            /// <summary>
            /// Returns true when the file is absent or is gone after Delete. Returns false if it
            /// still exists or if any exception occurs, including an empty or invalid path.
            /// </summary>
            public bool DeleteFile()
            {

                try
                {
                    if (File.Exists(FilePath))
                    {
                        File.Delete(FilePath);
                        if (File.Exists(FilePath))
                        {
                            return false;
                        }
                        else { return true; }
                    }
                    else
                    {
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
                
            }
            #endregion 

            private string FilePath;
            public MinoLixChooseRandomExpertLogic()
            {
                _deafaultExportDRList = new List<DataRow>();
                _deafaultDELExportDRList = new List<DataRow>();
                // The path is read once at construction. Both the load and DeleteFile use this
                // value.
                FilePath = ConfigurationManager.AppSettings["RandomExpertConfig"];
              
            }
        }

        /// <summary>
        /// RandomExpertEntity 的摘要说明
        /// </summary>
        public class RandomExpertEntity
        {  
        /// <summary>
        /// 专家源列表
        /// </summary>
        public List<DataRow> ExpertSourceList{get;set;}

        /// <summary>
        /// 随机专家数
        /// </summary>
            public int RandomCount { get; set; }

            /// <summary>
            /// 固定专家列表
            /// </summary>
            public List<DataRow> DefaultExpertList { get; set; }
    }
}
