using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PositionType", Namespace = "http://fsrar.ru/WEGAIS/TTNSingle_v3")]
    [System.Xml.Serialization.XmlRootAttribute("PositionType", Namespace = "http://fsrar.ru/WEGAIS/TTNSingle_v3", IsNullable = true)]
    public partial class PositionType9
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

        private string eXCISE_NUMBERField;

        private System.DateTime eXCISE_DATEField;

        private bool eXCISE_DATEFieldSpecified;

        private decimal eXCISE_SUMField;

        private bool eXCISE_SUMFieldSpecified;

        private decimal eXCISE_BSField;

        private bool eXCISE_BSFieldSpecified;

        private string fARegIdField;

        private InformF2TypeItemBC informF2Field;

        private boxtype[] boxInfoField;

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
        public string EXCISE_NUMBER
        {
            get
            {
                return this.eXCISE_NUMBERField;
            }
            set
            {
                this.eXCISE_NUMBERField = value;
            }
        }

        /// <remarks/>
        public System.DateTime EXCISE_DATE
        {
            get
            {
                return this.eXCISE_DATEField;
            }
            set
            {
                this.eXCISE_DATEField = value;
                this.EXCISE_DATESpecified = true;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EXCISE_DATESpecified
        {
            get
            {
                return this.eXCISE_DATEFieldSpecified;
            }
            set
            {
                this.eXCISE_DATEFieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal EXCISE_SUM
        {
            get
            {
                return this.eXCISE_SUMField;
            }
            set
            {
                this.eXCISE_SUMField = value;
                this.EXCISE_SUMSpecified = true;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EXCISE_SUMSpecified
        {
            get
            {
                return this.eXCISE_SUMFieldSpecified;
            }
            set
            {
                this.eXCISE_SUMFieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal EXCISE_BS
        {
            get
            {
                return this.eXCISE_BSField;
            }
            set
            {
                this.eXCISE_BSField = value;
                this.EXCISE_BSSpecified = true;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EXCISE_BSSpecified
        {
            get
            {
                return this.eXCISE_BSFieldSpecified;
            }
            set
            {
                this.eXCISE_BSFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string FARegId
        {
            get
            {
                return this.fARegIdField;
            }
            set
            {
                this.fARegIdField = value;
            }
        }

        /// <remarks/>
        public InformF2TypeItemBC InformF2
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

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("boxtree", IsNullable = false)]
        public boxtype[] boxInfo
        {
            get
            {
                return this.boxInfoField;
            }
            set
            {
                this.boxInfoField = value;
            }
        }
    }
}
