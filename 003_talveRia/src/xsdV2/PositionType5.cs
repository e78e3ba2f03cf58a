using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PositionType", Namespace = "http://fsrar.ru/WEGAIS/TTNSingle_v2")]
    [System.Xml.Serialization.XmlRootAttribute("PositionType", Namespace = "http://fsrar.ru/WEGAIS/TTNSingle_v2", IsNullable = true)]
    public partial class PositionType5
    {
        private ProductInfo_v2 productField;

        private string pack_IDField;

        private decimal quantityField;

        private decimal alcPercentField;

        private bool alcPercentFieldSpecified;

        private decimal alcPercentMinField;

        private bool alcPercentMinFieldSpecified;

        private decimal alcPercentMaxField;

        private bool alcPercentMaxFieldSpecified;

        private decimal priceField;

        private string partyField;

        private string identityField;

        private InformF1Type informF1Field;

        private InformF2Type informF2Field;

        /// <remarks/>
        public ProductInfo_v2 Product
        {
            get
            {
                return this.productField;
            }
            set
            {
                this.productField = value;
            }
        }

        /// <remarks/>
        public string Pack_ID
        {
            get
            {
                return this.pack_IDField;
            }
            set
            {
                this.pack_IDField = value;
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
        public decimal Price
        {
            get
            {
                return this.priceField;
            }
            set
            {
                this.priceField = value;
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
        public InformF1Type InformF1
        {
            get
            {
                return this.informF1Field;
            }
            set
            {
                this.informF1Field = value;
            }
        }

        /// <remarks/>
        public InformF2Type InformF2
        {
            get
            {
                return this.informF2Field;
            }
            set
            {
                this.informF2Field = value;
            }
        }
    }
}
