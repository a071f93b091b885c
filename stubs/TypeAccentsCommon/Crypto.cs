// Stands in for TypeAccentsCommon.Crypto, the maker's crypto library (not available): the RSA public key
// LicenceKey builds and the public-key operation with PKCS#1 v1.5 unpadding (block type 1) that reads a
// licence block. The work is handed on to Portable.BouncyCastle.
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;

namespace TypeAccentsCommon.Crypto
{
    public class BigInteger : Org.BouncyCastle.Math.BigInteger
    {
        public BigInteger(int sign, byte[] magnitude) : base(sign, magnitude)
        {
        }
    }

    public class RsaKeyParameters : Org.BouncyCastle.Crypto.Parameters.RsaKeyParameters
    {
        public RsaKeyParameters(bool isPrivate, BigInteger modulus, BigInteger exponent) : base(isPrivate, modulus, exponent)
        {
        }
    }

    public static class CryptoTasks
    {
        // Throws (InvalidCipherTextException, DataLengthException) when the block is not one the key opens.
        public static byte[] Decrypt(byte[] data, RsaKeyParameters key)
        {
            Pkcs1Encoding cipher = new Pkcs1Encoding(new RsaEngine());
            cipher.Init(false, key);
            return cipher.ProcessBlock(data, 0, data.Length);
        }
    }
}
