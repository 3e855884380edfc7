/*
 * Encrypts and decrypts strings with Rijndael, deriving both key and IV from a hash of the system
 * drive's volume serial number, so ciphertext decrypts only where that serial matches. Encrypt
 * returns Base64; Decrypt reverses it and returns null rather than throwing.
 */
using System;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace FFsplit.Utilities
{
    public static class Cryptography
    {
        /// <summary>
        /// Fed as ASCII bytes into key derivation; changing it makes earlier ciphertext
        /// undecryptable.
        /// </summary>
        private const string Salt = "SALT_PLACEHOLDER";

        public static string Encrypt(string str)
        {
            string result;

            using (RijndaelManaged rijalg = new RijndaelManaged())
            {
                Rfc2898DeriveBytes rfc = new Rfc2898DeriveBytes(GetUniqueId(), Encoding.ASCII.GetBytes(Salt));
                // The IV is drawn before the key from one derivation stream: 16 bytes for the
                // 128-bit block, then key-size bytes. Decrypt keeps this order, so swapping it
                // breaks round trips.
                rijalg.IV = rfc.GetBytes(rijalg.BlockSize / 8);
                rijalg.Key = rfc.GetBytes(rijalg.KeySize / 8);

                var encryptor = rijalg.CreateEncryptor(rijalg.Key, rijalg.IV);

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        // Disposing the writer closes the crypto stream, which writes the final
                        // padded block, so ToArray must come after this block.
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(str);
                        }
                        
                        var encrypted = msEncrypt.ToArray();
                        result = Convert.ToBase64String(encrypted, 0, encrypted.Length);
                    }
                }
            }

            return result;
        }

        public static string Decrypt(string str)
        {
            if (string.IsNullOrEmpty(str))
                return null;

            string result = null;

            // Bad Base64, a key from a different machine, or corrupt padding all throw here and
            // are swallowed, leaving result null.
            try
            {
                byte[] encrypted = Convert.FromBase64String(str);

                using (RijndaelManaged rijalg = new RijndaelManaged())
                {
                    Rfc2898DeriveBytes rfc = new Rfc2898DeriveBytes(GetUniqueId(), Encoding.ASCII.GetBytes(Salt));
                    rijalg.IV = rfc.GetBytes(rijalg.BlockSize / 8);
                    rijalg.Key = rfc.GetBytes(rijalg.KeySize / 8);

                    var decryptor = rijalg.CreateDecryptor(rijalg.Key, rijalg.IV);

                    using (MemoryStream msDecrypt = new MemoryStream(encrypted))
                    {
                        using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        {
                            using (StreamReader srEncrypt = new StreamReader(csDecrypt))
                            { 
                                result = srEncrypt.ReadToEnd();
                            }
                        }
                    }
                }
            }

            catch
            {}
            
            return result;
        }

        public static string GetUniqueId()
        {
            // For example, a system folder under C:\Windows gives the root C:\ and then the letter
            // C.
            string driveLetter = Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.System));
            driveLetter = driveLetter.Substring(0, 1);

            ManagementObject disk = new ManagementObject($@"win32_logicaldisk.deviceid=""{driveLetter}:""");
            disk.Get();

            string volumeSerial = disk["VolumeSerialNumber"].ToString();

            // The 16-byte MD5 digest is decoded as ASCII text, and that string becomes the
            // password for Rfc2898DeriveBytes.
            return Encoding.ASCII.GetString(MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(volumeSerial)));
        }
    }
}
