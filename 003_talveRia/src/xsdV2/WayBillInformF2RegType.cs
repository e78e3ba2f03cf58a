using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Notice of TTN movement registration and the forms B of its positions (TTNInformF2Reg).</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNInformF2Reg")]
    public partial class WayBillInformF2RegType
    {
        public WayBillInformF2RegTypeHeader Header { get; set; }

        [XmlArrayItem("Position", IsNullable = false)]
        public InformF2PositionType[] Content { get; set; }
    }
}
