/*
 * Permits a button when the current user's mapped property equals the configured compare value and
 * the optional XML condition holds. A failure while reading the user value becomes a
 * configuration-error exception. When ConditionXml is set, it is parsed first, so malformed XML
 * throws before XMLExec judges it.
 */
using System;

namespace MinoLix.ExtendButton
{
    /// <summary>
    /// 当前用户属性值与配置值相等时执行。
    /// </summary>
    public class PVExec : MinoLix.DA.DAOBase, IExtendButtonExecJudge
    {
        public bool Judge(ExtendButtonExecParam param)
        {
            try
            {
                // XMLExec runs only after the property comparison succeeds.
                return JudgePV(param) && JudgeXML(param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private bool JudgePV(ExtendButtonExecParam param)
        {
            bool ret = false;
            string permitExecProperty = param.PermitExecProperty;
            string compareProperty = param.PermitExecCompareProperty;
            
            object permitPropertyValue = null;
            
            try
            {
                permitPropertyValue = Util.GetCurrentUserPropertyValue(param);
            }
            catch
            {
                throw new Exception("扩展按钮配置错误");
                
            }

            if (permitPropertyValue == null)
                return false;

            string pvalue = permitPropertyValue.ToString();

            // This is an ordinal, case-sensitive comparison. The config value is trimmed but the
            // user value is not, so "Dept01" and " Dept01" differ.
            ret = compareProperty.Equals(pvalue);

            return ret; 
            
        }

        private bool JudgeXML(ExtendButtonExecParam param)
        {
            try 
            {

            if (string.IsNullOrEmpty(param.ConditionXml))
                return true;
            System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                // A null resolver means external references in the XML are not fetched during
                // parsing.
                xml.XmlResolver = null;
                // The parsed document is discarded. This call only makes malformed XML throw an
                // XmlException.
                xml.LoadXml(param.ConditionXml);
            
            MinoLix.ExtendButton.XMLExec exexml = new XMLExec();
             
                return exexml.Judge(param);
            }
            catch (Exception ex)
            {
                throw ex;
            }



        }

    }
}
