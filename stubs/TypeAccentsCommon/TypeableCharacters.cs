// Stands in for TypeAccentsCommon.Encoding.TypeableCharacters, the maker's library (not available): turns the
// typeable characters of a licence key back into the bytes of its RSA block. A key's characters are the digits of
// a number in base 24, least significant digit first, in the alphabet below (padding is the zero digit 'B');
// 224 digits hold one 128-byte (1024-bit) block, written big-endian.
namespace TypeAccentsCommon.Encoding
{
    public static class TypeableCharacters
    {
        private const string Alphabet = "BCDFGHJKMPQRTVWXY2346789";

        public static byte[] DecodeCharacters(string text)
        {
            Org.BouncyCastle.Math.BigInteger value = Org.BouncyCastle.Math.BigInteger.Zero;
            Org.BouncyCastle.Math.BigInteger radix = Org.BouncyCastle.Math.BigInteger.ValueOf(Alphabet.Length);
            for (int i = text.Length - 1; i >= 0; i--)
            {
                int digit = Alphabet.IndexOf(text[i]);
                if (digit < 0)
                    throw new System.FormatException("Not a typeable character: " + text[i]);
                value = value.Multiply(radix).Add(Org.BouncyCastle.Math.BigInteger.ValueOf(digit));
            }
            byte[] magnitude = value.ToByteArrayUnsigned();
            if (magnitude.Length >= 128)
                return magnitude;
            byte[] block = new byte[128];
            System.Array.Copy(magnitude, 0, block, 128 - magnitude.Length, magnitude.Length);
            return block;
        }
    }
}
