using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Change of ownership; numbers as in WayBill.TranChangeOwnership: 0 - IsChange, 1 - NotChange.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActTTNSingle_v4")]
    public enum WbChangeOwnershipType
    {
        IsChange,

        [XmlEnum("NotChange")]
        N
    }
}
