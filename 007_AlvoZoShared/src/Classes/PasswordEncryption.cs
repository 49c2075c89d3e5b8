/*
 * Turns a password into a fixed hex hash string. The caller must first pass the expected
 * application string. The password's UTF-16 bytes are then run through HMAC-SHA1, keyed with the
 * validation key held in a machine key section that is built on the first call and reused after.
 */
using System.Security.Cryptography;
using System.Text;
using System.Web.Configuration;
using Shared.Auth.Exceptions;
using System.Threading;

namespace AlvoZo.Shared.Classes
{
    public static class PasswordEncryption
    {
        private static MachineKeySection s_MachineKey;

        public static string EncryptPassword(string appAuthString, string strPassword)
        {
            if (appAuthString != "APP_AUTH_STRING_PLACEHOLDER")
            {
                // A wrong string blocks the calling thread for one minute before the exception is
                // thrown.
                Thread.Sleep(60000);
                throw new NotAuthenticException("Not Authenticated 12341");
            }
            if (s_MachineKey == null)
            {
                s_MachineKey = new MachineKeySection();

                s_MachineKey.DecryptionKey = "DECRYPTION_KEY_PLACEHOLDER";
                s_MachineKey.ValidationKey = "VALIDATION_KEY_PLACEHOLDER";

                s_MachineKey.Validation = MachineKeyValidation.SHA1;
            }

            HMACSHA1 hashFunction = new HMACSHA1();
            hashFunction.Key = HexToByte(s_MachineKey.ValidationKey);

            byte[] passwordAndSaltByteArray = Encoding.Unicode.GetBytes(strPassword);
            byte[] hashByteArray = hashFunction.ComputeHash(passwordAndSaltByteArray);
            // Gives upper-case hex pairs joined by dashes, for example "1A-2B". The 20 HMAC-SHA1
            // bytes therefore always give 59 characters.
            string encryptedPass = System.BitConverter.ToString(hashByteArray);
            return encryptedPass;
        }

        private static byte[] HexToByte(string hexString)
        {
            // Two hex digits make one byte, so an odd trailing digit is dropped, and a non-hex
            // pair makes Convert.ToByte throw.
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = System.Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;
        }
    }
}
