/*
 * Exposes contract-category, draft, template-variable and company-information operations as a
 * RemObjects SDK service. Almost every method forwards its arguments to the single
 * ContractCategoryBl kept in the Contract field and returns that result. The document methods do
 * more work. They run a Word or PDF creator for a draft, read the file written at the path it
 * returns, and delete that file. They then either send the bytes to the client as a Binary or pass
 * them to Contract.SaveTemplateDocument to store. Success is the bool return; failure text goes
 * out through errMsg.
 */
using System;
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using System.IO;
using MinoLix.Biz.FormatDraft;
using MinoLix.Biz.FormatContractDraft;

namespace MinoLix.FormatDraft
{
	/// <summary>
	/// The Service attribute registers the class under the name ContractCategoryService and names
	/// the invoker and activator types through which the SDK routes client calls to these virtual
	/// methods.
	/// </summary>
	[RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
    [RemObjects.SDK.Server.Service(Name = "ContractCategoryService", InvokerClass = typeof(ContractCategoryService_Invoker), ActivatorClass = typeof(ContractCategoryService_Activator))]
    public class ContractCategoryService : RemObjects.SDK.Server.Service, IContractCategoryService
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// One business object per service instance, shared by all forwarding methods.
        /// </summary>
        ContractCategoryBl Contract = new ContractCategoryBl();

        //word是"doc";pdf是"pdf"
        string outputFormat = "doc";
        string DemoName = System.Guid.NewGuid().ToString(); //用来保存生成临时文档的 项目id。临时文件的名称获得稍微复杂    


        public ContractCategoryService()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Standard dispose pattern: owned components are released only on an explicit dispose, and
        /// the base service is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(aDisposing);
        }

        #region 左边合同类别控件信息
        /// <summary>
        ///获取合同类型
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public virtual bool GetContractCategory(out string errMsg, out string dataXml)
        {
            // Here the out parameters come in errMsg, dataXml order, the reverse of most methods
            // in this class, and are passed on in that order.
            return Contract.GetContractCategory(out errMsg, out dataXml);
        }
        #endregion

        #region 合同模板保存临时模板
        /// <summary>
        /// Forwards id and the template text unchanged.
        /// </summary>
        public virtual bool UpdateDraftTemplate(string id, string template, out string errMsg)
        {
            return Contract.UpdateDraftTemplate(id, template, out errMsg);
        }

        public virtual bool UpdateDraftVarList(string id, string varList, out string errMsg)
        {
            // Forwards id and the variable list unchanged.
            return Contract.UpdateDraftVarList(id, varList, out errMsg);
        }

        public virtual bool GetDraftTemplate(string id, out string dataXml, out string errMsg)
        {
           
            dataXml = "";
            errMsg = "";
            return true;

        }

        public virtual bool GetDraftVarList(string id, out string DataXml, out string ErrMsg)
        {
            DataXml = "";
            ErrMsg = "";
            return true;
        }

        #endregion

        #region 在线编辑页面的处理接口
        /// <summary>
        /// 取得按时间排序的非首次保存的合同文本的变量取值
        /// </summary>
        /// <param name="draftID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetHTDraftView(string draftID, out string dataXml, out string errMsg)
        {
            // Forwards draftID; selection and ordering of the saved variable values are left to
            // the business layer.
            return Contract.GetHTDraftView(draftID, out dataXml, out errMsg);
        }

        #endregion

        #region 合同文本,生成后的业务操作

        /// <summary>
        /// 创建合同文件
        /// </summary>
        /// <param name="draftContractId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>

        public virtual bool createDraftDocument(string draftContractId,int GNID,string OpeatorType, out RemObjects.SDK.Types.Binary docByte, out string errMsg)
        {
            // result becomes true only once the generated file has been read into docByte.
            bool result = false;
            docByte = null;//out参数一定要初始化
            errMsg = "";

            try
            {
                    // A new creator is made per call; intiData must run before CreatDraftWord,
                    // which returns the path of the file it wrote.
                    AsposeWordDraftCreator awdc = new AsposeWordDraftCreator();
                    awdc.intiData(draftContractId, GNID);
                    string strPath = awdc.CreatDraftWord();
                    // FileMode.Open requires the file to exist; if it is missing, the exception
                    // lands in the catch.
                    System.IO.FileStream fs = new System.IO.FileStream(strPath, System.IO.FileMode.Open);
                    //转换成Binary
                    RemObjects.SDK.Types.Binary binary = new RemObjects.SDK.Types.Binary();
                    // LoadFromStream copies the file's bytes into the Binary that is sent back to
                    // the client.
                    binary.LoadFromStream(fs);
                    docByte = binary;

                    // The stream is closed before File.Delete, since an open handle on the file
                    // would make the delete fail on Windows.
                    fs.Close();
                    result = true;
                    System.IO.File.Delete(strPath);
            }
            catch (Exception ex)
            {
                // On failure the client receives null bytes and the exception message.
                docByte = null;
                errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 生成pdf文档
        /// </summary>
        /// <param name="draftContractId"></param>
        /// <param name="PdfByte"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool CreateDraftPDF(string draftContractId, int GNID, string OpeatorType, out RemObjects.SDK.Types.Binary PdfByte, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            try
            {
                // 采用iTextPDFDraftCreator创建PDF
                ITextPDFDraftCreator pdfCreator = new ITextPDFDraftCreator();
                // Same sequence as the Word path: intiData first, then CreatDraftPDF returns the
                // path of the generated file.
                pdfCreator.intiData(draftContractId, GNID);
                string pdfName = "";
                pdfName = pdfCreator.CreatDraftPDF();

                System.IO.FileStream fs = new System.IO.FileStream(pdfName, System.IO.FileMode.Open);

                //转换成Binary
                RemObjects.SDK.Types.Binary binary = new RemObjects.SDK.Types.Binary();
                binary.LoadFromStream(fs);
                PdfByte = binary;
                fs.Close();
                //删除服务器上无用的临时文件
                System.IO.File.Delete(pdfName);
                result = true;
            }
            catch (Exception ex)
            {
                // PdfByte is assigned on both paths, so the out parameter is always set before
                // returning.
                errMsg = ex.Message;
                PdfByte = null;
            }
            return result;
        }

        #endregion

        #region  模板变量的初始化信息

        /// <summary>
        /// 取得系统模块列表
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetSysModuleList(out string dataXml, out string errMsg)
        {
            // Forwards to the business layer unchanged.
            return Contract.GetSysModuleList(out dataXml, out errMsg);
        }

        /// <summary>
        /// 取得系统菜单列表
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetSysMenuList(out string dataXml, out string errMsg)
        {
            return Contract.GetSysMenuList(out dataXml, out errMsg);
        }

        /// <summary>
        /// 根据GNID取得系统模块
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetSysModuleListByGNID(int GNID, out string dataXml, out string errMsg)
        {
            // Forwards GNID to the business layer for the module lookup.
            return Contract.GetSysModuleListByGNID(GNID, out dataXml, out errMsg);
        }


        public virtual bool GetSysModuleDetailConfig(int GNID, out string dataXml, out string errMsg)
        {
            return Contract.GetSysModuleDetailConfig(GNID, out dataXml, out errMsg);
        }

        /// <summary>
        /// 取得条件和表名称
        /// </summary>
        /// <param name="SearchField"></param>
        /// <param name="SearchValue"></param>
        /// <param name="dataXml"></param>
        /// <param name="tableName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetAppointTableDSByGNID(int GNID, string SearchField, object SearchValue, out string dataXml, out string tableName, out string errMsg)
        {
            // SearchValue is typed object, so whatever value the client sends reaches the business
            // layer as is; tableName comes back alongside the XML.
            return Contract.GetAppointTableDSByGNID(GNID, SearchField, SearchValue, out dataXml, out tableName, out errMsg);
        }

        /// <summary>
        /// 根据表名取得GNID
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetTableGNIDByTabName(string tableName, out string dataXml, out string errMsg)
        {
            return Contract.GetTableGNIDByTabName(tableName, out dataXml, out errMsg);
        }

        /// <summary>
        /// 根据所传的参数构造所需要的变量值
        /// </summary>
        /// <param name="EMGNID"></param>
        /// <param name="keyFieldValue"></param>
        /// <param name="operState"></param>
        /// <param name="userId"></param>
        /// <param name="masterRecordSetXML"></param>
        /// <param name="detailRecordSetXML"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetDataRecordByFunIdAndKeyVal(int EMGNID, object keyFieldValue, string operState, string userId, out string masterRecordSetXML, out string detailRecordSetXML, out string errMsg)
        {
            // Master and detail records come back as two separate XML strings.
            return Contract.GetDataRecordByFunIdAndKeyVal(EMGNID, keyFieldValue, operState, userId, out masterRecordSetXML, out detailRecordSetXML, out errMsg);
        }

        /// <summary>
        /// 个性化转换
        /// 取得变量后建立数据包
        /// </summary>
        /// <param name="FunKeyVal"></param>
        /// <param name="GNID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetEMFromatTemplateVariablePacket(object FunKeyVal, int GNID, out string dataXml, out string errMsg)
        {
            // FunKeyVal is passed as object to the business layer together with GNID.
            return Contract.GetEMFromatTemplateVariablePacket(FunKeyVal, GNID, out dataXml, out errMsg);
        }

        #region 1、保存合同文本文件（word类型的）

        public virtual bool SaveTemplateDocument(string SourceKeyVal, int GNID, string SaveField, string SaveNameField,
         string SaveNameRule, string FilePostfix, out string errMsg)
        {
            // result doubles as the file-produced flag: only the doc and pdf cases set it, so any
            // other FilePostfix skips the read and save and returns false with the error text.
            bool result = false;
            errMsg = "";
            try
            {
                string strPath = "";

                //生成文件
                switch (FilePostfix)
                {
                    case "doc":
                        AsposeWordDraftCreator awdc = new AsposeWordDraftCreator();
                        awdc.intiData(SourceKeyVal, GNID);
                        strPath = awdc.CreatDraftWord();
                        result = true;
                        break;
                    case "pdf":
                        ITextPDFDraftCreator pdfCreator = new ITextPDFDraftCreator();
                        pdfCreator.intiData(SourceKeyVal, GNID);
                        strPath = pdfCreator.CreatDraftPDF();
                        result = true;
                        break;
                    default:
                        errMsg = "不能生成当前后缀的文件！";
                        break;
                }
                //保存合同文本文件到对应的表字段中
                if (result)
                {
                    // The file is read fully into memory and deleted before the save, so it is
                    // removed even if the save then fails.
                    byte[] fileBytes = System.IO.File.ReadAllBytes(strPath);
                    System.IO.File.Delete(strPath);
                    // The final result and errMsg come from the business layer's save, which also
                    // receives the naming rule and postfix.
                    result = Contract.SaveTemplateDocument(fileBytes, SourceKeyVal, GNID, SaveField, SaveNameField,
                     SaveNameRule, FilePostfix, out errMsg);
                }
            }
            catch (Exception e)
            {
                result = false;
                // Unlike the other catches here, this one reports e.ToString(), which includes the
                // exception type and stack trace.
                errMsg = e.ToString();
            }
            return result;
        }

        #endregion

        #endregion

        #region 公司基础信息不用变量也能取也的原因

        public virtual bool GetCompanyInfor(out string dataXml, out string errMsg)
        {
            // Forwards to the business layer unchanged.
            return Contract.GetCompanyInfor(out dataXml, out errMsg);
        }

        #endregion


    }
}
