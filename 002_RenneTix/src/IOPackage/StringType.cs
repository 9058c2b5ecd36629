namespace RenneTix.IOPackage
{
    /// <Summary>
    /// Specifies the StringType.
    /// </Summary>
    public enum StringType : byte
    {
        /// <summary>
        /// Stored as a byte. Values start at 1, so 0 matches no member.
        /// </summary>
        Ascii = 1,
        Unicode = 2,
    }
}
