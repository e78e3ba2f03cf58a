using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Rests of register 2, shop floor (reply to QueryRestsShop_v2).</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyRestsShop_v2")]
    public partial class ReplyRestsShop_v2
    {
        public DateTime RestsDate { get; set; }

        [XmlArrayItem("ShopPosition", IsNullable = false)]
        public ShopPositionType[] Products { get; set; }
    }
}
