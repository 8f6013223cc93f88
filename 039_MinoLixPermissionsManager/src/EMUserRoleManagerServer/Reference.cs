namespace MinoLix.PermissionsManager.EMUserRoleManagerServer {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Role", Namespace="http://schemas.datacontract.org/2004/07/MinoLix.ZalvoTra.EntityRoleAndUser")]
    public partial class Role : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string DepartmentIDField;

        private string DepartmentNAMEField;

        private bool IsOpenField;

        private string RoleIDField;

        private string RoleNAMEField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DepartmentID {
            get {
                return this.DepartmentIDField;
            }
            set {
                if ((object.ReferenceEquals(this.DepartmentIDField, value) != true)) {
                    this.DepartmentIDField = value;
                    this.RaisePropertyChanged("DepartmentID");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DepartmentNAME {
            get {
                return this.DepartmentNAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.DepartmentNAMEField, value) != true)) {
                    this.DepartmentNAMEField = value;
                    this.RaisePropertyChanged("DepartmentNAME");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsOpen {
            get {
                return this.IsOpenField;
            }
            set {
                if ((this.IsOpenField.Equals(value) != true)) {
                    this.IsOpenField = value;
                    this.RaisePropertyChanged("IsOpen");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoleID {
            get {
                return this.RoleIDField;
            }
            set {
                if ((object.ReferenceEquals(this.RoleIDField, value) != true)) {
                    this.RoleIDField = value;
                    this.RaisePropertyChanged("RoleID");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoleNAME {
            get {
                return this.RoleNAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.RoleNAMEField, value) != true)) {
                    this.RoleNAMEField = value;
                    this.RaisePropertyChanged("RoleNAME");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Department", Namespace="http://schemas.datacontract.org/2004/07/MinoLix.ZalvoTra.EntityRoleAndUser")]
    public partial class Department : object, System.ComponentModel.INotifyPropertyChanged {

        private string DepartmentIDField;

        private string DepartmentNameField;

        private bool IsIndependentField;

        private bool IsUseField;

        private string PDepartmentIDField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DepartmentID {
            get {
                return this.DepartmentIDField;
            }
            set {
                if ((object.ReferenceEquals(this.DepartmentIDField, value) != true)) {
                    this.DepartmentIDField = value;
                    this.RaisePropertyChanged("DepartmentID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DepartmentName {
            get {
                return this.DepartmentNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DepartmentNameField, value) != true)) {
                    this.DepartmentNameField = value;
                    this.RaisePropertyChanged("DepartmentName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsIndependent {
            get {
                return this.IsIndependentField;
            }
            set {
                if ((this.IsIndependentField.Equals(value) != true)) {
                    this.IsIndependentField = value;
                    this.RaisePropertyChanged("IsIndependent");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUse {
            get {
                return this.IsUseField;
            }
            set {
                if ((this.IsUseField.Equals(value) != true)) {
                    this.IsUseField = value;
                    this.RaisePropertyChanged("IsUse");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PDepartmentID {
            get {
                return this.PDepartmentIDField;
            }
            set {
                if ((object.ReferenceEquals(this.PDepartmentIDField, value) != true)) {
                    this.PDepartmentIDField = value;
                    this.RaisePropertyChanged("PDepartmentID");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PostEntity", Namespace="http://schemas.datacontract.org/2004/07/MinoLix.ZalvoTra.EntityRoleAndUs" +
        "er")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class PostEntity : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string PostIDField;
        
        private string PostNameField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PostID {
            get {
                return this.PostIDField;
            }
            set {
                if ((object.ReferenceEquals(this.PostIDField, value) != true)) {
                    this.PostIDField = value;
                    this.RaisePropertyChanged("PostID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PostName {
            get {
                return this.PostNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PostNameField, value) != true)) {
                    this.PostNameField = value;
                    this.RaisePropertyChanged("PostName");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Permissions", Namespace="http://schemas.datacontract.org/2004/07/MinoLix.ZalvoTra.EntityRoleAndUs" +
        "er")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class Permissions : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string ChineseField;
        
        private string RoleIDField;
        
        private string UserIDField;
        
        private bool 修改Field;
        
        private bool 共享Field;
        
        private bool 删除Field;
        
        private string 功能名称Field;
        
        private string 功能类别Field;
        
        private int 功能编号Field;
        
        private bool 增加Field;
        
        private bool 打印单据报表Field;
        
        private bool 打印审批单Field;
        
        private bool 执行Field;
        
        private bool 汇总Field;
        
        private bool 浏览Field;
        
        private string 管理Field;
        
        private bool 补充Field;
        
        private bool 设计Field;
        
        private bool 设计单据报表Field;
        
        private bool 输出Field;
        
        private bool 输出单据报表Field;
        
        private bool 输出文件Field;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Chinese {
            get {
                return this.ChineseField;
            }
            set {
                if ((object.ReferenceEquals(this.ChineseField, value) != true)) {
                    this.ChineseField = value;
                    this.RaisePropertyChanged("Chinese");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoleID {
            get {
                return this.RoleIDField;
            }
            set {
                if ((object.ReferenceEquals(this.RoleIDField, value) != true)) {
                    this.RoleIDField = value;
                    this.RaisePropertyChanged("RoleID");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserID {
            get {
                return this.UserIDField;
            }
            set {
                if ((object.ReferenceEquals(this.UserIDField, value) != true)) {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool 修改 {
            get {
                return this.修改Field;
            }
            set {
                if ((this.修改Field.Equals(value) != true)) {
                    this.修改Field = value;
                    this.RaisePropertyChanged("修改");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool 共享 {
            get {
                return this.共享Field;
            }
            set {
                if ((this.共享Field.Equals(value) != true)) {
                    this.共享Field = value;
                    this.RaisePropertyChanged("共享");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool 删除 {
            get {
                return this.删除Field;
            }
            set {
                if ((this.删除Field.Equals(value) != true)) {
                    this.删除Field = value;
                    this.RaisePropertyChanged("删除");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string 功能名称 {
            get {
                return this.功能名称Field;
            }
            set {
                if ((object.ReferenceEquals(this.功能名称Field, value) != true)) {
                    this.功能名称Field = value;
                    this.RaisePropertyChanged("功能名称");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string 功能类别 {
            get {
                return this.功能类别Field;
            }
            set {
                if ((object.ReferenceEquals(this.功能类别Field, value) != true)) {
                    this.功能类别Field = value;
                    this.RaisePropertyChanged("功能类别");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int 功能编号 {
            get {
                return this.功能编号Field;
            }
            set {
                if ((this.功能编号Field.Equals(value) != true)) {
                    this.功能编号Field = value;
                    this.RaisePropertyChanged("功能编号");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool 增加 {
            get {
                return this.增加Field;
            }
            set {
                if ((this.增加Field.Equals(value) != true)) {
                    this.增加Field = value;
                    this.RaisePropertyChanged("增加");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool 打印单据报表 {
            get {
                return this.打印单据报表Field;
            }
            set {
                if ((this.打印单据报表Field.Equals(value) != true)) {
                    this.打印单据报表Field = value;
                    this.RaisePropertyChanged("打印单据报表");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool 打印审批单 {
            get {
                return this.打印审批单Field;
            }
            set {
                if ((this.打印审批单Field.Equals(value) != true)) {
                    this.打印审批单Field = value;
                    this.RaisePropertyChanged("打印审批单");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool 执行 {
            get {
                return this.执行Field;
            }
            set {
                if ((this.执行Field.Equals(value) != true)) {
                    this.执行Field = value;
                    this.RaisePropertyChanged("执行");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool 汇总 {
            get {
                return this.汇总Field;
            }
            set {
                if ((this.汇总Field.Equals(value) != true)) {
                    this.汇总Field = value;
                    this.RaisePropertyChanged("汇总");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool 浏览 {
            get {
                return this.浏览Field;
            }
            set {
                if ((this.浏览Field.Equals(value) != true)) {
                    this.浏览Field = value;
                    this.RaisePropertyChanged("浏览");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string 管理 {
            get {
                return this.管理Field;
            }
            set {
                if ((object.ReferenceEquals(this.管理Field, value) != true)) {
                    this.管理Field = value;
                    this.RaisePropertyChanged("管理");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool 补充 {
            get {
                return this.补充Field;
            }
            set {
                if ((this.补充Field.Equals(value) != true)) {
                    this.补充Field = value;
                    this.RaisePropertyChanged("补充");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool 设计 {
            get {
                return this.设计Field;
            }
            set {
                if ((this.设计Field.Equals(value) != true)) {
                    this.设计Field = value;
                    this.RaisePropertyChanged("设计");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool 设计单据报表 {
            get {
                return this.设计单据报表Field;
            }
            set {
                if ((this.设计单据报表Field.Equals(value) != true)) {
                    this.设计单据报表Field = value;
                    this.RaisePropertyChanged("设计单据报表");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool 输出 {
            get {
                return this.输出Field;
            }
            set {
                if ((this.输出Field.Equals(value) != true)) {
                    this.输出Field = value;
                    this.RaisePropertyChanged("输出");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool 输出单据报表 {
            get {
                return this.输出单据报表Field;
            }
            set {
                if ((this.输出单据报表Field.Equals(value) != true)) {
                    this.输出单据报表Field = value;
                    this.RaisePropertyChanged("输出单据报表");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool 输出文件 {
            get {
                return this.输出文件Field;
            }
            set {
                if ((this.输出文件Field.Equals(value) != true)) {
                    this.输出文件Field = value;
                    this.RaisePropertyChanged("输出文件");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
