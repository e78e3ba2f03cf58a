using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.Decl2021
{
  [XmlRoot(Namespace = "", IsNullable = true)]
  [DesignerCategory("code")]
  [DebuggerStepThrough]
  [GeneratedCode("System.Xml", "4.8.3761.0")]
  [Serializable]
  public class ФИОТип
  {
  }
}
