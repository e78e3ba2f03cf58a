namespace talveRia.xsd_V2.v4 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://fsrar.ru/WEGAIS/QueryGenerationOpenKey")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://fsrar.ru/WEGAIS/QueryGenerationOpenKey", IsNullable = true)]
    public partial class QueryGenerationOpenKeyType {
        
        private string clientIdField;
        
        private byte[] certificateRequestField;
        
        /// <remarks/>
        public string ClientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] CertificateRequest {
            get {
                return this.certificateRequestField;
            }
            set {
                this.certificateRequestField = value;
            }
        }
    }
}
