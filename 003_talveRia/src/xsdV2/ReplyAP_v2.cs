using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Alcohol product catalogue (reply to QueryAP).</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyAP_v2")]
    public partial class ReplyAP_v2
    {
        [XmlArrayItem("Product", IsNullable = false)]
        public ProductInfoReply_v2[] Products { get; set; }
    }
}
