namespace talveRia.xsd_V2.v4 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://fsrar.ru/WEGAIS/Route")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://fsrar.ru/WEGAIS/Route", IsNullable = true)]
    public partial class Route {

        /// <remarks/>
        public string NUMBER { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime Date { get; set; }

        // Change of ownership flag: "0" - not changed, "1" - changed.
        /// <remarks/>
        public string Ownership { get; set; }

        /// <remarks/>
        public string WBRegId { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("RouteId", IsNullable = false)]
        public string[] ParentRoutes { get; set; }

        // Transport type: 410, 411, 412, 413, 419.
        /// <remarks/>
        public string TRAN_TYPE { get; set; }

        /// <remarks/>
        public string TRAN_COMPANY { get; set; }

        /// <remarks/>
        public string TRAN_CAR { get; set; }

        /// <remarks/>
        public string TRAN_TRAILER { get; set; }

        /// <remarks/>
        public string TRAN_CUSTOMER { get; set; }

        /// <remarks/>
        public string TRAN_DRIVER { get; set; }

        /// <remarks/>
        public string TRAN_LOADPOINT { get; set; }

        /// <remarks/>
        public string TRAN_UNLOADPOINT { get; set; }

        /// <remarks/>
        public string TRAN_REDIRECT { get; set; }

        /// <remarks/>
        public string TRAN_FORWARDER { get; set; }

        /// <remarks/>
        public decimal Quantity { get; set; }
    }
}
