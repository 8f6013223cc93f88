/*
 * Exposes one reminder record as typed properties over the string-keyed storage of
 * EMDataModelBase. Each getter reads the value under a fixed column name through the base indexer
 * and converts it, with EMTo<T> or, for RemindID, EMToString. Each setter writes the raw value
 * back under the same key. A property and its column are tied only by that literal, so the Chinese
 * key must match the underlying data exactly. The class has an implicit public parameterless
 * constructor, so EMToDataModelList can build one per table row.
 */
using System;
using MinoLix.DataModel;
using System.Runtime.CompilerServices;

namespace MinoLix.DataModel.WorkFlow
{
    public class RemindInfoModel : EMDataModelBase
    {
        #region 属性代理

        /// <summary>
        /// 编号
        /// </summary>
        public string RemindID
        {
            // Every accessor here carries NoInlining, so the JIT keeps each one a separate call
            // and never folds the indexer access into the caller.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Uses EMToString, while the other string properties use EMTo<string>. A change to
                // one conversion helper therefore does not reach this key.
                return this["编号"].EMToString();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setters store the value as given, with no conversion or check. Conversion
                // happens only when a getter reads.
                this["编号"] = value;
            }
        }

        /// <summary>
        /// 提醒主题
        /// </summary>
        public string RemindName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this["提醒主题"].EMTo<string>();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["提醒主题"] = value;
            }
        }

        /// <summary>
        /// 来源编号
        /// </summary>
        public string SourceID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this["来源编号"].EMTo<string>();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["来源编号"] = value;
            }
        }

        /// <summary>
        /// 功能号(如果是0或者空则来源于非移动办公自动化的代码)
        /// </summary>
        public int Gnid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The key here is 功能编号, not the property name. Per the summary, a value of 0 or an
                // empty value marks a reminder from code outside mobile office automation.
                return this["功能编号"].EMTo<int>();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["功能编号"] = value;
            }
        }

        /// <summary>
        /// 被提醒人的整型编号
        /// </summary>
        public string ReminderID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Read and written as a string despite the word integer in the summary. Callers
                // therefore compare these ids as text.
                return this["被提醒人编号"].EMTo<string>();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["被提醒人编号"] = value;
            }
        }

        /// <summary>
        /// 责任人
        /// </summary>
        public string PrincipalID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this["责任人"].EMTo<string>();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["责任人"] = value;
            }
        }

        /// <summary>
        /// 提醒登记时间
        /// </summary>
        public DateTime RegisterDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Converted with EMTo<DateTime> on every read. The setter stores the DateTime
                // unchanged under 登记日期.
                return this["登记日期"].EMTo<DateTime>();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["登记日期"] = value;
            }
        }

        /// <summary>
        /// 提醒内容
        /// </summary>
        public string RemindContent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this["提醒内容"].EMTo<string>();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["提醒内容"] = value;
            }
        }

        /// <summary>
        /// 提醒类型
        /// </summary>
        public string RemindType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Free text stored under 提醒类别. Nothing here limits it to the ConstStr.RemindType
                // constants, so a match against them needs exact spelling.
                return this["提醒类别"].EMTo<string>();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["提醒类别"] = value;
            }
        }

        /// <summary>
        /// 可否手动删除
        /// </summary>
        public bool CanDel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Stored as given under 可以手动删除. No rule here stops a delete when it is false.
                return this["可以手动删除"].EMTo<bool>();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["可以手动删除"] = value;
            }
        }

        /// <summary>
        /// 是否需要发送邮件提醒,模块设计决定
        /// </summary>
        public bool EmailRremind
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This request flag is separate from CompleteEmail, the flag for an e-mail already
                // sent. Setting one never changes the other, so each is updated on its own.
                return this["发邮件提醒"].EMTo<bool>();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["发邮件提醒"] = value;
            }
        }


        /// <summary>
        /// 是否需要发送短信提醒,模块设计决定
        /// </summary>
        public bool NoteRemind
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Pairs with CompleteNote in the same way EmailRremind pairs with CompleteEmail:
                // one flag asks for an SMS, the other records that it was sent.
                return this["发短信提醒"].EMTo<bool>();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["发短信提醒"] = value;
            }
        }

        /// <summary>
        /// 是否已经发送邮件
        /// </summary>
        public bool CompleteEmail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return this["是否已发邮件"].EMTo<bool>();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["是否已发邮件"] = value;
            }
        }


        /// <summary>
        /// 是否已经发送短信
        /// </summary>
        public bool CompleteNote
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this["是否已发短信"].EMTo<bool>();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["是否已发短信"] = value;
            }
        }


        /// <summary>
        /// 发起记录编号
        /// </summary>
        public string ApproveID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The key 发起记录编号 differs from the property name ApproveID, so searching by the
                // property name will not find the column.
                return this["发起记录编号"].EMTo<string>();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["发起记录编号"] = value;
            }
        }

        #endregion
    }
}
