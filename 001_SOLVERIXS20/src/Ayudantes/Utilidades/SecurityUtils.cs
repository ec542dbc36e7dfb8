/*
 * Security helpers: hex MD5 and SHA-1 digests, SecureString conversions, and Triple DES encryption
 * keyed from a class-level token. CrearTokenPatron builds a random public token and a pattern
 * hashed from that token and two class-level tokens. ValidarTokens and ValidarRespuesta recompute
 * such hashes through CreateHash and MatchHash to check a reply. The byte and string
 * Cifrar/Descifrar pairs share the same key derivation, mode and padding, and the string forms add
 * UTF-8 and Base64 on top.
 */
using System;
using System.Text;
using System.Security;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace SOLVERIX.S20.Ayudantes.Utilidades
{
    public class SecurityUtils
    {
        public bool Result { get; set; }

        /// <summary>
        /// Both values go into every token hash, so the remote side must build the same
        /// concatenation for ValidarTokens to succeed. tokenEncripDecrip also derives the Triple
        /// DES key.
        /// </summary>
        private static String tokenEncripDecrip = "<TOKEN_ENCRIP_DECRIP>";
        private static String tokenPrivadoComunicacion = "<TOKEN_PRIVADO_COMUNICACION>";

        #region Validacion mediante Tokens

        /// <summary>
        /// Token esperado
        /// </summary>
        /// <param name="tokenPatron"></param>
        /// <param name="tokenPublico"></param>
        /// <returns></returns>
        public static Boolean ValidarTokens(string tokenPatron, string tokenPublico)
        {
            // Recomputes the pattern as the hex MD5 of private token + encryption token + public
            // token and compares it ordinally with the one received. A null tokenPatron throws.
            if (tokenPatron.Equals(CreateHash(SecurityUtils.tokenPrivadoComunicacion + SecurityUtils.tokenEncripDecrip + tokenPublico)))
            {
                return true;
            }
            return false;
        }


        public static Boolean ValidarRespuesta(String respuestaHashed, string tokenPublico)
        {
            // The expected response hash uses the same concatenation with the literal suffix
            // "tru3" appended, so a reply hashed without that suffix yields false.
            if (MatchHash(respuestaHashed, SecurityUtils.tokenPrivadoComunicacion + SecurityUtils.tokenEncripDecrip + tokenPublico + "tru3"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Generar los tokens patron de validación
        /// </summary>
        /// <param name="tokenPatron"></param>
        /// <param name="tokenPublico"></param>
        public static void CrearTokenPatron(out String tokenPatron, out String tokenPublico)
        {
            // The public token is the hex MD5 of a fresh GUID: 32 lowercase hex characters that
            // differ on every call. The pattern ties it to both class tokens exactly as
            // ValidarTokens expects.
            tokenPublico = CreateHash(Guid.NewGuid().ToString());
            tokenPatron = CreateHash(SecurityUtils.tokenPrivadoComunicacion + SecurityUtils.tokenEncripDecrip + tokenPublico);

        }

        #endregion

        public static string ConvertSecureStringToString(SecureString secureString)
        {
            if (secureString == null)
                return null;
            IntPtr unmanagedString = IntPtr.Zero;
            try
            {
                unmanagedString = Marshal.SecureStringToGlobalAllocUnicode(secureString);
                return Marshal.PtrToStringUni(unmanagedString);
            }
            finally
            {
                // Clears the unmanaged copy of the secret before freeing it, and runs even if
                // PtrToStringUni throws.
                Marshal.ZeroFreeGlobalAllocUnicode(unmanagedString);
            }
        }

        public static String CreateHash(string unHashed)
        {
            try
            {
                MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();

                // ASCII encoding turns each non-ASCII character into '?', so inputs that differ
                // only in such characters produce the same hash.
                byte[] data = System.Text.Encoding.ASCII.GetBytes(unHashed);
                data = x.ComputeHash(data);

                String ret = "";
                foreach (var cada in data)
                {
                    // Each byte becomes two lowercase hex digits (0x0A gives "0a"), so the 16-byte
                    // digest yields 32 characters.
                    ret += cada.ToString("x2").ToLower();
                }

                return ret;
            }
            catch (Exception)
            {
                // Any failure, including a null input, returns an empty string instead of
                // throwing.
                return "";
            }

        }

        public static Boolean MatchHash(string hashed, string unHashed)
        {
            unHashed = SecurityUtils.CreateHash(unHashed);
            // The comparison is ordinal and case-sensitive, so hashed must be lowercase hex as
            // CreateHash produces it.
            if (unHashed.Equals(hashed))
                return true;
            return false;
        }

        public static SecureString ConvertStringToSecureString(string strPassword)
        {
            SecureString secureString = new SecureString();
            // A null password throws here, while an empty one yields an empty SecureString.
            if (strPassword.Length > 0)
            {
                foreach (var c in strPassword.ToCharArray()) secureString.AppendChar(c);
            }
            return secureString;
        }

        public static String GetSha1(String str)
        {
            // Like CreateHash, it encodes the input as ASCII and returns lowercase hex, here 40
            // characters from the 20-byte SHA-1 digest.
            SHA1 sha = SHA1.Create();
            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] stream = null;
            StringBuilder sb = new StringBuilder();
            stream = sha.ComputeHash(encoding.GetBytes(str));
            for (int i = 0; i < stream.Length; i++)
                sb.AppendFormat("{0:x2}", stream[i]);
            return sb.ToString();

        }
        #region Codificación

        public static byte[] Cifrar(byte[] arreglo)
        {
            //Se obtiene la llave en MD5
            MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();

            // The 16-byte MD5 digest of tokenEncripDecrip serves as a two-key Triple DES key. All
            // four Cifrar/Descifrar overloads derive it the same way, which is what lets each one
            // decrypt the others' output.
            byte[] LLAVE = MD5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(SecurityUtils.tokenEncripDecrip));
            MD5.Clear();


            //Se obtiene la encriptación
            TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
            DES.Key = LLAVE;
            // ECB with PKCS7 rounds the output up to the next multiple of 8 bytes and always adds
            // padding: 10 bytes encrypt to 16, and 16 bytes encrypt to 24.
            DES.Mode = CipherMode.ECB;
            DES.Padding = PaddingMode.PKCS7;

            byte[] resultado;
            resultado = DES.CreateEncryptor().TransformFinalBlock(arreglo, 0, arreglo.Length);
            DES.Clear();
            return resultado;

        }

        public static byte[] Descifrar(byte[] arreglo)
        {
            //Se obtiene la llave en MD5
            MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();

            byte[] LLAVE = MD5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(SecurityUtils.tokenEncripDecrip));
            MD5.Clear();

            //Se obtiene la desencriptación
            TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
            DES.Key = LLAVE;
            DES.Mode = CipherMode.ECB;
            DES.Padding = PaddingMode.PKCS7;

            byte[] resultado;
            // The input must be a multiple of 8 bytes produced with the same key and padding,
            // otherwise TransformFinalBlock throws a CryptographicException.
            resultado = DES.CreateDecryptor().TransformFinalBlock(arreglo, 0, arreglo.Length);
            DES.Clear();
            return resultado;
        }

        public static string Cifrar(string entrada)
        {
            // Null or empty input returns "" without encrypting, and Descifrar returns "" for ""
            // as well.
            if (string.IsNullOrEmpty(entrada))
                return "";

            byte[] arreglo = Encoding.UTF8.GetBytes(entrada);

            //Se obtiene la llave en MD5
            byte[] LLAVE;
            MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
            LLAVE = MD5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(SecurityUtils.tokenEncripDecrip));
            MD5.Clear();

            //Se obtiene la encriptación
            TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
            DES.Key = LLAVE;
            DES.Mode = CipherMode.ECB;
            DES.Padding = PaddingMode.PKCS7;

            byte[] resultado = DES.CreateEncryptor().TransformFinalBlock(arreglo, 0, arreglo.Length);
            DES.Clear();
            // The result is Base64 of the cipher bytes. For example, a 5-character ASCII input
            // gives 8 cipher bytes and a 12-character string.
            return Convert.ToBase64String(resultado);
        }

        public static string Descifrar(string entrada)
        {
            if (string.IsNullOrEmpty(entrada))
                return "";

            // Throws FormatException if entrada is not valid Base64.
            byte[] arreglo = Convert.FromBase64String(entrada);

            //Se obtiene la llave en MD5
            byte[] LLAVE;
            MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
            LLAVE = MD5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(SecurityUtils.tokenEncripDecrip));
            MD5.Clear();

            //Se obtiene la desencriptación
            TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
            DES.Key = LLAVE;
            DES.Mode = CipherMode.ECB;
            DES.Padding = PaddingMode.PKCS7;

            byte[] resultado = DES.CreateDecryptor().TransformFinalBlock(arreglo, 0, arreglo.Length);
            DES.Clear();
            // UTF-8 decoding mirrors the UTF-8 encoding in Cifrar(string), so non-ASCII text
            // survives a round trip.
            return Encoding.UTF8.GetString(resultado);
        }
        #endregion
    }
}
