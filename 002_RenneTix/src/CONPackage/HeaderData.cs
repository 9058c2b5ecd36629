using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using RenneTix.Conversions;
using RenneTix.IOPackage;

namespace RenneTix.CONPackage {
    /// <summary>
    /// Class to read, modify and update header data in a CON file
    /// </summary>
    public sealed class HeaderData {
        private readonly bool _allInformationLoaded;
        private byte[] _contentImage;
        private long _contentSize;
        private LanguagesType _current;
        private readonly uint _dataFileCount;
        private readonly long _dataFileCombinedSize;
        private readonly byte _discInSet;
        private readonly byte _discNumber;
        private readonly byte _executableType;
        private readonly byte _transferFlag;
        private Initialize.SignatureType _magicType;
        private readonly uint _mediaID;
        private byte[] _packageImage;
        private readonly byte _platform;
        private long _profileID;
        private string _publisherName;
        private readonly long _reserved;
        private byte[] _saveConsoleID;
        private readonly uint _saveGameID;
        private string _titleName;
        private readonly uint _version;
        private readonly uint _baseVersion;
        private readonly byte[] _seasonID;
        private readonly ushort _seasonNumber;
        private readonly byte[] _seriesID;
        private readonly ushort _episodeNumber;

        /// <summary>
        /// Eighteen slots are read and written in sequence although LanguagesType names only nine,
        /// so the unnamed slots round-trip unchanged.
        /// </summary>
        private readonly string[] _displayDescriptions = new string[18];
        private byte[] _deviceID = new byte[20];
        private readonly List<License> _licenseEntry = new List<License>();
        private readonly uint _metaDataVersion = 0x00000002;
        private readonly Initialize.ContentType _contentType = Initialize.ContentType.SavedGame;
        private readonly uint _titleID = 0xFFFE07D1;
        private readonly string[] _displayName = new string[18];

        /// <summary>
        /// Reads every field at fixed offsets; any failure surfaces as a plain Exception carrying
        /// only the message, so no partly read instance is returned.
        /// </summary>
        internal HeaderData(RWStream reader, Initialize.SignatureType magicType) {
            try {
                _magicType = magicType;

                // XContent Header:
                reader.Position = 0x22C;
                // Sixteen 16-byte license records fill 0x22C up to 0x32C. Write emits the list
                // back in order, so its count decides how many bytes are rewritten.
                for (byte i = 0; i < 0x10; i++) {
                    _licenseEntry.Add(new License(reader.ReadInt64(), reader.ReadInt32(), reader.ReadInt32()));
                }
                // The field order from here on matches Write exactly; a field added or moved must
                // change in both places.
                reader.Position = 0x344;
                _contentType = (Initialize.ContentType) reader.ReadUInt32();
                _metaDataVersion = reader.ReadUInt32();
                _contentSize = reader.ReadInt64();
                _mediaID = reader.ReadUInt32();
                _version = reader.ReadUInt32();
                _baseVersion = reader.ReadUInt32();
                _titleID = reader.ReadUInt32();
                _platform = reader.ReadUInt8();
                _executableType = reader.ReadUInt8();
                _discNumber = reader.ReadUInt8();
                _discInSet = reader.ReadUInt8();
                _saveGameID = reader.ReadUInt32();
                // Five bytes; the ConsoleID setter relies on this width.
                _saveConsoleID = reader.ReadBytes(5);
                _profileID = reader.ReadInt64();

                // Content Header
                reader.Position = 0x39D;
                _dataFileCount = reader.ReadUInt32();
                _dataFileCombinedSize = reader.ReadInt64();
                _reserved = reader.ReadInt64();
                _seriesID = reader.ReadBytes(16);
                _seasonID = reader.ReadBytes(16);
                _seasonNumber = reader.ReadUInt16();
                _episodeNumber = reader.ReadUInt16();
                // These 0x28 bytes are skipped here and in Write alike, so they keep whatever the
                // file holds.
                reader.Position += 0x28;
                _deviceID = reader.ReadBytes(20);
                for (byte i = 0; i < _displayName.Length; i++) {
                    // Every NUL character is removed, not only the trailing padding.
                    _displayName[i] = reader.ReadString(StringType.Unicode, 0x80).Replace("\0", string.Empty);
                }
                for (byte i = 0; i < _displayDescriptions.Length; i++) {
                    _displayDescriptions[i] = reader.ReadString(StringType.Unicode, 0x80).Replace("\0", string.Empty);
                }
                _publisherName = reader.ReadString(StringType.Unicode, 0x80).Replace("\0", string.Empty);
                _titleName = reader.ReadString(StringType.Unicode, 0x80).Replace("\0", string.Empty);

                reader.Position = 0x1711;
                _transferFlag = reader.ReadUInt8();
                // The package image length sits at 0x1712, right after the flag; the content image
                // length follows at 0x1716.
                var pngLength = reader.ReadInt32();
                reader.Position = 0x171A;
                // Each image slot is 0x4000 bytes: 0x171A + 0x4000 = 0x571A, where the content
                // image starts. The cap keeps a large stored length from reading into the next
                // slot.
                _packageImage = reader.ReadBytes(pngLength < 0x4000 ? pngLength : 0x4000);
                reader.Position = 0x1716;
                pngLength = reader.ReadInt32();
                reader.Position = 0x571A;
                _contentImage = reader.ReadBytes(pngLength < 0x4000 ? pngLength : 0x4000);

                // Write does nothing and returns false unless this point was reached.
                _allInformationLoaded = true;
            } catch (Exception ex) {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Sets the language to be used
        /// </summary>
        public void SetLanguage(LanguagesType language) {
            _current = language;
        }

        internal void SetContentSize(long value) {
            _contentSize = value;
        }

        /// <summary>
        /// Reports failure by returning false instead of throwing. An exception part way through is
        /// swallowed, so false does not mean the stream is untouched.
        /// </summary>
        internal bool Write(ref RWStream writer) {
            if (!_allInformationLoaded)
                return false;

            try {
                if (writer == null || !writer.Accessed) return false;

                // XContent Header:
                writer.Position = 0x22C;
                foreach (var lic in _licenseEntry) {
                    writer.WriteInt64(lic.LicenseID);
                    writer.WriteInt32(lic.LicenseBits);
                    writer.WriteInt32(lic.LicenseFlags);
                }
                writer.Position = 0x344;
                writer.WriteUInt32((uint) _contentType);
                writer.WriteUInt32(_metaDataVersion);
                writer.WriteInt64(_contentSize);
                writer.WriteUInt32(_mediaID);
                writer.WriteUInt32(_version);
                writer.WriteUInt32(_baseVersion);
                writer.WriteUInt32(_titleID);
                writer.WriteUInt8(_platform);
                writer.WriteUInt8(_executableType);
                writer.WriteUInt8(_discNumber);
                writer.WriteUInt8(_discInSet);
                writer.WriteUInt32(_saveGameID);
                writer.WriteBytes(_saveConsoleID);
                writer.WriteInt64(_profileID);

                // Content Header
                writer.Position = 0x39D;
                writer.WriteUInt32(_dataFileCount);
                writer.WriteInt64(_dataFileCombinedSize);
                writer.WriteInt64(_reserved);
                writer.WriteBytes(_seriesID);
                writer.WriteBytes(_seasonID);
                writer.WriteUInt16(_seasonNumber);
                writer.WriteUInt16(_episodeNumber);
                writer.Position += 0x28;
                writer.WriteBytes(_deviceID);
                for (var i = 0; i < _displayName.Length; i++) {
                    writer.WriteString(_displayName[i], StringType.Unicode, 0x40);
                }
                for (var i = 0; i < _displayDescriptions.Length; i++) {
                    writer.WriteString(_displayDescriptions[i], StringType.Unicode, 0x40);
                }
                writer.WriteString(_publisherName, StringType.Unicode, 0x40);
                writer.WriteString(_titleName, StringType.Unicode, 0x40);

                writer.Position = 0x1711; // offer flag
                writer.WriteUInt8(_transferFlag);
                writer.WriteInt32(_packageImage.Length);
                writer.Position = 0x171A;
                writer.WriteBytes(_packageImage);
                // Zero-fills the rest of the slot so no bytes of an older, longer image remain; a
                // 0x1000-byte PNG is followed by 0x3000 zeros. Requires an image of at most 0x4000
                // bytes, which the constructor cap and the image setters keep.
                writer.WriteBytes(new byte[0x4000 - _packageImage.Length]);
                writer.Position = 0x1716;
                writer.WriteInt32(_contentImage.Length);
                writer.Position = 0x571A;
                writer.WriteBytes(_contentImage);
                writer.WriteBytes(new byte[0x4000 - _contentImage.Length]);

                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the package icon on your xbox 360
        /// </summary>
        public Image ContentImage {
            get { return ToImage.BytesToImage(ContentImageByte); }
            set {
                // A PNG encoding larger than the 0x4000-byte slot is ignored silently and the
                // previous image stays.
                var png = ToByteArray.Image(value, ImageFormat.Png);
                if (png.Length > 0x4000)
                    return;
                _contentImage = png;
            }
        }

        /// <summary>
        /// Gets the byte array of the content image
        /// </summary>
        public byte[] ContentImageByte { get { return _contentImage; } }

        /// <summary>
        /// Gets the size of how big the title's contents are
        /// </summary>
        public long ContentSize { get { return _contentSize; } }

        /// <summary>
        /// Gets the size of how much hard drive space contents will take up
        /// </summary>
        public string ContentSizeOnDisk { get { return Conversions.Misc.LongToFileSize(_contentSize); } }

        /// <summary>
        /// Gets or sets the description of the xbox 360 title.
        /// </summary>
        public string Description {
            // Indexed by the language from SetLanguage, which is not range-checked; a value above
            // 17 throws here.
            get { return _displayDescriptions[(int) _current]; }
            set {
                // Keeps at most 0x40 characters, all that the 0x80-byte slot holds; a null value throws on Length.
                if (value.Length > 0x40)
                    value = value.Substring(0, 0x40);
                _displayDescriptions[(byte) _current] = value;
            }
        }

        /// <summary>
        /// Gets or sets the Device ID this package targets
        /// </summary>
        public string DeviceID {
            // A 20-byte ID as read from the file gives 40 hex digits here.
            get { return Hex.ToHexString(_deviceID); }
            set {
                Misc.SetByteArray(ref _deviceID, ToByteArray.HexToBytes(value));
            }
        }

        /// <summary>
        /// Gets or sets the package icon on your xbox 360
        /// </summary>
        public Image PackageImage {
            get { return ToImage.BytesToImage(PackageImageByte); }
            set {
                var png = ToByteArray.Image(value, ImageFormat.Png);
                // Same 0x4000-byte limit as ContentImage; oversized images leave the current one
                // in place.
                if (png.Length > 0x4000)
                    return;
                _packageImage = png;
            }
        }

        /// <summary>
        /// Gets the byte array of the package image
        /// </summary>
        public byte[] PackageImageByte { get { return _packageImage; } }

        /// <summary>
        /// Gets or sets the profile id the package targets (Caller id). Put inside a string, converted to hex internally
        /// </summary>
        public string ProfileID {
            get { return Hex.ToHexString(_profileID); }
            set {
                _profileID = ToValue.ToInt64(ToByteArray.HexToBytes(value));
            }
        }

        /// <summary>
        /// Gets the titleid of the package
        /// </summary>
        public string TitleID { get { return Hex.ToHexString(_titleID); } }

        /// <summary>
        /// Gets or sets the publisher name of a title
        /// </summary>
        public string PublisherName {
            get { return _publisherName; }
            set {
                if (value.Length > 0x40)
                    value = value.Substring(0, 0x40);
                _publisherName = value;
            }
        }

        /// <summary>
        /// Gets or sets the consoleid the package targets
        /// </summary>
        public string ConsoleID {
            get { return Hex.ToHexString(_saveConsoleID); }
            set {
                // The field holds five bytes, ten hex digits; longer input is replaced by
                // FFFFFFFFFF rather than truncated, and shorter input is followed by zeros.
                if (value.Length > 0xA) {
                    _saveConsoleID = ToByteArray.HexToBytes("FFFFFFFFFF");
                }
                else {
                    Misc.SetByteArray(ref _saveConsoleID, ToByteArray.HexToBytes(value));
                }
            }
        }

        internal Initialize.SignatureType SignatureHeaderType {
            get { return _magicType; }
            set { _magicType = value; }
        }

        /// <summary>
        /// Gets or sets the Display Name of the package. Can be accessed in-game (like the activity).
        /// </summary>
        public string DisplayName {
            get { return _displayName[(int) _current]; }
            set {
                if (value.Length > 0x40)
                    value = value.Substring(0, 0x40);
                _displayName[(byte) _current] = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the xbox 360 title
        /// </summary>
        public string TitleName {
            get { return _titleName; }
            set {
                if (value.Length > 0x40)
                    value = value.Substring(0, 0x40);
                _titleName = value;
            }
        }

        /// <summary>
        /// Gets the content type of the package
        /// </summary>
        public Initialize.ContentType ContentType { get { return _contentType; } }

        /// <summary>
        /// Enumeration of languages in the package header
        /// </summary>
        public enum LanguagesType : uint {
            English = 0,
            Japanese = 1,
            German = 2,
            French = 3,
            Spanish = 4,
            Italian = 5,
            Korean = 6,
            Chinese = 7,
            Portuguese = 8
        }
    }
}
