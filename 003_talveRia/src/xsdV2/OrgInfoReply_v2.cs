using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Organisation in EGAIS replies: elements UL/FL/FO/TS made up as in OrgInfo_v2.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ClientRef_v2")]
    public partial class OrgInfoReply_v2
    {
        [XmlElement("UL", typeof(ULType))]
        [XmlElement("FL", typeof(FLType))]
        [XmlElement("FO", typeof(FOType))]
        [XmlElement("TS", typeof(TSType))]
        public object Item { get; set; }
    }
}
