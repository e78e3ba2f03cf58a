using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Position of register 2 rests.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyRestsShop_v2")]
    public partial class ShopPositionType
    {
        public ProductInfoReply_v2 Product { get; set; }

        public decimal Quantity { get; set; }
    }
}
