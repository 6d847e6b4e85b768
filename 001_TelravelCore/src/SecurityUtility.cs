/*
 * Produces a random lowercase hexadecimal string from bytes drawn from one shared cryptographic
 * random number generator, two characters per byte.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Telravel.Core {
    public static class SecurityUtility {
        private static RandomNumberGenerator random = new RNGCryptoServiceProvider();

        public static string GenerateRandomString(int byteCount) {
            if (byteCount < 0) {
                throw new ArgumentException("byteCount must be greater than zero.");
            }
            
            // The largest allowed count, 4096, gives an 8192-character result.
            if (byteCount > 4096) {
                throw new ArgumentException("byteCount must be smaller than or equal to 4096");
            }

            StringBuilder builder = new StringBuilder();
            byte[] data = new byte[byteCount];

            random.GetBytes(data);            

            foreach (byte item in data) {
                // Each byte becomes two hex digits, so 4 bytes give an 8-character string.
                builder.Append(item.ToString("x2"));                
            }

            return builder.ToString();            
        }
    }
}
