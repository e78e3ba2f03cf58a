using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Form B history header: TTN registration number.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/TTNHistoryF2Reg")]
    public partial class TTNHistoryF2RegHeader
    {
        public string WBRegId { get; set; }
    }
}
