using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Organisation: UL - legal entity, FL - sole trader, FO - foreign, TS - customs union.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ClientRef_v2")]
    public partial class OrgInfo_v2
    {
        [XmlElement("UL", typeof(ULType))]
        [XmlElement("FL", typeof(FLType))]
        [XmlElement("FO", typeof(FOType))]
        [XmlElement("TS", typeof(TSType))]
        public object Item { get; set; }
    }
}
