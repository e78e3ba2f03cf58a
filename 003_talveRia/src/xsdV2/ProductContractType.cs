using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18047")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://fsrar.ru/WEGAIS/ClientRef")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://fsrar.ru/WEGAIS/ClientRef", IsNullable = true)]
    public partial class ProductContractType
    {
        private string numberField;

        private System.DateTime dateField;

        private OrgInfo supplierField;

        private OrgInfo contragentField;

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
        public OrgInfo Supplier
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
        public OrgInfo Contragent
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
