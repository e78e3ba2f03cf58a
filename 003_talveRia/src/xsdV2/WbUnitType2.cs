using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "WbUnitType", Namespace = "http://fsrar.ru/WEGAIS/TTNSingle")]
    public enum WbUnitType2
    {
        Packed,

        /// <remarks>Unpackaged product counted in decalitres.</remarks>
        [System.Xml.Serialization.XmlEnumAttribute("Unpacked")]
        Decalitre,
    }
}
