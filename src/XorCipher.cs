/// <summary>
/// Decodes data in place and returns the same array. Each byte is XORed with key[1], the previous
/// encoded byte plus 3, and a byte from a linear congruential generator seeded from key[0], key[2]
/// and the data length. The generator advances every two bytes, giving its low byte and then its
/// high byte. Only key[0] to key[2] are read.
/// </summary>
internal static class XorCipher
{
    public static byte[] XorDecrypt(byte[] key, byte[] data)
    {
        System.Byte seed = key[1];
        System.Int32 length = data.Length;
        System.Byte previous = (byte)(length + 11 ^ seed + 7);
        System.UInt32 random = (key[0] | (uint)key[2] << 8) + ((uint)previous << 3);
        System.UInt16 randomBits = 0;
        for (System.Int32 index = 0; index < length; index++)
        {
            if ((index & 0x1) == 0)
            {
                random = random * 214013u + 2531011u;
                randomBits = (System.UInt16)(random >> 16);
            }
            System.Byte randomByte = (byte)randomBits;
            randomBits >>= 8;
            System.Byte current = data[index];
            data[index] = (byte)(current ^ seed ^ (previous + 3) ^ randomByte);
            previous = current;
        }
        return data;
    }
}
