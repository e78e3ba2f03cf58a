namespace talveRia.xsd_V2.v4 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://fsrar.ru/WEGAIS/ClaimIssueFSM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://fsrar.ru/WEGAIS/ClaimIssueFSM", IsNullable = true)]
    public partial class ProductiveCapacityType {
        
        private string licensedActivityField;
        
        private decimal powerMainTEField;
        
        private decimal volumeMaxPeriodField;
        
        /// <remarks/>
        public string LicensedActivity {
            get {
                return this.licensedActivityField;
            }
            set {
                this.licensedActivityField = value;
            }
        }
        
        /// <remarks/>
        public decimal PowerMainTE {
            get {
                return this.powerMainTEField;
            }
            set {
                this.powerMainTEField = value;
            }
        }
        
        /// <remarks/>
        public decimal VolumeMaxPeriod {
            get {
                return this.volumeMaxPeriodField;
            }
            set {
                this.volumeMaxPeriodField = value;
            }
        }
    }
}
