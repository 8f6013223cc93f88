/*
 * Defines the base types for business operations and rules that are built by name from a text
 * expression. Parse looks up the name before any parenthesis in a static name-to-type map, creates
 * that type through its parameterless constructor, and splits any comma-separated text inside the
 * parentheses into Parameters. Callers then set OldData, NewData, Language and Location before
 * calling Execute. BusinessRule adds a per-instance data cache. It builds localized error text by
 * putting a shared prompt, loaded once, above the text for a given ID or string.
 */
using System;
using System.Collections.Generic;
using MinoLix.DataCache;
using MinoLix.EMData;
using Mirono.DEO;
using MinoLix.Common;
using MinoLix.Common.EmException;
using System.Data.SqlClient;
using MinoLix.Util.Xml;
using ContractMgrService.ROService.Common;

namespace ContractMgrService.ROService.Rules
{
    #region 操作接口及其基类

    /// <summary>
    /// 一项操作的位置
    /// </summary>
    public enum OperationLocation
    {
        /// <summary>
        /// 修改前
        /// </summary>
        BeforeDataModify,
        /// <summary>
        /// 修改后
        /// </summary>
        AfterDataModify,
        /// <summary>
        /// These members take the implicit values 2 to 7 in declaration order, after
        /// BeforeDataModify (0) and AfterDataModify (1), so inserting a member earlier renumbers
        /// them.
        /// </summary>
        None,
        Add,
        Edit,
        Delete,
        Append,
        Import,
    }

    /// <summary>
    /// 一项操作
    /// </summary>
    public abstract class BusinessOperation
    {
        #region 操作字典

        //操作名到操作类型的映射
        private static Dictionary<string, Type> businessOperationDictionary;

        /// <summary>
        /// 静态构造函数，初始化操作字典
        /// </summary>
        static BusinessOperation()
        {
            // The map is built once in the static constructor. Dictionary.Add throws on a repeated
            // key, so a duplicate name here makes the type fail to initialize and every later use
            // of BusinessOperation throw.
            businessOperationDictionary = new Dictionary<string, Type>();
            //DevelopClassification
            businessOperationDictionary.Add("PerformCalculateClassificationFullName", typeof(PerformCalculateClassificationFullName));
            
            //ContractManage
            businessOperationDictionary.Add("PerformContractCommercialItemsStatics", typeof(PerformContractCommercialItemsStatics));
            businessOperationDictionary.Add("PerformExecuteEMSpecifyContractReceivedAndUnreceivedStatistic", typeof(PerformExecuteEMSpecifyContractReceivedAndUnreceivedStatistic));
            businessOperationDictionary.Add("PerformExecuteEMSpecifyContractSendAndUnsendStatistic", typeof(PerformExecuteEMSpecifyContractSendAndUnsendStatistic));

            //BaseFrame
            businessOperationDictionary.Add("PerformExtensionInfoStoredProcedure", typeof(PerformExtensionInfoStoredProcedure));
            businessOperationDictionary.Add("PerformSetCertainFlag", typeof(PerformSetCertainFlag));
            businessOperationDictionary.Add("PerformSkipRemovedEntity", typeof(PerformSkipRemovedEntity));
            businessOperationDictionary.Add("PerformUpdateAncestorList", typeof(PerformUpdateAncestorList));
            businessOperationDictionary.Add("CompletionFlagMustNotBeTrue", typeof(CompletionFlagMustNotBeTrue));
            businessOperationDictionary.Add("DataMustBeImportable", typeof(DataMustBeImportable));
            businessOperationDictionary.Add("DataMustBeModificable", typeof(DataMustBeModificable));
            businessOperationDictionary.Add("DataMustNotDuplicate", typeof(DataMustNotDuplicate));
            businessOperationDictionary.Add("EntityMustNotReferItself", typeof(EntityMustNotReferItself));
            businessOperationDictionary.Add("KeyFieldValueMustNotBeNull", typeof(KeyFieldValueMustNotBeNull));
            businessOperationDictionary.Add("MustProvideDetailTable", typeof(MustProvideDetailTable));
            businessOperationDictionary.Add("OneOfTheTwoFieldValuesMustNotBeNull", typeof(OneOfTheTwoFieldValuesMustNotBeNull));
            businessOperationDictionary.Add("SumMustNotBeGreaterThanValueInContractTable", typeof(SumMustNotBeGreaterThanValueInContractTable));
            businessOperationDictionary.Add("TwoFieldValuesMustNotEqualWithEachOther", typeof(TwoFieldValuesMustNotEqualWithEachOther));
            businessOperationDictionary.Add("TwoFieldValuesOfTheTwoTablesMustBeEqual", typeof(TwoFieldValuesOfTheTwoTablesMustBeEqual));
            businessOperationDictionary.Add("CommodityMustExist", typeof(CommodityMustExist));
            businessOperationDictionary.Add("Value1MustNotBeGreaterThanValue2", typeof(Value1MustNotBeGreaterThanValue2));

            businessOperationDictionary.Add("DataCheckedZhuanZhengFlag", typeof(ContractMgrService.ROService.Logic.Operations.Rules.DataCheckedZhuanZhengFlag));
            businessOperationDictionary.Add("TwoFieldValueMustBeSingle", typeof(MinoLix.BL.ROService.BizData.Operations.Rules.TwoFieldValueMustBeSingle));
        }

        #endregion

        #region 实例化

        /// <summary>
        /// 从表达式中分析出该操作
        /// </summary>
        /// <param name="s">操作表达式，如PerformExtensionInfoStoredProcedure(1,100)或PerformSetCertainFlag</param>
        /// <returns>解析出的操作对象</returns>
        public static BusinessOperation Parse(string s)
        {
            // This is the position of the first '(' or -1. For a bare name such as
            // PerformSetCertainFlag, the whole string is the lookup key.
            int lParenthesisIndex = s.IndexOf("(");

            // An unregistered name makes the dictionary indexer throw KeyNotFoundException. A
            // registered type needs a public parameterless constructor for
            // Activator.CreateInstance.
            BusinessOperation newBusinessOperation = (BusinessOperation)Activator.CreateInstance(
                businessOperationDictionary[lParenthesisIndex == -1 ? s : s.Substring(0, lParenthesisIndex)]);

            // An empty list such as "Name()" leaves Parameters null rather than an empty array,
            // just as a bare name does.
            if (lParenthesisIndex >= 0 && !s.EndsWith("()"))
            {
                // This drops the opening parenthesis and the last character, which is taken to be
                // ')'. For "PerformExtensionInfoStoredProcedure(1,100)" the '(' is at 35 and the
                // length is 42, so Substring(36, 5) gives "1,100" and Split yields {"1", "100"}.
                // Spaces after commas stay in the items.
                newBusinessOperation.Parameters = s.Substring(lParenthesisIndex + 1, s.Length-lParenthesisIndex-2).Split(',');
            }

            return newBusinessOperation;
        }

        #endregion

        #region 属性

        private string[] parameters;
        /// <summary>
        /// 规则的参数
        /// </summary>
        public string[] Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        private BusinessData oldData;
        /// <summary>
        /// 与规则有关的“旧”数据
        /// </summary>
        public BusinessData OldData
        {
            get { return oldData; }
            set { oldData = value; }
        }

        private BusinessData newData;
        /// <summary>
        /// 与规则有关的“新”数据
        /// </summary>
        public BusinessData NewData
        {
            get { return newData; }
            set { newData = value; }
        }

        private string language;
        /// <summary>
        /// 客户端界面语言
        /// </summary>
        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        private OperationLocation location;
        /// <summary>
        /// 规则作用位置
        /// </summary>
        public OperationLocation Location
        {
            get { return location; }
            set { location = value; }
        }

        #endregion

        /// <summary>
        /// 执行操作
        /// </summary>
        public abstract void Execute();
    }

    /// <summary>
    /// 规则
    /// </summary>
    public abstract class BusinessRule : BusinessOperation
    {
        #region 属性

        /// <summary>
        /// Each rule instance gets its own factory from the constructor, and
        /// GetLocalizedString(int) searches it.
        /// </summary>
        private DataCacheFactory dataCache;
        /// <summary>
        /// 内存数据缓存
        /// </summary>
        public DataCacheFactory DataCache
        {
            get { return dataCache; }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public BusinessRule():base()
        {
            dataCache = new DataCacheFactory();
        }

        #endregion

        #region 错误提示缓存

        /// <summary>
        /// This prompt row is read once and shared by all rules. It heads every message that either
        /// GetLocalizedString overload builds.
        /// </summary>
        static EMUILanguage errorMessagePrompt;

        static BusinessRule()
        {
            // A throwaway factory is used because no instance exists in a static constructor. The
            // row is found by the fixed ID 1056.
            errorMessagePrompt = new DataCacheFactory().EMDataCache.EMUILanguage.FindFirst("ID", 1056);
        }

        /// <summary>
        /// 得到指定ID的错误提示
        /// </summary>
        /// <param name="id">指定ID</param>
        /// <returns>错误提示</returns>
        protected string GetLocalizedString(int id)
        {
            // FindFirst gives null when no row has this ID, and the next line handles that case.
            EMUILanguage eMUILanguage = dataCache.EMDataCache.EMUILanguage.FindFirst(
                "ID", id);

            // The result is the prompt, a CRLF, then the text in the current Language. An unknown
            // ID yields the prompt followed by an empty second line.
            return errorMessagePrompt[Language]+ "\r\n" + (eMUILanguage == null ? string.Empty : eMUILanguage[Language]);
        }

        /// <summary>
        /// 得到指定文字（中文）的错误提示；界面语言表中没有时为该文字本身
        /// </summary>
        protected string GetLocalizedString(string id)
        {
            // Unlike the int overload, this goes through LanguageTranslator rather than the
            // instance's DataCache.
            return errorMessagePrompt[Language] + "\r\n" + ContractMgrService.ROService.Logic.Common.LanguageTranslator.GetLanguage(id, Language);
        }

        #endregion
    }
    #endregion
}
