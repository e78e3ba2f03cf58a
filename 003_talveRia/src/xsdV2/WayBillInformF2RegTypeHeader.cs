using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Header of the movement registration notice.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/TTNInformF2Reg")]
    public partial class WayBillInformF2RegTypeHeader
    {
        public string Identity { get; set; }

        public string WBRegId { get; set; }

        public string EGAISFixNumber { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime EGAISFixDate { get; set; }

        public string WBNUMBER { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime WBDate { get; set; }

        public OrgInfoRus_v2 Shipper { get; set; }

        public OrgInfo_v2 Consignee { get; set; }

        public OrgInfo_v2 Supplier { get; set; }
    }
}
