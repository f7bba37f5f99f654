/*
 * Converts between bytes and text using a 32-character alphabet in which each character carries 5
 * bits. Encode reads the bytes most significant bit first, emitting one character per 5 bits and
 * padding the last group with zero bits. Decode reverses this, packing 5-bit values back into
 * bytes and skipping any character the lookup table rejects. The class holds only static members,
 * and its private constructor prevents instances.
 */
namespace SoftActivate.Licensing
{
    using System;
    using System.Text;

    internal class Base32
    {
        private static string base32Chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        /// <summary>
        /// Indexed by character code minus '0'. Decode skips any character whose entry is 0xff, as
        /// well as any character outside the table.
        /// </summary>
        private static int[] base32Lookup = new int[] { 
            0xff, 0xff, 0x18, 0x19, 0x1a, 0x1b, 0x1c, 0x1d, 30, 0x1f, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0, 1, 2, 
            3, 4, 5, 6, 7, 0xff, 8, 9, 10, 11, 12, 0xff, 13, 14, 15, 0x10, 
            0x11, 0x12, 0x13, 20, 0x15, 0x16, 0x17, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0, 1, 2, 
            3, 4, 5, 6, 7, 0xff, 8, 9, 10, 11, 12, 0xff, 13, 14, 15, 0x10, 
            0x11, 0x12, 0x13, 20, 0x15, 0x16, 0x17, 0xff, 0xff, 0xff, 0xff, 0xff
         };

        private Base32()
        {
        }

        public static byte[] Decode(string base32, int loc, int len)
        {
            if (base32 == null)
            {
                throw new Exception();
            }
            // Treats len characters starting at loc. The buffer holds len × 5 bits rounded up to
            // whole bytes, so 2 characters (10 bits) give 2 bytes.
            int num = loc + len;
            byte[] buffer = new byte[((len * 5) + 7) / 8];
            // The number of bits already filled in buffer[index], always from 0 to 7.
            int num2 = 0;
            int index = 0;
            for (; loc < num; loc++)
            {
                int num4 = base32[loc] - '0';
                if ((num4 >= 0) && (num4 < base32Lookup.Length))
                {
                    int num5 = base32Lookup[num4];
                    if (num5 != 0xff)
                    {
                        // With 3 or fewer bits used, the 5 new bits fit in the current byte. They
                        // exactly fill it when the offset was 3, which then moves on to the next
                        // byte.
                        if (num2 <= 3)
                        {
                            num2 = (num2 + 5) % 8;
                            if (num2 == 0)
                            {
                                buffer[index] = (byte) (buffer[index] | ((byte) num5));
                                if (++index >= buffer.Length)
                                {
                                    break;
                                }
                                continue;
                            }
                            buffer[index] = (byte) (buffer[index] | ((byte) (num5 << (8 - num2))));
                        }
                        else
                        {
                            // More than 3 bits used, so the value is split. The high part finishes
                            // this byte, and the low part starts the next byte, with the cast
                            // dropping bits that were already written. For example, at offset 5
                            // with value v, v >> 2 goes here and v << 6 goes into the next byte.
                            num2 = (num2 + 5) % 8;
                            buffer[index] = (byte) (buffer[index] | ((byte) (((uint) num5) >> num2)));
                            if (++index >= buffer.Length)
                            {
                                break;
                            }
                            buffer[index] = (byte) (buffer[index] | ((byte) (num5 << (8 - num2))));
                        }
                    }
                }
            }
            return buffer;
        }

        public static string Encode(byte[] bytes, int loc, int len)
        {
            // num2 is the bit offset inside bytes[loc], and num3 is the 5-bit value of the next
            // character.
            int num = loc + len;
            int num2 = 0;
            int num3 = 0;
            StringBuilder builder = new StringBuilder(((len + 7) * 8) / 5);
            while (loc < num)
            {
                int num5;
                int index = bytes[loc];
                // The 5 bits cross into the next byte. The low 8 − num2 bits come from this byte,
                // and the rest come from the next byte, or from zeros at the end of the input.
                if (num2 > 3)
                {
                    if ((loc + 1) < num)
                    {
                        num5 = bytes[loc + 1];
                    }
                    else
                    {
                        num5 = 0;
                    }
                    num3 = index & (0xff >> num2);
                    num2 = (num2 + 5) % 8;
                    num3 = num3 << num2;
                    num3 |= num5 >> (8 - num2);
                    loc++;
                }
                else
                {
                    // The 5 bits lie within this byte. The input advances only when they end
                    // exactly on the byte boundary.
                    num3 = (index >> (8 - (num2 + 5))) & 0x1f;
                    num2 = (num2 + 5) % 8;
                    if (num2 == 0)
                    {
                        loc++;
                    }
                }
                // Worked example: encoding the single byte 0xFF gives 31 first (offset 0 to 5),
                // then (0xFF & 7) << 2 = 28, padded with two zero bits, so one byte becomes two
                // characters.
                builder.Append(base32Chars[num3]);
            }
            return builder.ToString();
        }
    }
}
