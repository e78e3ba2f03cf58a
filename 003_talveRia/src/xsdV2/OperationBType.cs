using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Operation on form B: document, operation, quantity, date.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyHistForm2")]
    public partial class OperationBType
    {
        public string DocType { get; set; }

        public string DocId { get; set; }

        public string Operation { get; set; }

        public decimal Quantity { get; set; }

        public DateTime OperDate { get; set; }
    }
}
