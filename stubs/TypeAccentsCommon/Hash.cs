// Stands in for TypeAccentsCommon.Hash, the maker's library (not available): the SHA-1 of a string's UTF-8
// bytes, as lower-case hex (how refused licence keys are remembered).
namespace TypeAccentsCommon
{
    public static class Hash
    {
        public static string CalculateSHA1HashForString(string text)
        {
            using (System.Security.Cryptography.SHA1 sha1 = System.Security.Cryptography.SHA1.Create())
            {
                byte[] hash = sha1.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
                return System.BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
            }
        }
    }
}
