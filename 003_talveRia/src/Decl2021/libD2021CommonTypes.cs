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
  public class ФИООтветТип
  {
    private string фамилияField;

    private string имяField;

    private string отчествоField;

    [XmlAttribute]
    public string Фамилия
    {
      get
      {
        return фамилияField;
      }
      set
      {
        фамилияField = value;
      }
    }

    [XmlAttribute]
    public string Имя
    {
      get
      {
        return имяField;
      }
      set
      {
        имяField = value;
      }
    }

    [XmlAttribute]
    public string Отчество
    {
      get
      {
        return отчествоField;
      }
      set
      {
        отчествоField = value;
      }
    }
  }
}
