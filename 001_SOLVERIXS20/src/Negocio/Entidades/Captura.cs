/*
 * A single fingerprint capture: finger number, quality, raw template bytes and the image held as a
 * string.
 */
using System;

namespace SOLVERIX.S20.Negocio.Entidades
{
    public class Captura
    {
        #region Propiedades
        public int NumeroDedo { get; set; }
        public int Calidad { get; set; }
        public byte[] Template { get; set; }
        public String Imagen { get; set; }

        #endregion
    }
}
