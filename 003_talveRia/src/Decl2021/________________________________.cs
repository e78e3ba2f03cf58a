namespace talveRia.Decl2021 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументИспользуемыеМощности {
        
        private АдрТип адрОргField;
        
        private ФайлДокументИспользуемыеМощностиМощностьПоВидамПродукции[] мощностьПоВидамПродукцииField;
        
        private string наимЮЛField;
        
        private string кППЮЛField;

        /// <remarks/>
        public АдрТип АдрОрг {
            get {
                return this.адрОргField;
            }
            set {
                this.адрОргField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("МощностьПоВидамПродукции")]
        public ФайлДокументИспользуемыеМощностиМощностьПоВидамПродукции[] МощностьПоВидамПродукции {
            get {
                return this.мощностьПоВидамПродукцииField;
            }
            set {
                this.мощностьПоВидамПродукцииField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимЮЛ {
            get {
                return this.наимЮЛField;
            }
            set {
                this.наимЮЛField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КППЮЛ {
            get {
                return this.кППЮЛField;
            }
            set {
                this.кППЮЛField = value;
            }
        }
    }
}
