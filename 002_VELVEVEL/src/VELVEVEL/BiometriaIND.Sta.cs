/*
 * The other part of BiometriaIND: runs each public operation's work on an STA thread, as Windows
 * Forms and the device controls need, and hands back its value.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace VELVEVEL
{
    public partial class BiometriaIND
    {
        /// <summary>
        /// On an STA caller the work runs in place; otherwise on a new STA thread that the caller
        /// waits for. An exception from the work is thrown again to the caller as it was.
        /// </summary>
        private static T EjecutarEnStaInterna<T>(Func<T> trabajo)
        {
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                return trabajo();
            }
            T resultado = default(T);
            ExceptionDispatchInfo error = null;
            var hilo = new Thread(() =>
            {
                try { resultado = trabajo(); }
                catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
            });
            hilo.SetApartmentState(ApartmentState.STA);
            hilo.Start();
            hilo.Join();
            error?.Throw();
            return resultado;
        }
    }
}
