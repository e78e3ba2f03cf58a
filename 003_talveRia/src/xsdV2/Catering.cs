using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>ChequeV4 position: marked draught product, Volume in ml.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ChequeV4")]
    public partial class Catering
    {
        public string Barcode { get; set; }

        public string EAN { get; set; }

        public decimal Price { get; set; }

        public int Volume { get; set; }
    }
}
