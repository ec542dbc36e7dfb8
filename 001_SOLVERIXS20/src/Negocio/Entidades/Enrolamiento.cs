/*
 * Holds the outcome of one enrollment session as plain strings plus a list of captures, with no
 * validation of its own. EnrolamientoPresentador copies every property from the capture form's
 * view into a new instance.
 */
using System;
using System.Collections.Generic;

namespace SOLVERIX.S20.Negocio.Entidades
{
    public class Enrolamiento
    {
        #region Propiedades
        public String Resultado { get; set; }
        /// <summary>
        /// Never null when built by EnrolamientoPresentador, which puts an empty list in its place.
        /// </summary>
        public List<Captura> Capturas { get; set; }
        public String SerialHuellero { get; set; }
        public String NumeroDedo1 { get; set; }
        public String NumeroDedo2 { get; set; }
        public String Firma { get; set; }
        public String BC2D { get; set; }
        public String Foto { get; set; }
        public String Documento { get; set; }
        public String Nombre1 { get; set; }
        public String Nombre2 { get; set; }
        public String Apellido1 { get; set; }
        public String Apellido2 { get; set; }
        public String FechaNacimiento { get; set; }
        public String Sexo { get; set; }
        public String RH { get; set; }
        #endregion
    }
}
