/*
 * Data holder for an authentication outcome: the result text, the fingerprint captures, the
 * scanner serial and two finger numbers kept as strings.
 */
using System;
using System.Collections.Generic;

namespace SOLVERIX.S20.Negocio.Entidades
{
    public class Autenticacion
    {
        #region Propiedades
        public String Resultado { get; set; }
        public List<Captura> Capturas { get; set; }
        public String SerialHuellero { get; set; }
        public String NumeroDedo1 { get; set; }
        public String NumeroDedo2 { get; set; }
        #endregion
    }
}
