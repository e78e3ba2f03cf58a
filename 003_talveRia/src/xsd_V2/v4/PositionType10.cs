namespace talveRia.xsd_V2.v4 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PositionType", Namespace = "http://fsrar.ru/WEGAIS/ActTTNSingle_v4")]
    [System.Xml.Serialization.XmlRootAttribute("PositionType", Namespace = "http://fsrar.ru/WEGAIS/ActTTNSingle_v4", IsNullable = true)]
    public partial class PositionType10 {
        
        private string identityField;
        
        private string informF2RegIdField;
        
        private decimal realQuantityField;
        
        private decimal alcPercentField;
        
        private bool alcPercentFieldSpecified;
        
        private decimal alcPercentMinField;
        
        private bool alcPercentMinFieldSpecified;
        
        private decimal alcPercentMaxField;
        
        private bool alcPercentMaxFieldSpecified;
        
        private string[] markInfoField;
        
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
        public string InformF2RegId {
            get {
                return this.informF2RegIdField;
            }
            set {
                this.informF2RegIdField = value;
            }
        }
        
        /// <remarks/>
        public decimal RealQuantity {
            get {
                return this.realQuantityField;
            }
            set {
                this.realQuantityField = value;
            }
        }
        
        /// <remarks/>
        public decimal alcPercent {
            get {
                return this.alcPercentField;
            }
            set {
                this.alcPercentField = value;
                this.alcPercentSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alcPercentSpecified {
            get {
                return this.alcPercentFieldSpecified;
            }
            set {
                this.alcPercentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal alcPercentMin {
            get {
                return this.alcPercentMinField;
            }
            set {
                this.alcPercentMinField = value;
                this.alcPercentMinSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alcPercentMinSpecified {
            get {
                return this.alcPercentMinFieldSpecified;
            }
            set {
                this.alcPercentMinFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal alcPercentMax {
            get {
                return this.alcPercentMaxField;
            }
            set {
                this.alcPercentMaxField = value;
                this.alcPercentMaxSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alcPercentMaxSpecified {
            get {
                return this.alcPercentMaxFieldSpecified;
            }
            set {
                this.alcPercentMaxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("amc", Namespace="http://fsrar.ru/WEGAIS/CommonV3", IsNullable=false)]
        public string[] MarkInfo {
            get {
                return this.markInfoField;
            }
            set {
                this.markInfoField = value;
            }
        }
    }
}
