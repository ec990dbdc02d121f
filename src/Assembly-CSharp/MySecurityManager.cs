using System;
using System.Security.Cryptography;
using System.Text;

public class MySecurityManager {
  // Base64 of the 16-byte IV followed by the AES-CBC cipher text; the AES key is the SHA-256 of the key text
  public static string AES_Decrypt(string encryptedText, string key) {
    byte[] data = Convert.FromBase64String(encryptedText);
    byte[] iv = new byte[16];
    Array.Copy(data, iv, iv.Length);
    using (SHA256 sha = SHA256.Create())
    using (Aes aes = Aes.Create())
    using (ICryptoTransform decryptor = aes.CreateDecryptor(sha.ComputeHash(Encoding.UTF8.GetBytes(key)), iv)) {
      return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length));
    }
  }
}
