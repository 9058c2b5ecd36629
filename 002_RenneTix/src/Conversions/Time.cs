using System;

namespace RenneTix.Conversions {
    /// <summary>
    /// Class to convert data to FAT time
    /// </summary>
    public class Time {
        /// <param name="dateTime">FAT DateTime (4 bytes)</param>
        /// <summary>
        /// Gets the DateTime from a FAT DateTime
        /// </summary>
        public static DateTime FatTimeDateT(int dateTime) {
            // The high 16 bits hold the FAT date and the low 16 bits the time.
            var dateShort = (short) (dateTime >> 16);
            var timeShort = (short) (dateTime & 0x0000FFFF);

            // An all-zero value returns the current time.
            if (dateShort == 0 && timeShort == 0)
                return DateTime.Now;

            // Year counts from 1980; seconds are stored halved. A zero month or day throws from
            // the DateTime constructor.
            return new DateTime(((dateShort & 65024) >> 9) + 1980, ((dateShort & 480) >> 5), (dateShort & 31),
                                ((timeShort & 63488) >> 11), ((timeShort & 2016) >> 5), ((timeShort & 31)*2));
        }

        /// <param name="input">Ticks/File time of DateTime class</param>
        /// <summary>
        /// Gets the DateTime from the file time integer
        /// </summary>
        public static DateTime ToDateTime(long input) {
            try {
                // Values outside the file-time range fall back to the current time instead of
                // throwing.
                return DateTime.FromFileTime(input);
            } catch {
                return DateTime.Now;
            }
        }

        /// <param name="input">DateTime input</param>
        /// <summary>
        /// Gets the file time integer from a DateTime
        /// </summary>
        public static long ToInt64(DateTime input) {
            try {
                return input.ToFileTime();
            } catch {
                return DateTime.Now.ToFileTime();
            }
        }

        /// <summary>
        /// Zero DateTime (January 1st, 0001)
        /// </summary>
        public static DateTime DateTimeZero { get { return new DateTime(0); } }
    }
}
