namespace RenneTix.CONPackage {
    /// <summary>
    /// Class that contains license information
    /// </summary>
    public sealed class License {
        /// <summary>
        /// Immutable; one entry per 16-byte header record: an 8-byte ID, then 4-byte bits, then
        /// 4-byte flags, the order HeaderData reads and writes them.
        /// </summary>
        private readonly long _licenseID;
        private readonly int _licenseBits;
        private readonly int _licenseFlags;

        /// <summary>
        /// Initializes an instance of the <see cref="License"/> class
        /// </summary>
        public License(long theID, int theBits, int theFlags) {
            _licenseBits = theBits;
            _licenseFlags = theFlags;
            _licenseID = theID;
        }

        /// <summary>
        /// Gets the flags for the license item
        /// </summary>
        public int LicenseFlags { get { return _licenseFlags; } }

        /// <summary>
        /// Gets the id for the license item
        /// </summary>
        public long LicenseID { get { return _licenseID; } }

        /// <summary>
        /// Gets the bits for the license item
        /// </summary>
        public int LicenseBits { get { return _licenseBits; } }
    }
}
