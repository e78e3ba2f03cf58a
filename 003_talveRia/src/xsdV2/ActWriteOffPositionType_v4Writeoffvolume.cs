using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Volume written off: Quantity - quantity, or volume - volume in ml (catering).</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/ActWriteOff_v4")]
    public partial class ActWriteOffPositionType_v4Writeoffvolume
    {
        [XmlElement("Quantity", typeof(decimal))]
        [XmlElement("volume", typeof(long))]
        public object Item { get; set; }
    }
}
