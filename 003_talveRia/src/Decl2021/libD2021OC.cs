using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace talveRia.Decl2021
{
  [XmlType(AnonymousType = true)]
  [GeneratedCode("System.Xml", "4.8.3761.0")]
  [Serializable]
  public enum ФайлВерсФорм
  {
    [XmlEnum("4.4")]
    Item44
  }
}
