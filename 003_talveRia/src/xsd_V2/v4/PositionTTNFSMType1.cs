namespace talveRia.xsd_V2.v4 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PositionTTNFSMType", Namespace = "http://fsrar.ru/WEGAIS/TTNShipmentReturnFSM")]
    [System.Xml.Serialization.XmlRootAttribute("PositionTTNFSMType", Namespace = "http://fsrar.ru/WEGAIS/TTNShipmentReturnFSM", IsNullable = true)]
    public partial class PositionTTNFSMType1 {
        
        private string identityField;
        
        private string sampleFSMField;
        
        private string markTypeField;
        
        private string rollNumberField;
        
        private string rangeNumberInRollField;
        
        private string rankField;
        
        private string startField;
        
        private string lastField;
        
        private string quantityRangeField;
        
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
        public string RollNumber {
            get {
                return this.rollNumberField;
            }
            set {
                this.rollNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string RangeNumberInRoll {
            get {
                return this.rangeNumberInRollField;
            }
            set {
                this.rangeNumberInRollField = value;
            }
        }
        
        /// <remarks/>
        public string Rank {
            get {
                return this.rankField;
            }
            set {
                this.rankField = value;
            }
        }
        
        /// <remarks/>
        public string Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        /// <remarks/>
        public string Last {
            get {
                return this.lastField;
            }
            set {
                this.lastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string QuantityRange {
            get {
                return this.quantityRangeField;
            }
            set {
                this.quantityRangeField = value;
            }
        }
    }
}
