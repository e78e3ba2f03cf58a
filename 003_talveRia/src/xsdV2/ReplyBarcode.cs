using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Mark data by series and number (reply to QueryBarcode).</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyBarcode")]
    public partial class ReplyBarcode
    {
        public string QueryNumber { get; set; }

        public DateTime Date { get; set; }

        [XmlArrayItem("Mark", IsNullable = false)]
        public BarcodeType[] Marks { get; set; }
    }
}
