/*
 * Shifts each byte into an integer buffer, writes one character for every whole five bits from the
 * top, then pads any leftover bits with zeros into one last character.
 */
namespace IDEncrypt
{
    /// <summary>
    /// z-base-32: five bits a character, most significant first, no padding.
    /// </summary>
    public class ZBase32Encoder
    {
        private const string ALPHABET = "ybndrfg8ejkmcpqxot1uwisza345h769";

        public static string Encode(byte[] data)
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            int buffer = 0;
            int bits = 0;
            foreach (byte b in data)
            {
                // Older bits drop off the top of the int, but bits never exceeds 12 here, and the
                // & 31 mask reads only the low bits that still count.
                buffer = (buffer << 8) | b;
                bits += 8;
                while (bits >= 5)
                {
                    bits -= 5;
                    result.Append(ALPHABET[(buffer >> bits) & 31]);
                }
            }
            // Example: one byte gives one full group and three leftover bits, shifted left by two,
            // so two characters.
            if (bits > 0)
            {
                result.Append(ALPHABET[(buffer << (5 - bits)) & 31]);
            }
            return result.ToString();
        }
    }
}
