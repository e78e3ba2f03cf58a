namespace talveRia.xsd_V2.v4 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PositionReportType", Namespace = "http://fsrar.ru/WEGAIS/RequestManufacturerFSM")]
    [System.Xml.Serialization.XmlRootAttribute("PositionReportType", Namespace = "http://fsrar.ru/WEGAIS/RequestManufacturerFSM", IsNullable = true)]
    public partial class PositionReportType1 {
        
        private string identityField;
        
        private string vidAP171fzField;
        
        private string markTypeField;
        
        private string quantityField;
        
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
        public string VidAP171fz {
            get {
                return this.vidAP171fzField;
            }
            set {
                this.vidAP171fzField = value;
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
        public string Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
    }
}
