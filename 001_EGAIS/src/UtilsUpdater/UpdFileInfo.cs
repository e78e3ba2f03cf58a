using System;

namespace UtilsUpdater
{
    /// <summary>
    /// Program file in update.xml: path, version or CRC32 checksum
    /// </summary>
    [Serializable]
    public class UpdFileInfo
    {
        public string Path;
        public string Version;
        public uint Crc;
    }
}
