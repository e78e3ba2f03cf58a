using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
  [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActTTNSingle")]
  [XmlRoot(Namespace = "http://fsrar.ru/WEGAIS/ActTTNSingle", IsNullable = false)]
  [GeneratedCode("System.Xml", "4.0.30319.18047")]
  [Serializable]
  public enum AcceptType
  {
    Accepted,

    Rejected
  }
}
