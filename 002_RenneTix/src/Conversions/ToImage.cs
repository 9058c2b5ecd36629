using RenneTix.Properties;
using System;
using System.Drawing;
using System.IO;

namespace RenneTix.Conversions
{
    /// <Summary>
    /// Convert Data or Objects into an Image.
    /// </Summary>
    public class ToImage
    {
        /// <Summary>
        /// Converts Bytes (byte[] buffer) into an Image.
        /// </Summary>
        public static Image BytesToImage(byte[] bytes)
        {
            // Null or empty input gives a copy of the placeholder image, or null when that
            // resource is missing.
            if (bytes == null || bytes.Length < 1)
            {
                Bitmap image = Resources.noImage;

                if (image != null)
                    return new Bitmap(image);

                return null;
            }

            MemoryStream stream = new MemoryStream(bytes);

            Image result;

            try
            {
                // Any decode failure is rethrown as a plain Exception that carries only the
                // message.
                result = Image.FromStream(stream);
            }
            catch (Exception err)
            {
                stream.Dispose();
                throw new Exception(err.Message);
            }

            // The image reads from its stream for as long as it lives, so the stream stays open.
            return result;
        }
    }
}
