/*
 * Wraps one EMPopedomQueryBuilder from EMPopedomQueryBuilderLib and exposes its settings and
 * results under the same names. Every Exist*, Str*, FindMode and parameter-list property reads
 * from and writes to that inner object, and ExecuteBuild passes the build to it. Nothing is stored
 * here, so a value set through the adapter is at once the value the inner builder sees. A value
 * read after ExecuteBuild is whatever the inner builder then holds. isCoopEdition does not use the
 * inner builder; it asks the workflow condition compiler which edition is configured.
 */
using System.Collections;
namespace MinoLix.Biz.CommonModel
{
    public  class EMPopedomQueryBuilderAdapter
    {
        
        /// <summary>
        /// 判断是否是协同版
        /// </summary>
        public bool isCoopEdition
        {
            // Re-evaluated on every read: it compares the current workflow condition type with
            // cooperationEditionWF and yields true only on an exact match, so a change in the
            // configured type shows up without creating a new adapter.
            get
            {
                if (WorkFlowConditionCompile.WorkFlowCompile.GetWFConditionType() == WorkFlowConditionCompile.WorkFlowCompile.WFCompile.cooperationEditionWF)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The single inner builder that every forwarding member uses. It is created only in the
        /// constructor and never replaced here, so settings made through the adapter build up on
        /// one object for the adapter's whole life.
        /// </summary>
        MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder coopEditionObj;

        public EMPopedomQueryBuilderAdapter()
        {
            coopEditionObj = new MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder();
        }

        /// <summary>
        /// Each forwarding property from here on has no logic of its own: the getter returns the
        /// inner builder's property and the setter assigns it, so defaults, validation and the
        /// effect of any value belong to the inner builder.
        /// </summary>
        public bool ExistDepart
        {
            get { return coopEditionObj.ExistDepart; }
            set { coopEditionObj.ExistDepart = value; }
        }

        public bool ExistDirectorList
        {
            get { return coopEditionObj.ExistDirectorList; }
            set { coopEditionObj.ExistDirectorList = value; }
        }

        public bool ExistPrincipal
        {
            get { return coopEditionObj.ExistPrincipal; }
            set { coopEditionObj.ExistPrincipal = value; }
        }

        public bool ExistPublic
        {
            get { return coopEditionObj.ExistPublic; }
            set { coopEditionObj.ExistPublic = value; }
        }

        public bool ExistShare
        {
            get { return coopEditionObj.ExistShare; }
            set { coopEditionObj.ExistShare = value; }
        }

        public bool ExistSuperDepartList
        {
            get { return coopEditionObj.ExistSuperDepartList; }
            set { coopEditionObj.ExistSuperDepartList = value; }
        }

        public bool ExistTypist
        {
            get { return coopEditionObj.ExistTypist; }
            set { coopEditionObj.ExistTypist = value; }
        }
        public int FindMode
        {
            get { return coopEditionObj.FindMode; }
            set { coopEditionObj.FindMode = value; }
        }
        public string StrOutCountSQL
        {
            get { return coopEditionObj.StrOutCountSQL; }
            set { coopEditionObj.StrOutCountSQL = value; }
        }
        public string StrOutFields
        {
            get { return coopEditionObj.StrOutFields; }
            set { coopEditionObj.StrOutFields = value; }
        }
        public string StrOutFromPart
        {
            get { return coopEditionObj.StrOutFromPart; }
            set { coopEditionObj.StrOutFromPart = value; }
        }
        public string StrOutOrderPart
        {
            get { return coopEditionObj.StrOutOrderPart; }
            set { coopEditionObj.StrOutOrderPart = value; }
        }
        public string StrOutSQL
        {
            get { return coopEditionObj.StrOutSQL; }
            set { coopEditionObj.StrOutSQL = value; }
        }
        public string StrOutSQLNoOrder
        {
            get { return coopEditionObj.StrOutSQLNoOrder; }
            set { coopEditionObj.StrOutSQLNoOrder = value; }
        }
        public string StrOutWherePart
        {
            get { return coopEditionObj.StrOutWherePart; }
            set { coopEditionObj.StrOutWherePart = value; }
        }
        public string StrUserDepartmentID
        {
            get { return coopEditionObj.StrUserDepartmentID; }
            set { coopEditionObj.StrUserDepartmentID = value; }
        }
        public string strUserGrade
        {
            get { return coopEditionObj.strUserGrade; }
            set { coopEditionObj.strUserGrade = value; }
        }
        public string StrUserID
        {
            get { return coopEditionObj.StrUserID; }
            set { coopEditionObj.StrUserID = value; }
        }
        public string StrUserSuperDepartmentID
        {
            get { return coopEditionObj.StrUserSuperDepartmentID; }
            set { coopEditionObj.StrUserSuperDepartmentID = value; }
        }
        public string StrViewName
        {
            get { return coopEditionObj.StrViewName; }
            set { coopEditionObj.StrViewName = value; }
        }
        public string StrXMLOrder
        {
            get { return coopEditionObj.StrXMLOrder; }
            set { coopEditionObj.StrXMLOrder = value; }
        }
        public string StrXMLQuery
        {
            get { return coopEditionObj.StrXMLQuery; }
            set { coopEditionObj.StrXMLQuery = value; }
        }
        /// <summary>
        /// 参数MAP
        /// </summary>
        public ArrayList ParamsValueList
        {
            // Hands back whatever list object the inner builder returns, and the setter passes the
            // caller's ArrayList to it; the adapter neither creates nor checks the list.
            get { return coopEditionObj.ParamsValueList; }
            set { coopEditionObj.ParamsValueList = value; }
        }
        public ArrayList StrParamsNameList
        {
            get { return coopEditionObj.StrParamsNameList; }
            set { coopEditionObj.StrParamsNameList = value; }
        }

        /// <summary>
        /// Runs the inner builder's build with whatever state has been set through the properties
        /// above; the adapter adds no step before or after it.
        /// </summary>
        public void ExecuteBuild()
        {
            coopEditionObj.ExecuteBuild();
        }

        public string UnRepXml(string strRet)
        {
            return "";
        }
    }
}
