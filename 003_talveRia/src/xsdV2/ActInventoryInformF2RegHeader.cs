using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Header: registration number and act number.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/ActInventoryInformF2Reg")]
    public partial class ActInventoryInformF2RegHeader
    {
        public string ActRegId { get; set; }

        public string Number { get; set; }
    }
}
