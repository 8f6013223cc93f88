/*
 * Runs a configured plug-in for a function's save event. ExecSaveButtonExtendEvent reads the
 * config row for the function ID and copies the assembly file, class name and condition XML into
 * the parameter. Only if that condition matches a row of the main data set or of any detail data
 * set does RealizeConfig load the class by reflection and call its ExentExtend with the inherited
 * DataAccess. No config, no match, a missing file or a load or cast error all yield false, the
 * same value a plug-in returns to stop the later built-in steps.
 */
using System;
using MinoLix.Util.Str;
using System.IO;
using NLog;
using System.Reflection;
using MinoLix.Util.DS;
using System.Data;



namespace ModuleDataEventExtend
{
    /// <summary>
    /// Plug-ins are created by class name and cast to this interface, so a class must implement it
    /// and have a public parameterless constructor for Assembly.CreateInstance to build it.
    /// </summary>
    public interface IMDEventExtend
    {
        /// <summary>
        /// 扩展事件特定方法
        /// </summary>
        /// <param name="parameter">事件扩展通用参数类</param>
        /// <param name="dataAccess">数据访问对象</param>
        /// <returns>false则中断后面的事件后续内置方法</returns>
        bool ExentExtend(ExtendConfigParameter parameter, MinoLix.DataBaseClient.IEMDataAccess dataAccess, out string errorMessage);
    }

    /// <summary>
    /// 执行保存工具栏按钮的扩展方法工厂类
    /// </summary>
    public class ExecEventExtendFactory : MinoLix.DA.DAOBase
    {
        private ReadEventExtendConfig extendConfig;
        private ExtendConfigParameter parameter;
        /// <summary>
        /// Holds the last plug-in created; a later load that finds no file clears it and returns
        /// null.
        /// </summary>
        private IMDEventExtend m_Instance;

        public ExecEventExtendFactory()
        {
            extendConfig = new ReadEventExtendConfig();
            parameter = new ExtendConfigParameter();
            m_Instance = null;
        }

        /// <summary>
        /// 执行扩展项
        /// </summary>
        /// <returns>false则中断后面的事件后续内置方法</returns>
        private bool RealizeConfig(ExtendConfigParameter parameter, out string outError)
        {
            outError = string.Empty;
            // Blank names mean no plug-in is configured, and that is reported as false like any
            // other stop.
            if (parameter.DllName == string.Empty || parameter.DllName == null || parameter.ClassName == string.Empty || parameter.ClassName == null)
                return false;

            IMDEventExtend instance = GetSaveDLL(parameter);
            if (instance == null)
            {
                return false;
            }
            return instance.ExentExtend(parameter,DataAccess,out outError);
        }

        /// <summary>
        /// 判断xml条件
        /// </summary>
        private bool JudgeConditionXml(ExtendConfigParameter parameter)
        {
            try
            {
                XMLOp op = new XMLOp();
                // An empty condition XML gives an empty filter, which matches every row, so any
                // data set with rows passes.
                string sql = op.Generator(parameter.ConditionXml);
                // 检查所有主数据集
                if (CanExecExtend(parameter.MainDataSource,sql))
                {
                    return true;
                }
                //检测所有子数据集
                foreach (DataSet subds in parameter.DetailDataSourceList)
                {
                    if (CanExecExtend(subds, sql))
                        return true;
                }
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Debug(e.Message);
                return false;
            }
            return false;
        }

        private static bool CanExecExtend(DataSet ds, string condition)
        {
            if (DataSetUtil.IsEmptyRows(ds))
            {
                return false;
            }
            // Only the first table is filtered, and the RowFilter stays set on its DefaultView
            // after the call.
            DataView dv = ds.Tables[0].DefaultView;
            dv.RowFilter = condition;
            return dv.Count > 0;
        }

        /// <summary>
        /// 通过反射调用相应的dll
        /// </summary>
        public IMDEventExtend GetSaveDLL(ExtendConfigParameter parameter)
        {
            try
            {
                //1.获取实现dll名称
                string dllName = parameter.DllName;
                string className = parameter.ClassName;
                if (dllName == null || className == null || string.IsNullOrWhiteSpace(dllName.ToString()) || string.IsNullOrWhiteSpace(className.ToString()))
                {
                    return null;
                }
                //2.加载程序集
                string strDllFileName = AppDomain.CurrentDomain.BaseDirectory + "Bin\\" + dllName.ToString();
                // Cleared first so that a missing file returns null rather than a plug-in from an
                // earlier call.
                m_Instance = null;
                if (File.Exists(strDllFileName.ToString()))
                {
                    Assembly _a = Assembly.LoadFile(strDllFileName.ToString());

                    //3.创建扩展类实例
                    IMDEventExtend _o = (IMDEventExtend)_a.CreateInstance(className.ToString());

                    m_Instance = _o;
                }
                return m_Instance;
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Debug(e.Message);
                return null;
            }
        }

        /// <summary>
        /// 执行保存按钮的扩展事件
        /// </summary>
        public bool ExecSaveButtonExtendEvent(ExtendConfigParameter parameter)
        {
            string errorMsg = string.Empty;
            DataSet ds = extendConfig.GetEventExtendConfig(parameter.FuncID);
            if (DataSetUtil.IsNullOrEmpty(ds) || DataSetUtil.IsEmptyRows(ds))
                return false;

            // Only the first configuration row for the function is used.
            DataRow config = ds.Tables[0].Rows[0]; 
            // Any DllName, ClassName and ConditionXml already set on the caller's parameter are
            // overwritten here.
            parameter.DllName = config["ExecProgamFile"] == null ? "" : config["ExecProgamFile"].ToString();
            parameter.ClassName = config["ExecProgamClassName"] == null ? "" : config["ExecProgamClassName"].ToString();
            parameter.ConditionXml = config["AppendConditionXml"] == null ? "" : config["AppendConditionXml"].ToString();
            /*判断条件xml是否满足*/
            if (JudgeConditionXml(parameter))
            {
                // The plug-in's error message is not passed back; callers see only the boolean.
                return RealizeConfig(parameter, out errorMsg);
            }
            return false;
        }



    }
}
