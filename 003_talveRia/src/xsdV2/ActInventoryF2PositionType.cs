using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Act position and its forms A and B.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(TypeName = "InformF1F2PositionType", Namespace = "http://fsrar.ru/WEGAIS/ActInventoryInformF2Reg")]
    public partial class ActInventoryF2PositionType
    {
        public string Identity { get; set; }

        public string InformF1RegId { get; set; }

        public string InformF2RegId { get; set; }
    }
}
