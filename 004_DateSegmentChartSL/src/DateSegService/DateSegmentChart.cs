using System.ComponentModel;

using System.Collections.ObjectModel;
 


namespace DateSegmentChartSL.DateSegService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EMChartEntityAndDataSet", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class EMChartEntityAndDataSet : object, System.ComponentModel.INotifyPropertyChanged {
        private DateSegmentChartSL.DateSegService.EMChartEntity ChartEntityField;

        private string DataSetXmlField;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateSegmentChartSL.DateSegService.EMChartEntity ChartEntity {
            get {
                return this.ChartEntityField;
            }
            set {
                if ((object.ReferenceEquals(this.ChartEntityField, value) != true)) {
                    this.ChartEntityField = value;
                    this.RaisePropertyChanged("ChartEntity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataSetXml {
            get {
                return this.DataSetXmlField;
            }
            set {
                if ((object.ReferenceEquals(this.DataSetXmlField, value) != true)) {
                    this.DataSetXmlField = value;
                    this.RaisePropertyChanged("DataSetXml");
                }
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EMChartEntity", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class EMChartEntity : object, System.ComponentModel.INotifyPropertyChanged {
        private string ChartTitleField;

        private string LegendFieldField;

        private System.Collections.ObjectModel.ObservableCollection<DateSegmentChartSL.DateSegService.EMChartPoint> PointsDataField;

        private string XAxisFieldField;

        private string XAxisTitleField;

        private string YAxisFieldField;

        private string YAxisTitleField;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ChartTitle {
            get {
                return this.ChartTitleField;
            }
            set {
                if ((object.ReferenceEquals(this.ChartTitleField, value) != true)) {
                    this.ChartTitleField = value;
                    this.RaisePropertyChanged("ChartTitle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LegendField {
            get {
                return this.LegendFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.LegendFieldField, value) != true)) {
                    this.LegendFieldField = value;
                    this.RaisePropertyChanged("LegendField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<DateSegmentChartSL.DateSegService.EMChartPoint> PointsData {
            get {
                return this.PointsDataField;
            }
            set {
                if ((object.ReferenceEquals(this.PointsDataField, value) != true)) {
                    this.PointsDataField = value;
                    this.RaisePropertyChanged("PointsData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string XAxisField {
            get {
                return this.XAxisFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.XAxisFieldField, value) != true)) {
                    this.XAxisFieldField = value;
                    this.RaisePropertyChanged("XAxisField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string XAxisTitle {
            get {
                return this.XAxisTitleField;
            }
            set {
                if ((object.ReferenceEquals(this.XAxisTitleField, value) != true)) {
                    this.XAxisTitleField = value;
                    this.RaisePropertyChanged("XAxisTitle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string YAxisField {
            get {
                return this.YAxisFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.YAxisFieldField, value) != true)) {
                    this.YAxisFieldField = value;
                    this.RaisePropertyChanged("YAxisField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string YAxisTitle {
            get {
                return this.YAxisTitleField;
            }
            set {
                if ((object.ReferenceEquals(this.YAxisTitleField, value) != true)) {
                    this.YAxisTitleField = value;
                    this.RaisePropertyChanged("YAxisTitle");
                }
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
