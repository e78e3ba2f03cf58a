namespace talveRia.Utils
{
    /// <summary>
    /// Alcohol code in the PDF417 code of an old-style excise mark.
    /// </summary>
    public static class Base36
    {
        private const string Digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// Characters 4-19 (16) of a 68-character mark are the alcohol code in base 36; the result is
        /// 19 digits with leading zeros. For another length (new-style DataMatrix holds no alcohol
        /// code) - null; for 68 characters that yield no alcohol code - an empty string.
        /// </summary>
        public static string DecodeAlcCode(string code)
        {
            if (code == null || code.Length != 68)
            {
                return null;
            }
            // 36^16 exceeds ulong but fits decimal's 96 bits.
            decimal value = 0;
            foreach (char c in code.Substring(3, 16).ToUpperInvariant())
            {
                int digit = Digits.IndexOf(c);
                if (digit < 0)
                {
                    return string.Empty;
                }
                value = value * 36 + digit;
            }
            string alcCode = value.ToString("0");
            return alcCode.Length > 19 ? string.Empty : alcCode.PadLeft(19, '0');
        }
    }
}
