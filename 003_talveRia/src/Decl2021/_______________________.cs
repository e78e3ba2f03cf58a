namespace talveRia.Decl2021 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОрганизация {
        
        private ФайлДокументОрганизацияРеквизиты реквизитыField;
        
        private ФайлДокументОрганизацияОтветЛицо ответЛицоField;
        
        private ФайлДокументОрганизацияДеятельность деятельностьField;

        /// <remarks/>
        public ФайлДокументОрганизацияРеквизиты Реквизиты {
            get {
                return this.реквизитыField;
            }
            set {
                this.реквизитыField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументОрганизацияОтветЛицо ОтветЛицо {
            get {
                return this.ответЛицоField;
            }
            set {
                this.ответЛицоField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументОрганизацияДеятельность Деятельность {
            get {
                return this.деятельностьField;
            }
            set {
                this.деятельностьField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОрганизацияОтветЛицоРуководитель : ОтветЛицо {
    }
}
