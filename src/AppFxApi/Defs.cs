namespace AlnoZa.AppFxApi
{
    /// <summary>
    /// Shared definitions.
    /// </summary>
    public static class Defs
    {
        /// <summary>
        /// Names of stored program values.
        /// </summary>
        public enum PN
        {
            ShowPrerequisiteForm
        }
    }
}
