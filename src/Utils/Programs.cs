namespace AlnoZa.Utils
{
    /// <summary>
    /// Programs of the suite and their registry keys.
    /// </summary>
    public static class Programs
    {
        /// <summary>
        /// Program identifier.
        /// </summary>
        public enum ID
        {
            Manager
        }

        /// <summary>
        /// Registry key of a program, under the current or local machine hive.
        /// </summary>
        public static string GetRegKey(ID id)
        {
            return @"Software\AlnoZa\" + id;
        }
    }
}
