using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Document of movement between registers.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyHistoryShop")]
    public partial class DocDataType
    {
        public string DocType { get; set; }

        public string DocId { get; set; }

        public DateTime OperDate { get; set; }

        public decimal Quantity { get; set; }

        public string RegForm2 { get; set; }
    }
}
