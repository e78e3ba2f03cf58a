namespace talveRia.xsd_V2.v4 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://fsrar.ru/WEGAIS/ReportUsingFSM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://fsrar.ru/WEGAIS/ReportUsingFSM", IsNullable = true)]
    public partial class PositionReportType {
        
        private string identityField;
        
        private string sampleFSMField;
        
        private string markTypeField;
        
        private string restYearFSMField;
        
        private string receivedTotalYearFSMField;
        
        private string receivedNoPaymentYearFSMField;
        
        private string appliedFSMField;
        
        private string destroyedYearFSMField;
        
        private string restFSMField;
        
        /// <remarks/>
        public string Identity {
            get {
                return this.identityField;
            }
            set {
                this.identityField = value;
            }
        }
        
        /// <remarks/>
        public string SampleFSM {
            get {
                return this.sampleFSMField;
            }
            set {
                this.sampleFSMField = value;
            }
        }
        
        /// <remarks/>
        public string MarkType {
            get {
                return this.markTypeField;
            }
            set {
                this.markTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string RestYearFSM {
            get {
                return this.restYearFSMField;
            }
            set {
                this.restYearFSMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ReceivedTotalYearFSM {
            get {
                return this.receivedTotalYearFSMField;
            }
            set {
                this.receivedTotalYearFSMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ReceivedNoPaymentYearFSM {
            get {
                return this.receivedNoPaymentYearFSMField;
            }
            set {
                this.receivedNoPaymentYearFSMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string AppliedFSM {
            get {
                return this.appliedFSMField;
            }
            set {
                this.appliedFSMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string DestroyedYearFSM {
            get {
                return this.destroyedYearFSMField;
            }
            set {
                this.destroyedYearFSMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string RestFSM {
            get {
                return this.restFSMField;
            }
            set {
                this.restFSMField = value;
            }
        }
    }
}
