/*
 * CryptoHelper encrypts a string with a fixed RSA public key and produces SHA-1 digests as raw
 * bytes or lowercase hex.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Biometrics
{
    internal class CryptoHelper
    {
        // Llave pública RSA del validador en formato XML.
        private const string LLAVE_PUBLICA_RSA = "<RSAKeyValue>" +
                                    "<Modulus>" +
                                        "lnLQh+VFgTiqSUnHHyXCWwQeTnJuoyQXMqEkd+1W0JLeWsu+spd01EYl9oydm5kmmZPzuYNdrNyPUHdLbJ+YRwPegd4BHj9sTWwBv64l7SI50/gKgEzhwOVIDSEdaxlWQAHIMBtJEOnlzchI2erMF3YQ8XDTApnnK3DxbfyoEVk=" +
                                    "</Modulus>" +
                                    "<Exponent>AQAB</Exponent>" +
                                 "</RSAKeyValue>";

        // -------------------------------------------------------------------
        // Encriptacion del Template con la Llave publica del Validador
        // -------------------------------------------------------------------
        public byte[] RsaEncrypt(string mensaje)
        {
            using var RSA = new System.Security.Cryptography.RSACryptoServiceProvider();
            RSA.FromXmlString(LLAVE_PUBLICA_RSA);
            // False selects PKCS#1 v1.5 padding. The message is encoded with Encoding.Default,
            // which is UTF-8 on .NET 8, and a message longer than the key allows throws.
            return RSA.Encrypt(System.Text.Encoding.Default.GetBytes(mensaje), false);
        }

        // -------------------------------------------------------------------
        // Calcula SHA-1 de la cadena codificada en ASCII.
        // -------------------------------------------------------------------
        public byte[] Sha1Bytes(string mensaje)
        {
            try
            {
                // A null message makes GetBytes throw, which is caught and returns an empty array;
                // an empty string still yields the 20-byte digest of empty input.
                return SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(mensaje));
            }
            catch
            {
                return System.Array.Empty<byte>();
            }
        }

        // -------------------------------------------------------------------
        // Calcula SHA-1 en hexadecimal de la cadena codificada en ASCII.
        // -------------------------------------------------------------------
        public string Sha1HexOfText(string mensaje)
        {
            // Unlike Sha1Bytes, an empty message gives an empty string rather than the digest of
            // empty input.
            if (string.IsNullOrEmpty(mensaje))
            {
                return string.Empty;
            }
            try
            {
                // ASCII encoding turns every non-ASCII character into '?', so "Sí" and "S?" hash
                // the same; any verifier must encode its text the same way.
                byte[] raw = SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(mensaje));
                var sb = new StringBuilder(raw.Length * 2);
                foreach (byte b in raw)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        // -------------------------------------------------------------------
        // Calcula SHA-1 en hexadecimal de un arreglo de bytes.
        // -------------------------------------------------------------------
        public string Sha1HexOfBytes(byte[] datos)
        {
            if (datos == null || datos.Length == 0)
            {
                return string.Empty;
            }
            try
            {
                byte[] raw = SHA1.Create().ComputeHash(datos);
                var sb = new StringBuilder(raw.Length * 2);
                foreach (byte b in raw)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        // -------------------------------------------------------------------
        // Calcula SHA-1 en hexadecimal del contenido de una cadena Base64.
        // -------------------------------------------------------------------
        public string Sha1HexOfBase64(string base64)
        {
            if (string.IsNullOrEmpty(base64))
            {
                return string.Empty;
            }
            try
            {
                // Malformed Base64 throws FormatException, which is caught below to return an
                // empty string.
                byte[] datos = Convert.FromBase64String(base64);
                return Sha1HexOfBytes(datos);
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
