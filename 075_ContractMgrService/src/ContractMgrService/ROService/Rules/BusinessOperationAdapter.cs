/*
 * Keeps a table of business rules and follow-up actions for entity types and runs them around data
 * changes. The table is keyed by a numeric entity id, an operation location such as add, edit,
 * delete or import, and an avatar number. The single shared instance is built by the static
 * constructor, which fills the table once through Load; each entry holds one comma-separated text
 * of rule calls and one of action calls, either of which may carry parenthesised arguments. The
 * public ExecuteRule overload without a rule object runs the rule text before a change, and
 * ExecuteAction runs the action text afterwards with the caller's connection and transaction. Both
 * go through ExecuteOperation, which asks GetOperationList to split the matching texts into
 * BusinessOperation objects, gives each one the old and new data, language and location, and
 * executes them in order.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace ContractMgrService.ROService.Rules
{
    /// <summary>
    /// 业务操作适配类
    /// </summary>
    public class BusinessOperationAdapter
    {
        /// <summary>
        /// 一个实体操作所对应的相关规则与动作
        /// </summary>
        private List<BusinessOperationDescriptor> descriptors;
        /// <summary>
        /// 业务操作适配器实体
        /// </summary>
        private static BusinessOperationAdapter instance;

        /// <summary>
        /// Runs once, before Instance is first read, so every caller shares one adapter and one
        /// descriptor list.
        /// </summary>
        static BusinessOperationAdapter()
        {
            // Goes through the private constructor, so the table is loaded by the time the
            // instance becomes reachable.
            instance = new BusinessOperationAdapter();
        }

        /// <summary>
        /// Private so that the static field is the only way to obtain an adapter; nothing else can
        /// build a second table.
        /// </summary>
        private BusinessOperationAdapter()
        {
            // The list must exist before Load runs, because Load only appends to it.
            this.descriptors = new List<BusinessOperationDescriptor>();
            // Load is also public, and it appends without clearing. A second call would add every
            // entry again, and each matching rule or action would then be parsed and run twice.
            this.Load();
        }

        /// <summary>
        /// 装载所有数据操作规则与动作
        /// </summary>
        public void Load()
        {
            // 实体类型(员工) 增加 员工原始编号不能重复 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(104, OperationLocation.Add, "DataMustNotDuplicate(员工原始编号)",
                "PerformUpdateAncestorList(上级员工编号,员工表,员工编号,上级员工编号,上级员工列表,上级员工编号,员工编号,Comma,-1,Current,False)"));
            // 实体类型(员工) 编辑 员工原始编号不能重复、上级员工是自身 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(104, OperationLocation.Edit, "DataMustNotDuplicate(员工原始编号),EntityMustNotReferItself(员工表,员工编号,上级员工编号)",
                "PerformUpdateAncestorList(上级员工编号,员工表,员工编号,上级员工编号,上级员工列表,上级员工编号,员工编号,Comma,-1,All,False)"));
            // 实体类型(员工) 删除 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(104, OperationLocation.Delete, null,
                "PerformUpdateAncestorList(上级员工编号,员工表,员工编号,上级员工编号,上级员工列表,上级员工编号,员工编号,Comma,-1,All,False)"));
            // 实体类型(部门) 增加 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(105, OperationLocation.Add, null,
                "PerformUpdateAncestorList(上级部门编号,部门表,部门编号,上级部门编号,上级部门列表,上级部门编号,部门编号,Comma,-1,Current,False)"));
            // 实体类型(部门) 编辑 不能建立循环关系 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(105, OperationLocation.Edit, "EntityMustNotReferItself(部门表,部门编号,上级部门编号)",
                "PerformUpdateAncestorList(上级部门编号,部门表,部门编号,上级部门编号,上级部门列表,上级部门编号,部门编号,Comma,-1,All,False)"));
            // 实体类型(部门) 删除 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(105, OperationLocation.Delete, null,
                "PerformUpdateAncestorList(上级部门编号,部门表,部门编号,上级部门编号,上级部门列表,上级部门编号,部门编号,Comma,-1,All,False)"));
            // 实体类型(业务知识分类) 增加 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(118, OperationLocation.Add, null,
                "PerformUpdateAncestorList(上级分类编号,业务知识分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,Current,True)"));
            // 实体类型(业务知识分类) 编辑 不能建立循环关系 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(118, OperationLocation.Edit, "EntityMustNotReferItself(业务知识分类表,分类编号,上级分类编号)",
                "PerformUpdateAncestorList(上级分类编号,业务知识分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,All,True)"));
            // 实体类型(业务知识分类) 删除 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(118, OperationLocation.Delete, null,
                "PerformUpdateAncestorList(上级分类编号,业务知识分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,All,True)"));
            // 实体类型(文件分类) 增加 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(119, OperationLocation.Add, null,
                "PerformUpdateAncestorList(上级分类编号,文件分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,Current,True)"));
            // 实体类型(文件分类) 编辑 不能建立循环关系 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(119, OperationLocation.Edit, "EntityMustNotReferItself(文件分类表,分类编号,上级分类编号)",
                "PerformUpdateAncestorList(上级分类编号,文件分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,All,True)"));
            // 实体类型(文件分类) 删除 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(119, OperationLocation.Delete, null,
                "PerformUpdateAncestorList(上级分类编号,文件分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,All,True)"));
            // 实体类型(合同模板分类) 增加 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(120, OperationLocation.Add, null,
                "PerformUpdateAncestorList(上级分类编号,合同模板分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,Current,True)"));
            // 实体类型(合同模板分类) 编辑 不能建立循环关系 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(120, OperationLocation.Edit, "EntityMustNotReferItself(合同模板分类表,分类编号,上级分类编号)",
                "PerformUpdateAncestorList(上级分类编号,合同模板分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,All,True)"));
            // 实体类型(合同模板分类) 删除 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(120, OperationLocation.Delete, null,
                "PerformUpdateAncestorList(上级分类编号,合同模板分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,All,True)"));

            // 实体类型(常用公文分类) 增加 生成上下级
            descriptors.Add(new BusinessOperationDescriptor(121, OperationLocation.Add, null,
                "PerformUpdateAncestorList(上级分类编号,常用公文分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,Current,True)"));
            // 实体类型(常用公文分类) 编辑 不能建立循环关系 生成上下级
            descriptors.Add(new BusinessOperationDescriptor(121, OperationLocation.Edit, "EntityMustNotReferItself(常用公文分类表,分类编号,上级分类编号)",
                "PerformUpdateAncestorList(上级分类编号,常用公文分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,All,True)"));
            // 实体类型(常用公文分类) 删除 生成上下级
            descriptors.Add(new BusinessOperationDescriptor(121, OperationLocation.Delete, null,
                "PerformUpdateAncestorList(上级分类编号,常用公文分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,All,True)"));

            // 实体类型(合同分类) 增加 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(125, OperationLocation.Add, null,
                "PerformUpdateAncestorList(上级分类编号,合同分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,Current,True)"));
            // 实体类型(合同分类) 编辑 不能建立循环关系 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(125, OperationLocation.Edit, "EntityMustNotReferItself(合同分类表,分类编号,上级分类编号)",
                "PerformUpdateAncestorList(上级分类编号,合同分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,All,True)"));
            // 实体类型(合同分类) 删除 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(125, OperationLocation.Delete, null,
                "PerformUpdateAncestorList(上级分类编号,合同分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,All,True)"));
            // 实体类型(商品分类) 增加 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(126, OperationLocation.Add, null,
                "PerformUpdateAncestorList(上级分类编号,商品分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,Current,True)"));
            // 实体类型(商品分类) 编辑 不能建立循环关系 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(126, OperationLocation.Edit, "EntityMustNotReferItself(商品分类表,分类编号,上级分类编号)",
                "PerformUpdateAncestorList(上级分类编号,商品分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,All,True)"));
            // 实体类型(商品分类) 删除 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(126, OperationLocation.Delete, null,
                "PerformUpdateAncestorList(上级分类编号,商品分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,All,True)"));
            // 实体类型(项目分类) 增加 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(132, OperationLocation.Add, null,
                "PerformUpdateAncestorList(上级分类编号,项目分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,Current,True)"));
            // 实体类型(项目分类) 编辑 不能建立循环关系 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(132, OperationLocation.Edit, "EntityMustNotReferItself(项目分类表,分类编号,上级分类编号)",
                "PerformUpdateAncestorList(上级分类编号,项目分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,All,True)"));
            // 实体类型(项目分类) 删除 生成上下级列表
            descriptors.Add(new BusinessOperationDescriptor(132, OperationLocation.Delete, null,
                "PerformUpdateAncestorList(上级分类编号,项目分类表,分类编号,上级分类编号,分类全名,上级分类编号,分类名称,/,,All,True)"));

            // 实体类型(客户联系计划) 增加 开始时间不能大于结束时间
            descriptors.Add(new BusinessOperationDescriptor(203, OperationLocation.Add, "Value1MustNotBeGreaterThanValue2(潜在日期,正式日期)", null));
            // 实体类型(客户联系计划) 编辑 开始时间不能大于结束时间
            descriptors.Add(new BusinessOperationDescriptor(203, OperationLocation.Edit, "Value1MustNotBeGreaterThanValue2(潜在日期,正式日期)", null));

            // 实体类型(合同收款/付款要求) 增加 开始时间不能大于结束时间
            descriptors.Add(new BusinessOperationDescriptor(225, OperationLocation.Add, "Value1MustNotBeGreaterThanValue2(开始日期,结束日期)", null));
            // 实体类型(合同收款/付款要求) 编辑 开始时间不能大于结束时间
            descriptors.Add(new BusinessOperationDescriptor(225, OperationLocation.Edit, "Value1MustNotBeGreaterThanValue2(开始日期,结束日期)", null));


            // 实体类型(销售/采购合同) 增加   
            descriptors.Add(new BusinessOperationDescriptor(304, OperationLocation.Add, "KeyFieldValueMustNotBeNull(责任人)",
                "PerformContractCommercialItemsStatics"));
            // 实体类型(销售/采购合同) 编辑 
            descriptors.Add(new BusinessOperationDescriptor(304, OperationLocation.Edit, "CompletionFlagMustNotBeTrue", 
                "PerformContractCommercialItemsStatics"));
            // 实体类型(销售/采购合同) 删除  
            descriptors.Add(new BusinessOperationDescriptor(304, OperationLocation.Delete, null,
                "PerformExecuteEMSpecifyContractReceivedAndUnreceivedStatistic,PerformExecuteEMSpecifyContractSendAndUnsendStatistic"));


            // 实体类型(销售/采购违约记录) 增加
            descriptors.Add(new BusinessOperationDescriptor(321, OperationLocation.Add, "TwoFieldValuesMustNotEqualWithEachOther(我方违约标志,对方违约标志),Value1MustNotBeGreaterThanValue2(违约开始日期,违约结束日期)", null));
            // 实体类型(销售/采购违约记录) 编辑
            descriptors.Add(new BusinessOperationDescriptor(321, OperationLocation.Edit, "TwoFieldValuesMustNotEqualWithEachOther(我方违约标志,对方违约标志),Value1MustNotBeGreaterThanValue2(违约开始日期,违约结束日期)", null));

            // 实体类型(会办合同) 增加   
            descriptors.Add(new BusinessOperationDescriptor(205, OperationLocation.Add, null, null));
            // 实体类型(会办合同) 编辑   
            descriptors.Add(new BusinessOperationDescriptor(205, OperationLocation.Edit, null, null));

            // 实体类型(客户服务登记) 增加   
            descriptors.Add(new BusinessOperationDescriptor(206, OperationLocation.Add, "KeyFieldValueMustNotBeNull(客户编号),KeyFieldValueMustNotBeNull(结束时间),Value1MustNotBeGreaterThanValue2(开始时间,结束时间)", null));
            // 实体类型(客户服务登记) 编辑   
            descriptors.Add(new BusinessOperationDescriptor(206, OperationLocation.Edit, "KeyFieldValueMustNotBeNull(客户编号),KeyFieldValueMustNotBeNull(结束时间),Value1MustNotBeGreaterThanValue2(开始时间,结束时间)", null));

            // 实体类型(会见记录) 增加   
            descriptors.Add(new BusinessOperationDescriptor(212, OperationLocation.Add, "KeyFieldValueMustNotBeNull(客户编号)", null));
            // 实体类型(会见记录) 编辑   
            descriptors.Add(new BusinessOperationDescriptor(212, OperationLocation.Edit, "KeyFieldValueMustNotBeNull(客户编号)", null));

            // 实体类型(发票,打印要求,月度发票,转应收应付登记表，资源需求，委托事项，责任人意见，收付款计划，PMP通知，合同质量体系评价) 增加   
            descriptors.Add(new BusinessOperationDescriptor(new int[] { 306, 307, 308, 310, 312, 314, 320, 322, 323, 324, 325 }, OperationLocation.Add, "KeyFieldValueMustNotBeNull(合同编号)", null));
            // 实体类型(发票,打印要求,月度发票,转应收应付登记表，资源需求，委托事项，责任人意见，收付款计划，PMP通知，合同质量体系评价) 编辑   
            descriptors.Add(new BusinessOperationDescriptor(new int[] { 306, 307, 310, 312, 314, 320, 322, 323, 324, 325 }, OperationLocation.Edit, "KeyFieldValueMustNotBeNull(合同编号)", null));

            // 实体类型(客户技能培训) 增加   
            descriptors.Add(new BusinessOperationDescriptor(213, OperationLocation.Add, "KeyFieldValueMustNotBeNull(结束时间),Value1MustNotBeGreaterThanValue2(开始时间,结束时间)", null));
            // 实体类型(客户技能培训) 编辑   
            descriptors.Add(new BusinessOperationDescriptor(213, OperationLocation.Edit, "KeyFieldValueMustNotBeNull(结束时间),Value1MustNotBeGreaterThanValue2(开始时间,结束时间)", null));

            // 实体类型(集团付款或收据登记) 增加   
            descriptors.Add(new BusinessOperationDescriptor(218, OperationLocation.Add, "KeyFieldValueMustNotBeNull(生产商名称)", null));
            // 实体类型(集团付款或收据登记) 编辑   
            descriptors.Add(new BusinessOperationDescriptor(218, OperationLocation.Edit, "KeyFieldValueMustNotBeNull(生产商名称)", null));

            // 实体类型(集团提货申请) 增加   
            descriptors.Add(new BusinessOperationDescriptor(219, OperationLocation.Add, "CommodityMustExist", null));
            // 实体类型(集团提货申请) 编辑   
            descriptors.Add(new BusinessOperationDescriptor(219, OperationLocation.Edit, "CommodityMustExist", null));

            // 实体类型(合同草案) 增加  
            descriptors.Add(new BusinessOperationDescriptor(302, OperationLocation.Add, "DataCheckedZhuanZhengFlag()",
                "PerformSetCertainFlag(合同草案编号,合同草案表,合同草案编号,转正标志)"));
            // 实体类型(合同草案) 编辑  
            descriptors.Add(new BusinessOperationDescriptor(302, OperationLocation.Edit, null,
                "PerformSetCertainFlag(合同草案编号,合同草案表,合同草案编号,转正标志)"));

            // 实体类型(存货用途) 导入   
            descriptors.Add(new BusinessOperationDescriptor(303, OperationLocation.Import, "DataMustBeImportable(转正标志,302)", null));
            // 实体类型(存货用途) 增加   
            descriptors.Add(new BusinessOperationDescriptor(303, OperationLocation.Add, "Value1MustNotBeGreaterThanValue2(开始日期,结束日期),CommodityMustExist", null));
            // 实体类型(存货用途) 编辑   
            descriptors.Add(new BusinessOperationDescriptor(303, OperationLocation.Edit, "Value1MustNotBeGreaterThanValue2(开始日期,结束日期),CommodityMustExist", null));

            // 实体类型(合同费用明细) 编辑   
            descriptors.Add(new BusinessOperationDescriptor(308, OperationLocation.Edit, "KeyFieldValueMustNotBeNull(合同编号)", null));

            // 实体类型(合同执行情况) 增加   
            descriptors.Add(new BusinessOperationDescriptor(309, OperationLocation.Add, "KeyFieldValueMustNotBeNull(合同编号),SumMustNotBeGreaterThanValueInContractTable(金额)", null));
            // 实体类型(合同执行情况) 编辑   
            descriptors.Add(new BusinessOperationDescriptor(309, OperationLocation.Edit, "KeyFieldValueMustNotBeNull(合同编号),SumMustNotBeGreaterThanValueInContractTable(金额)", null));

            // 实体类型(合同资金汇总) 增加   
            descriptors.Add(new BusinessOperationDescriptor(311, OperationLocation.Add, "TwoFieldValuesOfTheTwoTablesMustBeEqual(合同编号,合同结算安排表,编号,结算安排编号)", null));
            // 实体类型(合同资金汇总) 编辑   
            descriptors.Add(new BusinessOperationDescriptor(311, OperationLocation.Edit, "TwoFieldValuesOfTheTwoTablesMustBeEqual(合同编号,合同结算安排表,编号,结算安排编号)", null));

            // 实体类型(合同生产进度) 增加   
            descriptors.Add(new BusinessOperationDescriptor(333, OperationLocation.Add, "Value1MustNotBeGreaterThanValue2(计划开始日期,计划结束日期)", null));
            //实体类型(合同生产进度) 编辑   
            descriptors.Add(new BusinessOperationDescriptor(333, OperationLocation.Edit, "Value1MustNotBeGreaterThanValue2(计划开始日期,计划结束日期)", null));

            // 实体类型(项目立项申请) 增加
            descriptors.Add(new BusinessOperationDescriptor(402, OperationLocation.Add, null,
                "PerformSetCertainFlag(立项申请编号,立项申请表,立项申请编号,立项标志)"));
            // 实体类型(项目立项申请) 编辑  
            descriptors.Add(new BusinessOperationDescriptor(402, OperationLocation.Edit, null,
                "PerformSetCertainFlag(立项申请编号,立项申请表,立项申请编号,立项标志)"));

            // 实体类型(项目立项申请) 导入  
            descriptors.Add(new BusinessOperationDescriptor(403, OperationLocation.Import, "DataMustBeImportable(立项标志,402)", null));
            // 实体类型(项目立项申请) 增加   
            descriptors.Add(new BusinessOperationDescriptor(403, OperationLocation.Add, "KeyFieldValueMustNotBeNull(申请名称)", null));
            // 实体类型(项目立项申请) 编辑   
            descriptors.Add(new BusinessOperationDescriptor(403, OperationLocation.Edit, "KeyFieldValueMustNotBeNull(申请名称)", null));

            //实体类型(项目网络计划，项目计划基线) 增加
            descriptors.Add(new BusinessOperationDescriptor(new int[] { 406, 407 }, OperationLocation.Add, "KeyFieldValueMustNotBeNull(项目编号)", null));
            ///实体类型(项目网络计划，项目计划基线) 编辑
            descriptors.Add(new BusinessOperationDescriptor(new int[] { 406, 407 }, OperationLocation.Edit, "KeyFieldValueMustNotBeNull(项目编号)", null));

            // 实体类型(成本核算) 增加   
            descriptors.Add(new BusinessOperationDescriptor(503, OperationLocation.Add, "KeyFieldValueMustNotBeNull(主题)", null));
            // 实体类型(成本核算) 编辑   
            descriptors.Add(new BusinessOperationDescriptor(503, OperationLocation.Edit, "KeyFieldValueMustNotBeNull(主题)", null));

            // 实体类型(材料出借) 增加   
            descriptors.Add(new BusinessOperationDescriptor(508, OperationLocation.Add, "Value1MustNotBeGreaterThanValue2(借用开始日期,借用结束日期)", null));
            // 实体类型(材料出借) 编辑   
            descriptors.Add(new BusinessOperationDescriptor(508, OperationLocation.Edit, "Value1MustNotBeGreaterThanValue2(借用开始日期,借用结束日期)", null));

            // 实体类型(采购询价) 增加   
            descriptors.Add(new BusinessOperationDescriptor(601, OperationLocation.Add, "Value1MustNotBeGreaterThanValue2(询价日期,有效日期),CommodityMustExist", null));
            // 实体类型(采购询价) 编辑   
            descriptors.Add(new BusinessOperationDescriptor(601, OperationLocation.Edit, "Value1MustNotBeGreaterThanValue2(询价日期,有效日期),CommodityMustExist", null));

            // 实体类型(采购报价) 增加   
            descriptors.Add(new BusinessOperationDescriptor(603, OperationLocation.Add, "Value1MustNotBeGreaterThanValue2(报价日期,有效日期)", null));
            // 实体类型(采购报价) 编辑   
            descriptors.Add(new BusinessOperationDescriptor(603, OperationLocation.Edit, "Value1MustNotBeGreaterThanValue2(报价日期,有效日期)", null));

            // 实体类型(存货盘点) 增加   
            descriptors.Add(new BusinessOperationDescriptor(702, OperationLocation.Add, "Value1MustNotBeGreaterThanValue2(最低库存,最高库存)", null));
            // 实体类型(存货盘点) 编辑   
            descriptors.Add(new BusinessOperationDescriptor(702, OperationLocation.Edit, "Value1MustNotBeGreaterThanValue2(最低库存,最高库存)", null));

            // 实体类型(销售合同列表) 增加
            descriptors.Add(new BusinessOperationDescriptor(726, OperationLocation.Add, "KeyFieldValueMustNotBeNull(合同编号),CommodityMustExist",
                "PerformExecuteEMSpecifyContractReceivedAndUnreceivedStatistic"));
            // 实体类型(销售合同列表) 编辑 
            descriptors.Add(new BusinessOperationDescriptor(726, OperationLocation.Edit, "KeyFieldValueMustNotBeNull(合同编号),CommodityMustExist",
                "PerformExecuteEMSpecifyContractReceivedAndUnreceivedStatistic"));
            // 实体类型(销售合同列表) 删除 
            descriptors.Add(new BusinessOperationDescriptor(726, OperationLocation.Delete, null,
                "PerformExecuteEMSpecifyContractReceivedAndUnreceivedStatistic"));

            // 实体类型(采购合同列表) 增加
            descriptors.Add(new BusinessOperationDescriptor(728, OperationLocation.Add, "KeyFieldValueMustNotBeNull(合同编号),CommodityMustExist",
                "PerformExecuteEMSpecifyContractSendAndUnsendStatistic"));
            // 实体类型(采购合同列表) 编辑 
            descriptors.Add(new BusinessOperationDescriptor(728, OperationLocation.Edit, "KeyFieldValueMustNotBeNull(合同编号),CommodityMustExist",
                "PerformExecuteEMSpecifyContractSendAndUnsendStatistic"));
            // 实体类型(采购合同列表) 删除 
            descriptors.Add(new BusinessOperationDescriptor(728, OperationLocation.Delete, null,
                "PerformExecuteEMSpecifyContractSendAndUnsendStatistic"));

            // 实体类型(合同存货用途/集团付款/集团提货(不会看具体情况)/提单/资料发送单(不会看具体情况)/物流计划/物流安排(不会看具体情况)/客户下单/客户前表) 增加
            descriptors.Add(new BusinessOperationDescriptor(new int[] { 607, 605, 619, 629, 627, 609, 709 }, OperationLocation.Add, "CommodityMustExist", null));
            // 实体类型(合同存货用途/集团付款/集团提货(不会看具体情况)/提单/资料发送单(不会看具体情况)/物流计划/物流安排(不会看具体情况)/客户下单/客户前表) 编辑 
            descriptors.Add(new BusinessOperationDescriptor(new int[] { 607, 605, 619, 629, 627, 609, 709 }, OperationLocation.Edit, "CommodityMustExist", null));

            // 实体类型(合同存货用途明细) 增加
            descriptors.Add(new BusinessOperationDescriptor(730, OperationLocation.Add, "KeyFieldValueMustNotBeNull(合同编号),CommodityMustExist", null));
            // 实体类型(合同存货用途明细) 编辑 
            descriptors.Add(new BusinessOperationDescriptor(730, OperationLocation.Edit, "KeyFieldValueMustNotBeNull(合同编号),CommodityMustExist", null));

            // 实体类型(采购报价-明细) 增加
            descriptors.Add(new BusinessOperationDescriptor(603, OperationLocation.Add, 9, "CommodityMustExist", null));
            // 实体类型(采购报价-明细) 编辑 
            descriptors.Add(new BusinessOperationDescriptor(603, OperationLocation.Edit, 9, "CommodityMustExist", null));

            // 实体类型(合同评审) 增加
            descriptors.Add(new BusinessOperationDescriptor(304, OperationLocation.Add, 9, "CommodityMustExist", null));
            // 实体类型(合同评审) 编辑 
            descriptors.Add(new BusinessOperationDescriptor(304, OperationLocation.Edit, 9, "CommodityMustExist", null));
            //实体类型（招标计划）增加
            descriptors.Add(new BusinessOperationDescriptor(1438, OperationLocation.Add, "TwoFieldValueMustBeSingle(招标号,投标人编号,标段编号,投标价格清单)", null));
            //实体类型（招标计划）编辑
            descriptors.Add(new BusinessOperationDescriptor(1438, OperationLocation.Edit, "TwoFieldValueMustBeSingle(招标号,投标人编号,标段编号,投标价格清单)", null));

            //实体类型（中标通知书）增加
            descriptors.Add(new BusinessOperationDescriptor(1442, OperationLocation.Add, "TwoFieldValueMustBeSingle(招标号,中标人编号,标段编号,定标信息表)", null));
            //实体类型（中标通知书）编辑
            descriptors.Add(new BusinessOperationDescriptor(1442, OperationLocation.Edit, "TwoFieldValueMustBeSingle(招标号,中标人编号,标段编号,定标信息表)", null));
        }

        /// <summary>
        /// 业务操作适配器实体
        /// </summary>
        public static BusinessOperationAdapter Instance
        {
            // Returns the adapter built by the static constructor; the getter never creates or
            // reloads anything.
            get { return instance; }
        }
        /// <summary>
        /// 得到业务操作列表
        /// </summary>
        /// <param name="gnid"></param>
        /// <param name="location"></param>
        /// <param name="avatar"></param>
        /// <param name="timeSequence"></param>
        /// <returns></returns>
        private BusinessOperation[] GetOperationList(int gnid, OperationLocation location, int avatar, OperationTimeSequence timeSequence)
        {
            // Collects the parsed operations from every matching descriptor in registration order;
            // an empty array means nothing is registered for this combination.
            List<BusinessOperation> ret = new List<BusinessOperation>();
            // Holds the descriptor currently being parsed; it is only set once location, avatar
            // and id all match.
            BusinessOperationDescriptor bod = null;
            // Does not stop at the first match, so two descriptors covering the same id, location
            // and avatar both contribute, the first registered first. A descriptor whose text is
            // empty is the exception described below.
            for (int i = 0; i <= this.descriptors.Count - 1; i++)
            {
                // Location and avatar are compared directly; only descriptors that pass both tests
                // reach the id check.
                if ((this.descriptors[i].Location == location) && (this.descriptors[i].Avatar == avatar))
                {

                    // ContainsGNID decides whether the descriptor covers this entity id. Load
                    // registers some descriptors with a single id and some with an array of ids.
                    if (this.descriptors[i].ContainsGNID(gnid))
                    {
                        // Picks up the descriptor whose rule or action text will be split below.
                        bod = this.descriptors[i];
                        if (bod == null)
                        {
                            return ret.ToArray();
                        }
                        else
                        {
                            // Before selects the rule text and any other timing selects the action
                            // text. A descriptor can therefore take part in one pass and be empty
                            // for the other.
                            string temp = timeSequence == OperationTimeSequence.Before ? bod.Rules : bod.Actions;
                                // Null and empty text are treated alike. An entry such as 302 on
                                // Edit, registered with null rule text, yields no rules before the
                                // change, while the After pass still finds its
                                // PerformSetCertainFlag action.
                                if (string.IsNullOrEmpty(temp))
                                {
                                    // Returns at once with whatever earlier descriptors already
                                    // produced, so later descriptors in the list are not examined
                                    // in this call.
                                    return ret.ToArray();
                                }

                                // Start index of the piece currently being read; it moves past
                                // each comma or closing parenthesis once a piece has been emitted.
                                int temp1 = 0;
                                // Scans character by character. A piece ends at a comma, at the
                                // first ')' after a '(', or at the end of the text.
                                for (int j = 0; j <= temp.Length - 1; j++)
                                {
                                    // The end check comes before the comma and '(' checks, so the
                                    // last character always closes the final piece and is kept
                                    // inside it.
                                    if (j == temp.Length - 1)
                                    {
                                        // Emits the trailing piece from the start index to the
                                        // end. In "A,B" this yields "B" when j reaches the last
                                        // index.
                                        ret.Add(BusinessOperation.Parse(temp.Substring(temp1, temp.Length - temp1)));
                                    }
                                    else if (temp[j] == ',')
                                    {
                                        // A comma outside parentheses ends a name-only piece. The
                                        // comma itself is left out, so "PerformX,PerformY" gives
                                        // "PerformX" here.
                                        ret.Add(BusinessOperation.Parse(temp.Substring(temp1, j - temp1)));
                                        // The next piece starts just after the comma.
                                        temp1 = j + 1;
                                    }
                                    else if (temp[j] == '(')
                                    {
                                        // Jumps to the first ')' after the '(' so that commas
                                        // inside the argument list do not split the piece.
                                        // Arguments therefore cannot themselves contain ')'. If
                                        // there is no later ')', k is -1 and Substring throws
                                        // ArgumentOutOfRangeException.
                                        int k = temp.IndexOf(')', j);
                                        // Includes the closing parenthesis, so Parse receives the
                                        // whole call, such as "DataMustNotDuplicate(员工原始编号)".
                                        ret.Add(BusinessOperation.Parse(temp.Substring(temp1, k - temp1 + 1)));
                                        // Steps one past ')' and one more past the comma that is
                                        // expected to follow. For
                                        // "Value1MustNotBeGreaterThanValue2(开始日期,结束日期),CommodityMustExist"
                                        // this points at the 'C'. For text ending in ')', it
                                        // becomes Length + 1.
                                        temp1 = k + 1 + 1;
                                        // Set one short because the loop's j++ then lands exactly
                                        // on the new start. When the start is Length + 1, j
                                        // becomes Length and the loop ends without emitting an
                                        // empty piece.
                                        j = temp1 - 1;
                                    }
                                }
                            }
                        }
                    }
                }


            // Reached after all descriptors have been checked; the array keeps registration order,
            // then left-to-right order within each text.
            return ret.ToArray();
        }

        /// <summary>
        /// 执行修改前数据规则
        /// </summary>
        /// <param name="rule">业务规则</param>
        /// <param name="location">操作所在位置</param>
        /// <param name="oldData">修改前的数据</param>
        /// <param name="newData">修改后的数据</param>
        /// <param name="language"></param>
        public void ExecuteRule(BusinessRule rule, OperationLocation location,BusinessData oldData, BusinessData newData, string language)
        {
            //以及在动作和规则类中定义的一些字段赋数据向后台传的数据值
            rule.Location = location;
            // The rule receives its context only through these properties, so all of them are set
            // before Execute is called.
            rule.NewData = newData;
            // Passed through unchanged for the rule's own use.
            rule.Language = language;
            // Assigned alongside the new data so the rule can compare the two.
            rule.OldData = oldData;
            // Runs the supplied rule directly, without a table lookup. Unlike the path through
            // ExecuteOperation, no connection or transaction is given.
            rule.Execute();
        }
        /// <summary>
        /// 执行修改前数据规则
        /// </summary>
        /// <param name="location"></param>
        /// <param name="avatar"></param>
        /// <param name="oldData"></param>
        /// <param name="newData"></param>
        /// <param name="language"></param>
        public void ExecuteRule(OperationLocation location, int avatar, BusinessData oldData, BusinessData newData, string language)
        {
            // Uses the Before timing, so only rule text is selected. A null connection and
            // transaction are passed, and the rules get nothing from them.
            ExecuteOperation(location, OperationTimeSequence.Before, avatar, oldData, newData, language, null, null);
        }

        /// <summary>
        /// 执行修改后的规则
        /// </summary>
        /// <param name="location"></param>
        /// <param name="avatar"></param>
        /// <param name="oldData"></param>
        /// <param name="newData"></param>
        /// <param name="language"></param>
        /// <param name="transactedConnection"></param>
        /// <param name="transaction"></param>
        public void ExecuteAction(OperationLocation location, int avatar, BusinessData oldData, BusinessData newData, string language,DbConnection transactedConnection, DbTransaction transaction)
        {
            // Uses the After timing, so only action text is selected. The caller's connection and
            // transaction reach each action so that its work can share the caller's transaction.
            ExecuteOperation(location, OperationTimeSequence.After, avatar, oldData, newData, language, transactedConnection, transaction);
        }
        /// <summary>
        /// 执行业务操作
        /// </summary>
        /// <param name="location"></param>
        /// <param name="timeSequence"></param>
        /// <param name="avatar"></param>
        /// <param name="oldData"></param>
        /// <param name="newData"></param>
        /// <param name="language"></param>
        /// <param name="transactedConnection"></param>
        /// <param name="transaction"></param>
        private void ExecuteOperation(OperationLocation location, OperationTimeSequence timeSequence, 
            int avatar, BusinessData oldData, BusinessData newData, string language,
            DbConnection transactedConnection, DbTransaction transaction)
        {
            // The entity id is read from newData, so newData must be non-null even for a delete;
            // otherwise this line throws NullReferenceException before any lookup.
            BusinessOperation[] bos = this.GetOperationList(newData.MainTableGNID, location, avatar, timeSequence);
            // Runs the operations in the array's order. If one Execute throws, the remaining
            // operations in the array do not run.
            for (int i = 0; i <= bos.Length - 1; i++)
            {
                // Every operation gets the same old and new data objects; nothing is copied per
                // operation here.
                bos[i].OldData = oldData;
                // Set before Execute, which runs at the end of this iteration.
                bos[i].NewData = newData;
                // Passed through unchanged from the caller.
                bos[i].Language = language;
                // Location is also stored on the operation, so one operation type can act
                // differently on add, edit or delete.
                bos[i].Location = location;
                // Only operations that are BusinessAction instances receive the connection and
                // transaction; other operations get only data, language and location.
                if (bos[i] as BusinessAction != null)
                {
                    ((BusinessAction)bos[i]).TransactedConnection = transactedConnection;
                    ((BusinessAction)bos[i]).Transaction = transaction;
                }
                // Executes only after every property above is assigned for this operation.
                bos[i].Execute();
            }
        }

    }
}
