/*
 * Stand-in for Suprema's matcher (Suprema.UFMatcher, UFM_STATUS): compares two ISO 19794-2
 * records with Stubs.Comun.RegistroIso19794 at the security level set.
 */
using Stubs.Comun;

namespace Suprema
{
    public enum UFM_STATUS
    {
        OK = 0,
        ERROR = -1,
        ERR_INVALID_PARAMETERS = -2
    }

    public class UFMatcher
    {
        /// <summary>
        /// Ignored in this stub, whose Verify always reads ISO 19794-2 records whatever template
        /// type is set.
        /// </summary>
        public int nTemplateType { get; set; }
        public int SecurityLevel { get; set; } = 4;
        public bool FastMode { get; set; }
        public UFM_STATUS InitResult { get; } = UFM_STATUS.OK;

        public UFM_STATUS Verify(byte[] template1, int tamanho1, byte[] template2, int tamanho2, out bool verificado)
        {
            verificado = false;
            if (template1 == null || template2 == null || tamanho1 < 28 || tamanho2 < 28)
                return UFM_STATUS.ERR_INVALID_PARAMETERS;
            verificado = RegistroIso19794.Coinciden(template1, template2, SecurityLevel);
            return UFM_STATUS.OK;
        }
    }
}
