using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Notice position: form B assigned to a TTN position.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNInformF2Reg")]
    public partial class InformF2PositionType
    {
        public string Identity { get; set; }

        public string InformF2RegId { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime BottlingDate { get; set; }

        [XmlIgnore]
        public bool BottlingDateSpecified { get; set; }
    }
}
