using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Organisation catalogue (reply to QueryClients_v2).</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyClient_v2")]
    public partial class ReplyClient_v2
    {
        [XmlArrayItem("Client", IsNullable = false)]
        public OrgInfoEx_v2[] Clients { get; set; }
    }
}
