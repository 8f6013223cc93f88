/*
 * Exposes RemObjects SDK service calls that read and save a workflow object definition through
 * RegWorkFlowMasterDefine, carrying its mode, condition and ID in a WFRecordStruct.
 * GetWFFlowStepInfo looks a definition up and copies it out. RegDecideRmtObj looks one up by the
 * record's tMemoryID, then either updates it or adds a new one.
 */
using System;
using System.Collections.Generic;

using System.Web;
using System.Web.Security;




using System.Collections;




namespace Your.Namespaces.Goes.Here {
    /// <summary>
    /// Invocable service class for RegWFRmtObjDesigner
    /// </summary>
    [RemObjects.SDK.Server.Published()]
    class RegWFRmtObjDesigner : RemObjects.SDK.Server.Service, IRegWFRmtObjDesigner {

        public void GetWFFlowStepInfo(int workFlowID, int objID, ref WFRecordStruct result) {
            OQLConditionBuilder oConBuilder = new OQLConditionBuilder();
            oConBuilder.AddField("ID").EqualTo().AddValue(workFlowID);

            IList WFObjDefines = RegWorkFlowMasterDefine.GetWFObjDefine(oConBuilder, objID);

            // Takes the first match, so the lookup must return at least one item.
            WFObjDefine wfObj = (WFObjDefine)WFObjDefines[0];

            result = new WFRecordStruct();
            // A null mode or condition is returned as an empty string; the ID is copied as is.
            if (wfObj.tMemoryMode != null)
                result.tMemoryMode = wfObj.tMemoryMode;
            else
                result.tMemoryMode = "";

            if (wfObj.tMemoryCondition != null)
                result.tMemoryCondition = wfObj.tMemoryCondition;
            else
                result.tMemoryCondition = "";
            result.tMemoryID = wfObj.ID;
        }

        public void TestRemotable(RemoteCallContext 访问上下文, WFRecordStruct 记录P, System.Int32 参数B) {

            // Changes only the passed 记录P object; the method returns nothing.
            记录P.tMemoryMode = "@DecideRmtObjName:" + 参数B;
        }

        public void RegDecideRmtObj(RemoteCallContext 访问上下文, System.Int32 workFlowID, System.Int32 decideRmtObjId, WFRecordStruct 记录P) {

            OQLConditionBuilder oConBuilder = new OQLConditionBuilder();
            oConBuilder.AddField("ID").EqualTo().AddValue(记录P.tMemoryID);

            IList WFObjDefines = RegWorkFlowMasterDefine.GetWFObjDefine(oConBuilder, -1);

            // Any number of matches leads to an update by decideRmtObjId. With no match, a new
            // definition is added only when tMemoryMode has non-blank text.
            if (WFObjDefines.Count >= 1) {
                RegWorkFlowMasterDefine.ModifyWFObjDefine(decideRmtObjId, 记录P.tMemoryMode, 记录P.tMemoryCondition);                
            }
            else {

                if (记录P.tMemoryMode != null && 记录P.tMemoryMode.Trim() != "") {

                    //没有找到办理类型 , 插入一条新的
                    RegWorkFlowMasterDefine.AddWFObjDefine(workFlowID, decideRmtObjId, 6, 记录P.tMemoryMode, 记录P.tMemoryCondition, 记录P.tMemoryID, "");
                }
            }
        }

    }

}
