using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Rests of register 1 (reply to QueryRests_v2).</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyRests_v2")]
    public partial class ReplyRests_v2
    {
        public DateTime RestsDate { get; set; }

        [XmlArrayItem("StockPosition", IsNullable = false)]
        public StockPositionType[] Products { get; set; }
    }
}
