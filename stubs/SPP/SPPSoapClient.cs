/*
 * Stand-in for the licence web service's client (SOLVERIX.S20.ReferenciaServicioSPP.SPPSoapClient).
 * A licence server: it always refuses. It opens no connection; its answer is computed from the
 * tokens it is sent: the pattern token and the public token come back as sent (so they check),
 * and the verdict is a hash that is never the licensed one.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;

namespace SOLVERIX.S20.ReferenciaServicioSPP
{
    public class SPPSoapClient
    {
        public SPPSoapClient(Binding binding, EndpointAddress remoteAddress)
        {
            Endpoint = remoteAddress;
        }

        public EndpointAddress Endpoint { get; }

        /// <summary>[0] veredicto (rechazo), [1] token patrón, [2] token público.</summary>
        public List<string> VFL(string idHuelleroCifrado, string tokenPatron, string tokenPublico)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.ASCII.GetBytes("rechazado" + idHuelleroCifrado + tokenPublico));
                var veredicto = new StringBuilder();
                foreach (var b in hash) veredicto.Append(b.ToString("x2"));
                return new List<string> { veredicto.ToString(), tokenPatron, tokenPublico };
            }
        }
    }
}
