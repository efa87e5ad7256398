/*
 * Encrypts and decrypts through Encryption's EncryptRegistry and DecryptRegistry, so null handling
 * follows theirs.
 */
namespace PELDEBEX.Utils.Common
{
    public class EncryptService : IEncryptService
    {
        public string Encrypt(string text) => text.EncryptRegistry();

        public string Decrypt(string cipherText) => cipherText.DecryptRegistry();
    }
}
