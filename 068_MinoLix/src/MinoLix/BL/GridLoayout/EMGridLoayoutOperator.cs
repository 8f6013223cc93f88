/*
 * Stores and loads grid layouts per user through one EMGridLoayoutServer, with a fixed kind string
 * (DEVGridLayout, EMGridLayout, ExtGridLayout or CiteLayOut) selecting which layout is touched.
 * The three main kinds each have two overloads: one keyed by a layout name, saved with id 0, and
 * one keyed by a gnid, saved with an empty name. All methods catch exceptions, hand them to the
 * exception handler for a logged message in errMsg, and report success as a bool instead of
 * throwing. Loads for the three main kinds read the column named after the kind from the first
 * row, while the cite load converts the whole result to XML.
 */
using System;
using System.Data;

namespace MinoLix.BL.GridLoayout
{
    /// <summary>
    /// 表格布局操作基础类
    /// </summary>
    public class EMGridLoayoutOperator
    {
        /// <summary>
        /// Single store object created in the constructor and reused by every call on this
        /// instance.
        /// </summary>
        private MinoLix.DA.GridLoayoutDAL.EMGridLoayoutServer dbser;

        /// <summary>
        /// Creates the store object, so no setup is needed before the first call.
        /// </summary>
        public EMGridLoayoutOperator()
        {
            dbser = new DA.GridLoayoutDAL.EMGridLoayoutServer();
        }

        /// <summary>
        /// 保存DEV表格布局
        /// </summary>
        /// <param name="gridLayoutName">布局名称</param>
        /// <param name="userId">用户Id</param>
        /// <param name="GridLayout">布局内容</param>
        /// <returns></returns>
        public bool SaveDevGridLayout(string gridLayoutName, string userId, string GridLayout,out string errMsg)
        {
            // Returns true only when the store reports more than zero affected rows. Any exception
            // from the store is caught below, so errMsg gets the logged message instead.
            bool flag = false;
            // errMsg is cleared first so a successful save returns it empty.
            errMsg = string.Empty;
            try
            {
                // The layout name is passed as the name argument with 0 as the id.
                // For example, "2911" is saved under the name "2911" with the "DEVGridLayout" kind.
                if (dbser.SaveGridLayout(0, userId, GridLayout, gridLayoutName, "DEVGridLayout") > 0)
                {
                    flag = true;
                }
                else
                {
                    // The store ran without an exception but changed no rows; only this generic
                    // message is returned, with no log entry here.
                    errMsg = "保存失败!";
                }
            }
            catch(Exception e)
            {
                // The handler supplies the message and logs the exception; flag stays false since
                // it is only set after a positive count.
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return flag;
        }

        /// <summary>
        /// 保存EM表格布局
        /// </summary>
        /// <param name="gridLayoutName">布局名称</param>
        /// <param name="userId">用户Id</param>
        /// <param name="GridLayout">布局内容</param>
        /// <returns></returns>
        public bool SaveEMGridLayout(string gridLayoutName, string userId, string GridLayout, out string errMsg)
        {
            bool flag = false;
            errMsg = string.Empty;
            try
            {
                // EM and Ext layouts saved by name pass 0 as the id and carry the name itself.
                // This matches the DEV overload above.
                if (dbser.SaveGridLayout(0, userId, GridLayout, gridLayoutName, "EMGridLayout") > 0)
                {
                    flag = true;
                }
                else
                {
                    errMsg = "保存失败!";
                }
            }
            catch (Exception e)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
                // Returns false on both a zero count and an exception; errMsg tells them apart
                // only by its text.
                return flag;
        }

        /// <summary>
        /// 保存其他类型表格布局
        /// </summary>
        /// <param name="gridLayoutName">布局名称</param>
        /// <param name="userId">用户Id</param>
        /// <param name="GridLayout">布局内容</param>
        /// <returns></returns>
        public bool SaveExtGridLayout(string gridLayoutName, string userId, string GridLayout, out string errMsg)
        {
            bool flag = false;
            errMsg = string.Empty;
            try
            {
                // Same contract as the two saves above, with ExtGridLayout as the kind.
                if (dbser.SaveGridLayout(0, userId, GridLayout, gridLayoutName, "ExtGridLayout") > 0)
                {
                    flag = true;
                }
                else
                {
                    errMsg = "保存失败!";
                }
            }
            catch (Exception e)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return flag;
        }

        /// <summary>
        /// 保存PID下的DEV表格布局
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="gnid"></param>
        /// <param name="GridLayout">布局内容</param>
        /// <returns></returns>
        public bool SaveDevGridLayout(string userId, int gnid, string GridLayout,out string errMsg)
        {
            errMsg = string.Empty;
            bool flag = false;
            try
            {
                // The gnid-keyed saves pass the gnid as the id and an empty name, the mirror of
                // the name-keyed overloads; for example gnid 15 saves under id 15 with an empty
                // name.
                if (dbser.SaveGridLayout(gnid, userId, GridLayout, "", "DEVGridLayout") > 0)
                {
                    flag = true;
                }
                else
                {
                    errMsg = "保存失败!";
                }
            }
            catch(Exception e)
            {
                // Same handling as the name-keyed save: logged message, flag left false.
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
        
            return flag;
        }

        /// <summary>
        /// 保存PID下的EM表格布局
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="gnid"></param>
        /// <param name="GridLayout">布局内容</param>
        /// <returns></returns>
        public bool SaveEMGridLayout(string userId, int gnid, string GridLayout, out string errMsg)
        {
            bool flag = false;
            errMsg = string.Empty;
            try
            {
                // EMGridLayout kind keyed by gnid; otherwise identical to the DEV gnid save.
                if (dbser.SaveGridLayout(gnid, userId, GridLayout, "", "EMGridLayout") > 0)
                {
                    flag = true;
                }
                else
                {
                    errMsg = "保存失败!";
                }
            }
            catch (Exception e)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return flag;
        }

        /// <summary>
        /// 保存PID下的其他类型表格布局
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="gnid"></param>
        /// <param name="GridLayout">布局内容</param>
        /// <returns></returns>
        public bool SaveExtGridLayout(string userId, int gnid, string GridLayout, out string errMsg)
        {
            bool flag = false;
            errMsg = string.Empty;
            try
            {
                // ExtGridLayout kind keyed by gnid, following the same count check.
                if (dbser.SaveGridLayout(gnid, userId, GridLayout, "", "ExtGridLayout") > 0)
                {
                    flag = true;
                }
                else
                {
                    errMsg = "保存失败!";
                }
            }
            catch (Exception e)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return flag;
        }

        /// <summary>
        /// 获取DEV表格布局
        /// </summary>
        /// <param name="gridLayoutName">布局名称</param>
        /// <param name="userId">用户Id</param>
        /// <param name="dataXml">布局XML</param>
        /// <returns></returns>
        public bool GetDevGridLayout(string gridLayoutName, string userId, out string dataXml, out string errMsg)
        {
            // flag starts false and is set only after the lookup completes without throwing.
            bool flag = false;
            // dataXml and errMsg are both assigned before the try, so the out parameters hold
            // empty strings on every path that does not overwrite them.
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // Name-keyed lookup; the gnid overloads below call the int overload of
                // GetGridLayOutData instead.
                DataSet ds = dbser.GetGridLayOutData(gridLayoutName, userId,"DEVGridLayout");
                // When IsEmptyRows reports no rows, dataXml stays empty and no row is indexed.
                if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
                {
                    // The kind string doubles as the column name, and only the first row is read
                    // even if the store returns several.
                    dataXml = ds.Tables[0].Rows[0]["DEVGridLayout"].ToString();
                }
                // Success is reported whether or not a layout was found, so callers must check
                // dataXml for emptiness to detect a missing layout; for example a user with no
                // saved DEV layout gets true and an empty string.
                flag = true;
            }
            catch(Exception e)
            {
                // On an exception flag stays false and dataXml stays empty.
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return flag;
        }

        /// <summary>
        /// 获取EM表格布局
        /// </summary>
        /// <param name="gridLayoutName">布局名称</param>
        /// <param name="userId">用户Id</param>
        /// <param name="dataXml">布局XML</param>
        /// <returns></returns>
        public bool GetEMGridLayout(string gridLayoutName, string userId, out string dataXml, out string errMsg)
        {
            bool flag = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                DataSet ds = dbser.GetGridLayOutData(gridLayoutName, userId, "EMGridLayout");
                if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
                {
                    // Reads the EMGridLayout column of the first row, mirroring the DEV load.
                    dataXml = ds.Tables[0].Rows[0]["EMGridLayout"].ToString();
                }
                // Also true when nothing was found.
                flag = true;
            }
            catch (Exception e)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return flag;
        }

        /// <summary>
        /// 获取其他类型的表格布局
        /// </summary>
        /// <param name="gridLayoutName">布局名称</param>
        /// <param name="userId">用户Id</param>
        /// <param name="dataXml">布局XML</param>
        /// <returns></returns>
        public bool GetExtGridLayout(string gridLayoutName, string userId, out string dataXml, out string errMsg)
        {
            bool flag = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // Name-keyed lookup for the ExtGridLayout kind.
                DataSet ds = dbser.GetGridLayOutData(gridLayoutName, userId, "ExtGridLayout");
                if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
                {
                    // ExtGridLayout column of the first row; same found and not-found handling as
                    // the other loads.
                    dataXml = ds.Tables[0].Rows[0]["ExtGridLayout"].ToString();
                }
                flag = true;
            }
            catch (Exception e)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return flag;
        }

        /// <summary>
        /// 获取PID下的DEV表格布局
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="gnid">GN id,用于指向PId</param>
        /// <param name="dataXml">布局XML</param>
        /// <returns></returns>
        public bool GetDevGridLayout(string userId, int gnid, out string dataXml, out string errMsg)
        {
            bool flag = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // gnid-keyed lookup through the int overload of GetGridLayOutData.
                DataSet ds = dbser.GetGridLayOutData(gnid, userId, "DEVGridLayout");
                if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
                {
                    dataXml = ds.Tables[0].Rows[0]["DEVGridLayout"].ToString();
                }
                // As with the name-keyed loads, true covers both found and empty results.
                flag = true;
            }
            catch (Exception e)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return flag;
        }

        /// <summary>
        /// 获取PID下的EM表格布局
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="gnid">GN id,用于指向PId</param>
        /// <param name="dataXml">布局XML</param>
        /// <returns></returns>
        public bool GetEMGridLayout(string userId, int gnid, out string dataXml, out string errMsg)
        {
            bool flag = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // gnid-keyed lookup for EMGridLayout.
                DataSet ds = dbser.GetGridLayOutData(gnid, userId, "EMGridLayout");
                if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
                {
                    // Same first-row read as the other EM load.
                    dataXml = ds.Tables[0].Rows[0]["EMGridLayout"].ToString();
                }
                flag = true;
            }
            catch (Exception e)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return flag;
        }

        /// <summary>
        /// 获取PID下的其他类型的表格布局
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="gnid">GN id,用于指向PId</param>
        /// <param name="dataXml">布局XML</param>
        /// <returns></returns>
        public bool GetExtGridLayout(string userId, int gnid, out string dataXml, out string errMsg)
        {
            bool flag = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // gnid-keyed lookup for ExtGridLayout.
                DataSet ds = dbser.GetGridLayOutData(gnid, userId, "ExtGridLayout");
                if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
                {
                    // ExtGridLayout from the first row of the gnid lookup.
                    dataXml = ds.Tables[0].Rows[0]["ExtGridLayout"].ToString();
                }
                flag = true;
            }
            catch (Exception e)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return flag;
        }

        /// <summary>
        /// 保存引用布局
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="gnid"></param>
        /// <param name="GridLayout"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool SaveCiteGridLayout(string userId, int gnid, string GridLayout, out string errMsg)
        {
            errMsg = string.Empty;
            bool flag = false;
            try
            {
                // Cite layouts have only a gnid-keyed form and use the CiteLayOut kind with an
                // empty name.
                if (dbser.SaveGridLayout(gnid, userId, GridLayout, "", "CiteLayOut") > 0)
                {
                    flag = true;
                }
                else
                {
                    // Zero affected rows gives the generic message without an exception.
                    errMsg = "保存失败!";
                }
            }
            catch (Exception e)
            {
                // Logged message from the handler; flag stays false.
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }

            return flag;
        }

        /// <summary>
        /// 获取引用布局
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="gnid"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetCiteGridLayout(string userId, int gnid,out string dataXml, out string errMsg)
        {
            bool flag = false;
            // Both out parameters start empty so a false result never leaves them unassigned.
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // Uses a separate store call, with userId before gnid, rather than
                // GetGridLayOutData.
                DataSet ds = dbser.GetDCiteGridLayout(userId, gnid);
                if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
                {
                    // Passes the whole DataSet to DSXmlConvertor instead of reading one column as
                    // the other loads do.
                    dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
                    // Unlike the other loads, true is returned only when rows exist; an empty
                    // result gives false with errMsg still empty, which is how callers can tell it
                    // from an exception.
                    flag = true;
                }
            }
            catch (Exception e)
            {
                // An exception gives false with errMsg set, the other way this method returns
                // false.
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return flag;
        }
    }
}
