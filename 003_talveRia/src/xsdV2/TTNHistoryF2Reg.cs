using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Form B history of TTN positions along the supply chain (TTNHistoryF2Reg).</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNHistoryF2Reg")]
    public partial class TTNHistoryF2Reg
    {
        public TTNHistoryF2RegHeader Header { get; set; }

        [XmlArrayItem("Position", IsNullable = false)]
        public InformParentF2Type[] Content { get; set; }
    }
}
