using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Form B history step: level, form and parent form, shipper, consignee, TTN, quantity.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(TypeName = "stepType", Namespace = "http://fsrar.ru/WEGAIS/TTNHistoryF2Reg")]
    public partial class StepType
    {
        public short lev { get; set; }

        public string Form2 { get; set; }

        public string parentForm2 { get; set; }

        public string Shipper { get; set; }

        public string Consignee { get; set; }

        public string WBRegId { get; set; }

        public decimal amount { get; set; }
    }
}
