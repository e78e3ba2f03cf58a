using System.IO;
using System.IO.Hashing;

namespace UtilsUpdater
{
    /// <summary>
    /// File checksum to compare with update.xml
    /// </summary>
    public static class CRC32
    {
        public static uint Compute(FileStream stream)
        {
            var crc = new Crc32();
            crc.Append(stream);
            return crc.GetCurrentHashAsUInt32();
        }
    }
}
