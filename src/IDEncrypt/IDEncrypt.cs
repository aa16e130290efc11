namespace IDEncrypt
{
    /// <summary>
    /// Packs a numeric id into bytes for ZBase32Encoder.
    /// </summary>
    public class IDEncrypt
    {
        /// <summary>
        /// Writes the low length bytes of value into buffer from offset on, most significant first.
        /// </summary>
        public static void toByteArray(byte[] buffer, int offset, long value, int length)
        {
            for (int i = length - 1; i >= 0; i--)
            {
                buffer[offset + i] = (byte)(value & 0xFF);
                value >>= 8;
            }
        }
    }
}
