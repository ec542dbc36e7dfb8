/*
 * Holds a machine-bound product license check. LicenseValidator builds a request key from an
 * install path read from the registry plus an upper-cased name, and accepts the product only when a
 * TripleDES encryption of that key matches a value stored under HKEY_LOCAL_MACHINE, asking the
 * operator for a license otherwise.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using App.Resources;

namespace Biometrics
{
    // ════════════════════════════════════════════════════════════════════
    // Registro de la licencia del producto en el registry de Windows.
    // La llave mostrada al operador y el valor guardado se derivan de la
    // ruta de instalación más el nombre recibido, cifrados con TripleDES.
    // ════════════════════════════════════════════════════════════════════
    internal class LicenseValidator
    {
        // ═══ Constantes de cifrado para la LLAVE mostrada ═══
        // Valores de ejemplo: sustituir por la clave (24 bytes) y el IV (8 bytes) reales.
        private static readonly byte[] _KEY1 = new byte[24];
        /// <summary>
        /// The first key and IV pair builds the key shown to the operator; TripleDES needs a
        /// 24-byte key and an 8-byte IV.
        /// </summary>
        private static readonly byte[] _IV1 = new byte[8];

        // ═══ Constantes de cifrado para el valor guardado ═══
        // Valores de ejemplo: sustituir por la clave (24 bytes) y el IV (8 bytes) reales.
        private static readonly byte[] _KEY2 = new byte[24];
        /// <summary>
        /// The second pair builds the value compared with the one stored in the registry.
        /// </summary>
        private static readonly byte[] _IV2 = new byte[8];

        /// <summary>
        /// Flujo principal de licencia: verifica si ya está registrada y,
        /// si no, pide al operador la licencia y la guarda en el registry.
        /// </summary>
        public bool CheckLicense(string g)
        {
            // Request key is the install path followed by the name in upper case; for example,
            // path "C:\App" and name "abc" give "C:\AppABC".
            string text = this.BuildRequestKey(g);
            if (this.IsRegistered(g, text))
            {
                return true;
            }
            using (VELVEVEL.sytariaLicencia sytariaLicencia = new VELVEVEL.sytariaLicencia())
            {
                sytariaLicencia.Titulo = StringTable.Text155() + g;
                // The operator is shown the key encrypted with the first pair, while the license
                // they enter is saved as typed and must equal the key encrypted with the second
                // pair.
                sytariaLicencia.Llave = LicenseValidator.EncryptForDisplay(text);
                sytariaLicencia.ShowDialog();
                string licencia = sytariaLicencia.Licencia;
                // An empty entry ends the check with a warning and nothing is written to the
                // registry.
                if (licencia.Length == 0)
                {
                    MessageBox.Show(StringTable.Text156(), StringTable.Text33(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // A failed save has already shown the access-denied message.
                if (!LicenseValidator.SaveLicense(g, licencia))
                {
                    return false;
                }
                // The saved value is checked by the same comparison used at startup.
                if (this.IsRegistered(g, text))
                {
                    MessageBox.Show(StringTable.Text157(), StringTable.Text33(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                // A wrong license is removed again after IsRegistered has shown its mismatch
                // warning, so the next run prompts again instead of finding the bad value.
                LicenseValidator.DeleteLicense(g);
                return false;
            }
        }

        /// <summary>
        /// A missing value returns false silently; a value that differs shows a warning with the
        /// display key before returning false.
        /// </summary>
        private bool IsRegistered(string g, string h)
        {
            string text = LicenseValidator.ReadStoredLicense(g);
            if (text.Length == 0)
            {
                return false;
            }
            if (text == LicenseValidator.EncryptForCompare(h))
            {
                return true;
            }
            MessageBox.Show(StringTable.Text158() + LicenseValidator.EncryptForDisplay(h) + StringTable.Text159(), StringTable.Text33(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// Always reads the 64-bit registry view whatever the process bitness; a missing key or
        /// value, or any error, gives an empty string, and then the request key is just the
        /// upper-cased name.
        /// </summary>
        public string ReadRegistryInstallPath()
        {
            try
            {
                using (RegistryKey rk = RegistryKey.OpenBaseKey(
                    RegistryHive.LocalMachine, RegistryView.Registry64))
                using (RegistryKey sv = rk.OpenSubKey(StringTable.Text160()))
                {
                    return sv?.GetValue(StringTable.Text161())?.ToString() ?? string.Empty;
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        private string BuildRequestKey(string g)
        {
            return this.ReadRegistryInstallPath() + g.ToUpperInvariant();
        }

        private static string ReadStoredLicense(string g)
        {
            try
            {
                using (RegistryKey rk = RegistryKey.OpenBaseKey(
                    RegistryHive.LocalMachine, RegistryView.Registry64))
                using (RegistryKey sv = rk.OpenSubKey(StringTable.Text162()))
                {
                    // The stored license is a value named after the name passed in, not after the
                    // upper-cased form.
                    return sv?.GetValue(g)?.ToString() ?? string.Empty;
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// CreateSubKey creates the key if needed and requires write access to HKEY_LOCAL_MACHINE;
        /// only access-denied and security exceptions are caught, and any other exception reaches
        /// the caller of CheckLicense.
        /// </summary>
        private static bool SaveLicense(string g, string h)
        {
            try
            {
                using (RegistryKey rk = RegistryKey.OpenBaseKey(
                    RegistryHive.LocalMachine, RegistryView.Registry64))
                using (RegistryKey sv = rk.CreateSubKey(StringTable.Text162()))
                {
                    sv.SetValue(g, h);
                    return true;
                }
            }
            catch (UnauthorizedAccessException)
            {
                LicenseValidator.ShowAccessDenied();
                return false;
            }
            catch (System.Security.SecurityException)
            {
                LicenseValidator.ShowAccessDenied();
                return false;
            }
        }

        private static void DeleteLicense(string g)
        {
            try
            {
                using (RegistryKey rk = RegistryKey.OpenBaseKey(
                    RegistryHive.LocalMachine, RegistryView.Registry64))
                using (RegistryKey sv = rk.OpenSubKey(StringTable.Text162(), writable: true))
                {
                    // A missing key or value is not an error, and every exception is swallowed.
                    sv?.DeleteValue(g, throwOnMissingValue: false);
                }
            }
            catch { }
        }

        private static void ShowAccessDenied()
        {
            MessageBox.Show(StringTable.Text163(), StringTable.Text33(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Cifrado TripleDES de la LLAVE que se muestra al operador.
        /// </summary>
        private static string EncryptForDisplay(string g)
        {
            // Empty input gives an empty string without encrypting.
            if (string.IsNullOrEmpty(g)) return string.Empty;

            using (var des = TripleDES.Create())
            using (var ms = new MemoryStream())
            using (var cs = new CryptoStream(ms,
                des.CreateEncryptor(_KEY1, _IV1), CryptoStreamMode.Write))
            using (var sw = new StreamWriter(cs, Encoding.UTF8))
            {
                // The writer is flushed into the crypto stream, then FlushFinalBlock writes the
                // padded last block; both must happen before the buffer is read, because disposal
                // comes too late.
                sw.Write(g);
                sw.Flush();
                cs.FlushFinalBlock();
                // GetBuffer can be longer than the data, so only Length bytes are encoded; with
                // TripleDES's 8-byte blocks, for example, 13 input bytes become 16 and then 24
                // Base64 characters.
                return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
            }
        }

        /// <summary>
        /// Cifrado TripleDES con la segunda clave, comparado con el valor
        /// guardado en el registry.
        /// </summary>
        private static string EncryptForCompare(string g)
        {
            // The key and IV are fixed, so the same input always gives the same text, which is
            // what lets the result be compared with the stored value.
            if (string.IsNullOrEmpty(g)) return string.Empty;

            using (var des = TripleDES.Create())
            using (var ms = new MemoryStream())
            using (var cs = new CryptoStream(ms,
                des.CreateEncryptor(_KEY2, _IV2), CryptoStreamMode.Write))
            using (var sw = new StreamWriter(cs, Encoding.UTF8))
            {
                sw.Write(g);
                sw.Flush();
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
            }
        }
    }
}