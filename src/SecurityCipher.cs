/*
 * Encrypts and decrypts strings with whichever symmetric algorithm T names, keyed from a password
 * through PasswordDeriveBytes and _salt, with the IV from _vector's UTF-8 bytes. Encrypt gives
 * Base64 of the cipher bytes of the UTF-8 text; Decrypt undoes it and needs the same T and
 * password.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public static partial class Security
{
    public static string Encrypt<T>(string value, string password) where T : SymmetricAlgorithm, new()
    {
        byte[] bytes = Encoding.UTF8.GetBytes(value);
        using (T cipher = new T())
        using (ICryptoTransform encryptor = cipher.CreateEncryptor(DeriveKey(password), Encoding.UTF8.GetBytes(_vector)))
        {
            return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
        }
    }

    public static string Decrypt<T>(string value, string password) where T : SymmetricAlgorithm, new()
    {
        byte[] bytes = Convert.FromBase64String(value);
        using (T cipher = new T())
        using (ICryptoTransform decryptor = cipher.CreateDecryptor(DeriveKey(password), Encoding.UTF8.GetBytes(_vector)))
        {
            return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bytes, 0, bytes.Length));
        }
    }

    private static byte[] DeriveKey(string password)
    {
        using (PasswordDeriveBytes key = new PasswordDeriveBytes(password, Encoding.UTF8.GetBytes(_salt), _hash, _iterations))
        {
            // _keySize counts bits, so e.g. 256 gives a 32-byte key.
            return key.GetBytes(_keySize / 8);
        }
    }
}
