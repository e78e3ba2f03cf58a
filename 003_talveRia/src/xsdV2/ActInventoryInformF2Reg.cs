using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Forms A and B given to positions of an act of putting on balance (ActInventoryInformF2Reg).</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActInventoryInformF2Reg")]
    public partial class ActInventoryInformF2Reg
    {
        public ActInventoryInformF2RegHeader Header { get; set; }

        [XmlArrayItem("Position", IsNullable = false)]
        public ActInventoryF2PositionType[] Content { get; set; }
    }
}
