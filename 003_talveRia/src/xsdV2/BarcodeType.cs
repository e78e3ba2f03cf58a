using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Mark in a reply: type, series, number and barcode.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyBarcode")]
    public partial class BarcodeType
    {
        public TypeEnum Type { get; set; }

        public string Rank { get; set; }

        public string Number { get; set; }

        public string Barcode { get; set; }
    }
}
