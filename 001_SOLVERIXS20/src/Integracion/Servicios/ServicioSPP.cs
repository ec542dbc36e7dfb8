/*
 * Checks a scanner's licence against a SOAP service, trying five configured endpoints in order.
 * The scanner id is encrypted with SecurityUtils.Cifrar and sent along with a fresh pattern/public
 * token pair, and the first endpoint that returns a non-empty list ends the loop. Element 1 of the
 * reply must be the pattern for element 2, and element 0 must then satisfy ValidarRespuesta for
 * that same token. The method returns 1 when both checks pass, 0 when only the pattern passes, and
 * -1 when the pattern fails or anything throws.
 */
using System;
using System.Collections.Generic;
using SOLVERIX.S20.Ayudantes.Utilidades;
using SOLVERIX.S20.Configuraciones;
using SOLVERIX.S20.Configuraciones.Entidades.Enumeraciones;
using SOLVERIX.S20.Integracion.Registro;

namespace SOLVERIX.S20.Integracion.Servicios
{
    public class ServicioSPP
    {
        /// <summary>
        /// Permite validar el licenciamiento del huellero que se esta utilizando para la aplicacion actual.
        /// </summary>
        /// <param name="idHuellero"></param>
        /// <returns></returns>
        public static int ValidarSPP(String idHuellero)
        {
            int Result = -1;
            try
            {
                #region Se seleccionan las direcciones a las que se realizara la comunicación

                List<String> EndpointsActuales = new List<String>();

                // Order matters: ep1 is tried first, and later endpoints are tried only if earlier
                // ones throw or return an empty reply.
                EndpointsActuales.Add(Properties.Settings.Default.ep1);
                EndpointsActuales.Add(Properties.Settings.Default.ep2);
                EndpointsActuales.Add(Properties.Settings.Default.ep3);
                EndpointsActuales.Add(Properties.Settings.Default.ep4);
                EndpointsActuales.Add(Properties.Settings.Default.ep5);

                #endregion



                #region Se generan los tokens de seguridad para la validación

                String tokenPatron;
                String tokenEnvio;
                SecurityUtils.CrearTokenPatron(out tokenPatron, out tokenEnvio);


                Dictionary<String, String> PostDatos = new Dictionary<string, string>();
                // Only p1 is encrypted; p2 and p3 are hex MD5 strings sent unchanged.
                PostDatos.Add("p1", SecurityUtils.Cifrar(idHuellero));
                PostDatos.Add("p2", tokenPatron);
                PostDatos.Add("p3", tokenEnvio);



                #endregion

                //Se inicializa en null
                List<String> RespServ = null;

                foreach (var unEndpoint in EndpointsActuales)
                {
                    // An exception from one endpoint is swallowed so that the next endpoint is
                    // tried.
                    try
                    {
                        var cliente = new SOLVERIX.S20.ReferenciaServicioSPP.SPPSoapClient(new System.ServiceModel.BasicHttpBinding(), new System.ServiceModel.EndpointAddress(unEndpoint));
                        RespServ = cliente.VFL(PostDatos["p1"], PostDatos["p2"], PostDatos["p3"]);

                        if (RespServ != null && RespServ.Count > 0)
                            break;

                    }
                    catch (Exception)
                    {

                    }
                }

                // Both checks use element 2 as the public token. A null list or one with fewer
                // than 3 entries throws here, and the outer catch turns that into -1.
                if (SecurityUtils.ValidarTokens(RespServ[1], RespServ[2]))
                {
                    if (SecurityUtils.ValidarRespuesta(RespServ[0], RespServ[2]))
                    {
                        Result = 1;
                    }
                    else
                        Result = 0;
                }

            }
            catch (Exception)
            {
                Result = -1;
            }

            return Result;
        }
    }
}
