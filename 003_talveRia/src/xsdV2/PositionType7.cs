using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PositionType", Namespace = "http://fsrar.ru/WEGAIS/RepProducedProduct_v3")]
    [System.Xml.Serialization.XmlRootAttribute("PositionType", Namespace = "http://fsrar.ru/WEGAIS/RepProducedProduct_v3", IsNullable = true)]
    public partial class PositionType7
    {
        private string productCodeField;

        private decimal quantityField;

        private decimal alcPercentField;

        private bool alcPercentFieldSpecified;

        private decimal alcPercentMinField;

        private bool alcPercentMinFieldSpecified;

        private decimal alcPercentMaxField;

        private bool alcPercentMaxFieldSpecified;

        private string partyField;

        private string identityField;

        private string comment1Field;

        private string comment2Field;

        private string comment3Field;

        private string[] markInfoField;

        /// <remarks/>
        public string ProductCode
        {
            get
            {
                return this.productCodeField;
            }
            set
            {
                this.productCodeField = value;
            }
        }

        /// <remarks/>
        public decimal Quantity
        {
            get
            {
                return this.quantityField;
            }
            set
            {
                this.quantityField = value;
            }
        }

        /// <remarks/>
        public decimal alcPercent
        {
            get
            {
                return this.alcPercentField;
            }
            set
            {
                this.alcPercentField = value;
                this.alcPercentSpecified = true;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alcPercentSpecified
        {
            get
            {
                return this.alcPercentFieldSpecified;
            }
            set
            {
                this.alcPercentFieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal alcPercentMin
        {
            get
            {
                return this.alcPercentMinField;
            }
            set
            {
                this.alcPercentMinField = value;
                this.alcPercentMinSpecified = true;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alcPercentMinSpecified
        {
            get
            {
                return this.alcPercentMinFieldSpecified;
            }
            set
            {
                this.alcPercentMinFieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal alcPercentMax
        {
            get
            {
                return this.alcPercentMaxField;
            }
            set
            {
                this.alcPercentMaxField = value;
                this.alcPercentMaxSpecified = true;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alcPercentMaxSpecified
        {
            get
            {
                return this.alcPercentMaxFieldSpecified;
            }
            set
            {
                this.alcPercentMaxFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string Party
        {
            get
            {
                return this.partyField;
            }
            set
            {
                this.partyField = value;
            }
        }

        /// <remarks/>
        public string Identity
        {
            get
            {
                return this.identityField;
            }
            set
            {
                this.identityField = value;
            }
        }

        /// <remarks/>
        public string Comment1
        {
            get
            {
                return this.comment1Field;
            }
            set
            {
                this.comment1Field = value;
            }
        }

        /// <remarks/>
        public string Comment2
        {
            get
            {
                return this.comment2Field;
            }
            set
            {
                this.comment2Field = value;
            }
        }

        /// <remarks/>
        public string Comment3
        {
            get
            {
                return this.comment3Field;
            }
            set
            {
                this.comment3Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("amc", Namespace = "http://fsrar.ru/WEGAIS/CommonV3", IsNullable = false)]
        public string[] MarkInfo
        {
            get
            {
                return this.markInfoField;
            }
            set
            {
                this.markInfoField = value;
            }
        }
    }
}
