using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Alcohol code movement between registers for a month (reply to QueryHistoryRestShop).</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyHistoryShop")]
    public partial class ReplyHistoryShop
    {
        public string AlcCode { get; set; }

        public DateTime ReplyDate { get; set; }

        public string monthReport { get; set; }

        public string yearReport { get; set; }

        [XmlArrayItem("DocData", IsNullable = false)]
        public DocDataType[] Docs { get; set; }
    }
}
