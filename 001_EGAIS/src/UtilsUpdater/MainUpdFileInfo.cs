using System;
using System.Xml.Serialization;

namespace UtilsUpdater
{
    /// <summary>
    /// Update description (update.xml): program files with a version or checksum
    /// </summary>
    [Serializable]
    public class MainUpdFileInfo
    {
        [XmlArrayItem("Module")]
        public UpdFileInfo[] Modules;
    }
}
