/*
 * SerialReader gathers bytes from a serial port into one buffer and hands each
 * complete frame to the registered handlers on a thread-pool thread. A frame ends when the buffer
 * reaches the expected length, or when the line stays quiet for 300 ms; the data event and the
 * timer share one lock around the buffer.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Timers;

namespace Biometrics
{
    internal class SerialReader
    {
        private SerialPort _puerto;
        private readonly MemoryStream _acumulado = new(2048);
        private readonly object _candado = new();
        /// <summary>
        /// One-shot idle timer, restarted on every chunk, so it measures 300 ms of silence after
        /// the last byte rather than from the first.
        /// </summary>
        private readonly System.Timers.Timer _temporizador = new(300d);
        /// <summary>
        /// Null turns off the length trigger, so frames end only on the idle timeout.
        /// </summary>
        private int? _longitudEsperada = 0x213; // 531
        /// <summary>
        /// On timeout, a buffer shorter than this is discarded instead of delivered; the default of
        /// 1 delivers any non-empty remainder.
        /// </summary>
        private int _longitudMinima = 1;
        private Action<byte[]>? _alRecibirTrama;

        public int? GetExpectedLength() => _longitudEsperada;

        public void SetExpectedLength(int? longitud) => _longitudEsperada = longitud;

        public int GetMinimumLength() => _longitudMinima;

        public void SetMinimumLength(int longitud) => _longitudMinima = longitud;

        /// <summary>
        /// Handlers are multicast, so adding the same delegate twice makes it run twice per frame.
        /// </summary>
        public void AddDataReceived(Action<byte[]> manejador) => _alRecibirTrama += manejador;

        public void RemoveDataReceived(Action<byte[]> manejador) => _alRecibirTrama -= manejador;

        public SerialReader()
        {
            _temporizador.AutoReset = false;
            _temporizador.Elapsed += GestionarTimeout;
        }

        public bool Open(string puerto, int baud = 9600, Parity paridad = Parity.None, int bits = 8, StopBits stopBits = StopBits.One, Handshake handshake = Handshake.None)
        {
            try
            {
                // Closing first releases any port a previous Open left behind, so Open can be
                // called again to switch ports.
                Close();
                _puerto = new SerialPort(puerto, baud, paridad, bits, stopBits)
                {
                    Handshake = handshake,
                    ReadTimeout = 500,
                    WriteTimeout = 500
                };
                _puerto.DataReceived += AlRecibirDatos;
                _puerto.Open();
                lock (_candado)
                {
                    // Drops leftovers from an earlier connection so they cannot prefix the first
                    // new frame.
                    _acumulado.SetLength(0);
                }
                // Reiniciar el timer por si timeout quedó pendiente de la desconexión anterior.
                _temporizador.Stop();
                return true;
            }
            catch
            {
                // A failed open leaves no port at all, and the caller only sees false.
                Close();
                return false;
            }
        }

        public bool Close()
        {
            try
            {
                _temporizador.Stop();
                if (_puerto is not null)
                {
                    try
                    {
                        // Unhooked before closing so no late DataReceived call reads from a port
                        // that is being torn down.
                        _puerto.DataReceived -= AlRecibirDatos;
                    }
                    catch
                    {
                        // El puerto ya estaba fuera de un delegate activo; continuamos con el cierre.
                    }
                    if (_puerto.IsOpen)
                    {
                        _puerto.Close();
                    }
                    _puerto.Dispose();
                }
            }
            catch
            {
                // Proteccion operativa: evitar excepciones en limpieza del puerto.
            }
            finally
            {
                _puerto = null;
                lock (_candado)
                {
                    _acumulado.SetLength(0);
                }
            }
            // Always returns true: failures during cleanup are swallowed, and the port and buffer
            // are reset regardless.
            return true;
        }

        private void AlRecibirDatos(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                if (_puerto is null || !_puerto.IsOpen)
                {
                    return;
                }
                // Reads only what is buffered right now; bytes arriving later raise another
                // DataReceived.
                int disponibles = _puerto.BytesToRead;
                if (disponibles <= 0)
                {
                    return;
                }
                byte[] temporal = new byte[disponibles];
                int leidos = _puerto.Read(temporal, 0, temporal.Length);
                if (leidos <= 0)
                {
                    return;
                }
                lock (_candado)
                {
                    _acumulado.Write(temporal, 0, leidos);
                    // With the default of 531, chunks of 300 and 231 bytes deliver one 531-byte
                    // frame at once. A single 600-byte chunk is delivered whole, so a frame can
                    // exceed the expected length.
                    if (_longitudEsperada is not null && _acumulado.Length >= _longitudEsperada)
                    {
                        ProcesarAcumulado();
                        return;
                    }
                    _temporizador.Stop();
                    // Stop then Start re-arms the one-shot timer from zero. If only the 300-byte
                    // chunk ever arrives, the timeout later delivers those 300 bytes as a frame.
                    _temporizador.Start();
                }
            }
            catch
            {
                // Errores de puerto/dispositivo se controlan por timeout o desconexión.
            }
        }

        private void GestionarTimeout(object? sender, ElapsedEventArgs e)
        {
            lock (_candado)
            {
                // Runs on a timer thread, so it takes the same lock as the data handler before
                // judging the buffer.
                if (_acumulado.Length >= GetMinimumLength())
                {
                    ProcesarAcumulado();
                    return;
                }
                _acumulado.SetLength(0);
            }
        }

        /// <summary>
        /// Called only while the lock is held; copying and clearing inside it keeps a frame from
        /// mixing with bytes that arrive next.
        /// </summary>
        private void ProcesarAcumulado()
        {
            byte[] datos = _acumulado.ToArray();
            _acumulado.SetLength(0);
            if (datos.Length == 0)
            {
                return;
            }
            // Handlers run outside the lock on pool threads, so a slow consumer never blocks the
            // serial event, and two frames can be handled at the same time.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    _alRecibirTrama?.Invoke(datos);
                }
                catch
                {
                    // Seguridad operativa: un fallo del consumidor no detiene la lectura del dispositivo.
                }
            });
        }
    }
}
