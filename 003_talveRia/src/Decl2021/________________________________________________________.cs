namespace talveRia.Decl2021 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументИспользуемыеМощностиМощностьПоВидамПродукции {
        
        private АдрТип адресField;
        
        private int пnField;
        
        private string видДеятField;
        
        private ФайлДокументИспользуемыеМощностиМощностьПоВидамПродукцииП000000000003 п000000000003Field;
        
        private decimal п000000000004Field;
        
        private decimal п000000000005Field;
        
        private decimal п000000000006Field;
        
        private decimal п000000000007Field;
        
        private decimal п000000000008Field;
        
        private decimal п000000000009Field;
        
        private decimal п000000000010Field;
        
        private decimal п000000000011Field;

        /// <remarks/>
        public АдрТип Адрес {
            get {
                return this.адресField;
            }
            set {
                this.адресField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ПN {
            get {
                return this.пnField;
            }
            set {
                this.пnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидДеят {
            get {
                return this.видДеятField;
            }
            set {
                this.видДеятField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументИспользуемыеМощностиМощностьПоВидамПродукцииП000000000003 П000000000003 {
            get {
                return this.п000000000003Field;
            }
            set {
                this.п000000000003Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П000000000004 {
            get {
                return this.п000000000004Field;
            }
            set {
                this.п000000000004Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П000000000005 {
            get {
                return this.п000000000005Field;
            }
            set {
                this.п000000000005Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П000000000006 {
            get {
                return this.п000000000006Field;
            }
            set {
                this.п000000000006Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П000000000007 {
            get {
                return this.п000000000007Field;
            }
            set {
                this.п000000000007Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П000000000008 {
            get {
                return this.п000000000008Field;
            }
            set {
                this.п000000000008Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П000000000009 {
            get {
                return this.п000000000009Field;
            }
            set {
                this.п000000000009Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П000000000010 {
            get {
                return this.п000000000010Field;
            }
            set {
                this.п000000000010Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П000000000011 {
            get {
                return this.п000000000011Field;
            }
            set {
                this.п000000000011Field = value;
            }
        }
    }
}
