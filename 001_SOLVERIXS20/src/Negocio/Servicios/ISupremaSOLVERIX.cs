/*
 * Contract for the fingerprint component. Autenticar_Ciudadano and Enrolar return SecureString,
 * and Enrolar also takes SecureString input. ValidarDispositivo returns a bool about the device,
 * and read-only strings expose BC2D, FIRMA, FOTO, two fingerprints and a template.
 */
using System;
using System.Security;
using eSign3;

using Com.Suprema;

using SOLVERIX.S20.Ayudantes.Utilidades;
using SOLVERIX.S20.Configuraciones;
using SOLVERIX.S20.Configuraciones.Entidades;
using SOLVERIX.S20.Configuraciones.Entidades.Enumeraciones;
using SOLVERIX.S20.Integracion.Registro;
using SOLVERIX.S20.Integracion.Servicios;
using SOLVERIX.S20.Negocio.Servicios;
using SOLVERIX.S20.Integracion.Entidades.Enumeraciones;

namespace SOLVERIX.S20.Negocio.Servicios
{
    public interface ISupremaSOLVERIX
    {
        String BC2D { get; }
        String FIRMA { get; }
        String FOTO { get; }
        String Huella1 { get; }
        String Huella2 { get; }
        String Template { get; }
        SecureString Autenticar_Ciudadano();
        SecureString Enrolar(SecureString INPUT);
        bool ValidarDispositivo();
    }
}
