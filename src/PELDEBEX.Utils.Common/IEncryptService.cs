namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// Encrypts and decrypts secrets kept in settings (certificate password, client secrets).
    /// </summary>
    public interface IEncryptService
    {
        string Encrypt(string text);

        string Decrypt(string cipherText);
    }
}
