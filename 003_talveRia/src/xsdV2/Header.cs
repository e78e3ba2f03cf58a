using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Header of a ChequeV4 cash cheque.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ChequeV4")]
    public partial class Header
    {
        public DateTime Date { get; set; }

        public string Kassa { get; set; }

        [XmlElement(DataType = "integer")]
        public string Shift { get; set; }

        [XmlElement(DataType = "integer")]
        public string Number { get; set; }

        public TYPE Type { get; set; }
    }
}
