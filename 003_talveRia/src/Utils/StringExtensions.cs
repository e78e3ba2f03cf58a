namespace talveRia.Utils
{
    public static class StringExtensions
    {
        /// <summary>
        /// string.IsNullOrEmpty as a method of the string itself: value.IsNullOrEmpty().
        /// </summary>
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
