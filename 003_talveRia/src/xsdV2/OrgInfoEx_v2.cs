using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Organisation in an organisation catalogue reply.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ClientRef_v2")]
    public partial class OrgInfoEx_v2
    {
        public OrgInfoReply_v2 OrgInfoV2 { get; set; }
    }
}
