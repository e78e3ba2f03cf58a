using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18047")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "ProductContractType", Namespace = "http://fsrar.ru/WEGAIS/ClientRef_v2")]
    [System.Xml.Serialization.XmlRootAttribute("ProductContractType", Namespace = "http://fsrar.ru/WEGAIS/ClientRef_v2", IsNullable = true)]
    public partial class ProductContractType1
    {
        private string numberField;

        private System.DateTime dateField;

        private OrgInfo_v2 supplierField;

        private OrgInfo_v2 contragentField;

        /// <remarks/>
        public string number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                this.numberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        /// <remarks/>
        public OrgInfo_v2 Supplier
        {
            get
            {
                return this.supplierField;
            }
            set
            {
                this.supplierField = value;
            }
        }

        /// <remarks/>
        public OrgInfo_v2 Contragent
        {
            get
            {
                return this.contragentField;
            }
            set
            {
                this.contragentField = value;
            }
        }
    }
}
