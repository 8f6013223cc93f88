namespace MinoLix.PostAgency.PostAgencyService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PostAgencyModel", Namespace="http://schemas.datacontract.org/2004/07/MinoLix.PostAgency")]
    public partial class PostAgencyModel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int IDField;
        
        private string 代理发起人姓名Field;
        
        private string 代理发起人编号Field;
        
        private string 代理岗位编号Field;
        
        private string 代理开始时间Field;
        
        private string 代理接受人姓名Field;
        
        private string 代理接受人编号Field;
        
        private string 代理状态Field;
        
        private string 代理结束时间Field;
        
        private string 岗位名称Field;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string 代理发起人姓名 {
            get {
                return this.代理发起人姓名Field;
            }
            set {
                if ((object.ReferenceEquals(this.代理发起人姓名Field, value) != true)) {
                    this.代理发起人姓名Field = value;
                    this.RaisePropertyChanged("代理发起人姓名");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string 代理发起人编号 {
            get {
                return this.代理发起人编号Field;
            }
            set {
                if ((object.ReferenceEquals(this.代理发起人编号Field, value) != true)) {
                    this.代理发起人编号Field = value;
                    this.RaisePropertyChanged("代理发起人编号");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string 代理岗位编号 {
            get {
                return this.代理岗位编号Field;
            }
            set {
                if ((object.ReferenceEquals(this.代理岗位编号Field, value) != true)) {
                    this.代理岗位编号Field = value;
                    this.RaisePropertyChanged("代理岗位编号");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string 代理开始时间 {
            get {
                return this.代理开始时间Field;
            }
            set {
                if ((object.ReferenceEquals(this.代理开始时间Field, value) != true)) {
                    this.代理开始时间Field = value;
                    this.RaisePropertyChanged("代理开始时间");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string 代理接受人姓名 {
            get {
                return this.代理接受人姓名Field;
            }
            set {
                if ((object.ReferenceEquals(this.代理接受人姓名Field, value) != true)) {
                    this.代理接受人姓名Field = value;
                    this.RaisePropertyChanged("代理接受人姓名");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string 代理接受人编号 {
            get {
                return this.代理接受人编号Field;
            }
            set {
                if ((object.ReferenceEquals(this.代理接受人编号Field, value) != true)) {
                    this.代理接受人编号Field = value;
                    this.RaisePropertyChanged("代理接受人编号");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string 代理状态 {
            get {
                return this.代理状态Field;
            }
            set {
                if ((object.ReferenceEquals(this.代理状态Field, value) != true)) {
                    this.代理状态Field = value;
                    this.RaisePropertyChanged("代理状态");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string 代理结束时间 {
            get {
                return this.代理结束时间Field;
            }
            set {
                if ((object.ReferenceEquals(this.代理结束时间Field, value) != true)) {
                    this.代理结束时间Field = value;
                    this.RaisePropertyChanged("代理结束时间");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string 岗位名称 {
            get {
                return this.岗位名称Field;
            }
            set {
                if ((object.ReferenceEquals(this.岗位名称Field, value) != true)) {
                    this.岗位名称Field = value;
                    this.RaisePropertyChanged("岗位名称");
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
