/*
 * Holds a workflow's extra options as a data contract that can be serialized and also bound to a
 * UI: a list of Post targets plus six yes/no permissions. Every property setter stores the value,
 * then raises PropertyChanged with that property's name through onPropertyChanged. The setters do
 * not compare old and new values, so assigning the same value again still raises the event.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace MinoLix.EvvaFen.PostFreeWorkFlow
{
    /// <summary>
    /// 工作流附加配置
    /// </summary>
    [DataContract]
    public class WorkFlowConfigure : INotifyPropertyChanged
    {
        #region Constructor

        /// <summary>
        /// The constructor sets nothing, so all flags start false and SubmitPostList starts null
        /// until it is assigned or deserialized.
        /// </summary>
        public WorkFlowConfigure()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Only replacing the whole list raises a change notice; adding or removing posts in the
        /// existing list does not.
        /// </summary>
        private List<Post> m_SubmitPostList;
        /// <summary>
        /// 生成人 可以提交的 对象
        /// </summary>
        [DataMember]
        public List<Post> SubmitPostList
        {
            get { return m_SubmitPostList; }
            set
            {
                m_SubmitPostList = value;
                onPropertyChanged("SubmitPostList");
            }
        }

        private bool m_IsAllowEndVerify;
        /// <summary>
        /// 允许直接结束
        /// </summary>
        [DataMember]
        public bool IsAllowEndVerify
        {
            get { return m_IsAllowEndVerify; }
            set
            {
                m_IsAllowEndVerify = value;
                onPropertyChanged("IsAllowEndVerify");
            }
        }

        private bool m_IsOnlyReturn;
        /// <summary>
        /// 仅能够退回（不能发给其他用户）
        /// </summary>
        [DataMember]
        public bool IsOnlyReturn
        {
            get { return m_IsOnlyReturn; }
            set
            {
                m_IsOnlyReturn = value;
                onPropertyChanged("IsOnlyReturn");
            }
        }

        private bool m_IsAllowReturnStartNode;
        /// <summary>
        /// 是否允许退回启始节点
        /// </summary>
        [DataMember]
        public bool IsAllowReturnStartNode
        {
            get { return m_IsAllowReturnStartNode; }
            set
            {
                m_IsAllowReturnStartNode = value;
                onPropertyChanged("IsAllowReturnStartNode");
            }
        }

        private bool m_IsAllowSelectRefuse;
        /// <summary>
        /// 允许直接拒绝
        /// </summary>
        [DataMember]
        public bool IsAllowSelectRefuse
        {
            get { return m_IsAllowSelectRefuse; }
            set
            {
                m_IsAllowSelectRefuse = value;
                onPropertyChanged("IsAllowSelectRefuse");
            }
        }

        private bool m_IsAllowSelectContinue;
        /// <summary>
        /// 允许强制通过
        /// </summary>
        [DataMember]
        public bool IsAllowSelectContinue
        {
            get { return m_IsAllowSelectContinue; }
            set
            {
                m_IsAllowSelectContinue = value;
                onPropertyChanged("IsAllowSelectContinue");
            }
        }

        private bool m_IsAllowReturnToModify;
        /// <summary>
        /// 允许退回修改
        /// </summary>
        [DataMember]
        public bool IsAllowReturnToModify
        {
            get { return m_IsAllowReturnToModify; }
            set
            {
                m_IsAllowReturnToModify = value;
                onPropertyChanged("IsAllowReturnToModify");
            }
        }

        /// <summary>
        /// 属性修改通知
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void onPropertyChanged(string propertyName)
        {
            // A null or empty name raises nothing; each caller in this class passes a fixed,
            // non-empty property name.
            if (string.IsNullOrEmpty(propertyName))
            {
                return;
            }
            PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
            // With no subscribers the event is null and the notice is dropped. The event is not a
            // data member, so handlers are not carried through serialization.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        #endregion
    }
}
