/*
 * Decides whether a button may run. It checks that a field of the current bill, named by the
 * configured compare property, equals the current user's mapped property, and then that the
 * optional XML condition holds. Both checks must pass.
 */
using System;
using MinoLix.DA;

namespace MinoLix.ExtendButton
{
    public class BPExec : DAOBase , IExtendButtonExecJudge
    {
        public bool Judge(ExtendButtonExecParam param)
        {
            try
            {
                // && short-circuits, so XMLExec is consulted only when the bill value matches the
                // user value.
                return JudgeBP(param) && JudgeXML(param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private bool JudgeBP(ExtendButtonExecParam param)
        {
            string billValue = GetBillValue(param);
            string cUser = GetCurrentUserValue(param);

            // This is an ordinal, case-sensitive comparison. The user value is empty for a null
            // property, so an empty bill field matches it.
            return billValue.Equals(cUser);
        }

        private string GetBillValue(ExtendButtonExecParam param)
        {
            try
            {
                // Reads row 0 of table 0 of the bill, trimmed. A missing column or a bill with no
                // rows throws, and the throw becomes the configuration-error exception below.
                string compareValue = Util.GetConfigTableField(param.CurrentBillSet, 0, 0, param.PermitExecCompareProperty);

                return compareValue;


            }
            catch
            {
                throw new Exception("扩展按钮配置错误");
                
            }
        }

        private string GetCurrentUserValue(ExtendButtonExecParam param)
        {
            return Util.GetCurrentUserPropertyValue(param);
        }

        private bool JudgeXML(ExtendButtonExecParam param)
        {
            try 
            {
            // No condition configured means the XML part passes.
            if (string.IsNullOrEmpty(param.ConditionXml))
                return true;
            
            MinoLix.ExtendButton.XMLExec xml = new XMLExec();
             
                return xml.Judge(param);
            }
            catch (Exception ex)
            {
                throw ex;
            }



        }
        
    }
}
