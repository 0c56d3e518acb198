/*
 * Encrypts and decrypts a string with a password by forwarding to the generic overloads of this
 * partial class, with AesManaged as the algorithm type.
 */
using System.Security.Cryptography;
public static partial class Security
{
    private static int _iterations = 2;
    private static int _keySize = 256;

    private static string _hash = "SHA1";
    private static string _salt = "SALT_PLACEHOLDER";
    private static string _vector = "IV_PLACEHOLDER16";

    public static string Encrypt(string value, string password)
    {
       return Encrypt<AesManaged>(value, password);
    }

    public static string Decrypt(string value, string password)
    {
       return Decrypt<AesManaged>(value, password);
    }
}
