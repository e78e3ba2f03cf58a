namespace talveRia.xsd_V2.v4 {
    using System.Xml.Serialization;
    using talveRia.xsdV2;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://fsrar.ru/WEGAIS/CarrierNotice")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://fsrar.ru/WEGAIS/CarrierNotice", IsNullable = true)]
    public partial class PositionType12 {
        
        private string posIdentityField;
        
        private ProductInfo_v2 productField;
        
        private decimal quantity20Field;
        
        private decimal alcPerc20Field;
        
        /// <remarks/>
        public string PosIdentity {
            get {
                return this.posIdentityField;
            }
            set {
                this.posIdentityField = value;
            }
        }
        
        /// <remarks/>
        public ProductInfo_v2 Product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
        
        /// <remarks/>
        public decimal Quantity20 {
            get {
                return this.quantity20Field;
            }
            set {
                this.quantity20Field = value;
            }
        }
        
        /// <remarks/>
        public decimal AlcPerc20 {
            get {
                return this.alcPerc20Field;
            }
            set {
                this.alcPerc20Field = value;
            }
        }
    }
}
