/*
 * Holds the process-wide fingerprint engine.
 * BiometricService builds one NBiometricClient under a lock on first use: it installs exception
 * handlers that only log, loads and obtains the Neurotec license, reads the image binarization and
 * liveness settings, then initializes a device manager limited to finger scanners and the client
 * itself; later calls only log and reuse that client. ReinitializeDevices and CancelOperation take
 * the same lock and act on that one client.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Neurotec.Biometrics;
using Neurotec.Biometrics.Client;
using Neurotec.Devices;
using Neurotec.Licensing;
using App.Resources;

namespace Biometrics
{
    /// <summary>
    /// Helper estático con la instancia única del motor biométrico
    /// Neurotec y la configuración de binarizado y liveness compartida
    /// por todo el ensamblado.
    ///
    ///   - Un único cliente global, protegido por un lock.
    ///   - Cancel() silencioso para limpiar operaciones biométricas en vuelo.
    /// </summary>
    internal static class BiometricService
    {
        #region Configuración compartida

        private const string BinarizeEnvVar = "GALTATOR_BINARIZADA";
        private const bool DefaultBinarize = true;
        /// <summary>
        /// Liveness levels run from 1 to 5; out-of-range values fall back to 3.
        /// </summary>
        internal const int DefaultLivenessLevel = 3;
        internal const int MinLivenessLevel = 1;
        internal const int MaxLivenessLevel = 5;

        /// <summary>
        /// Current settings: set by SetBinarizeEnabled during initialization and by
        /// ConfigureLiveness after it applies a level to a client.
        /// </summary>
        private static bool _binarize = true;
        private static int _livenessLevel = 3;

        private const string LivenessEnvVar = "GALTATOR_LIVENESS";
        private const string LivenessConfigFile = "huella_viva.config";
        /// <summary>
        /// One lock serializes initialization, device reinitialization and cancellation on the
        /// shared client.
        /// </summary>
        private static readonly object _sync = new object();

        /// <summary>
        /// Searched in this order by ObtainLicense; the first path that exists is the only one
        /// read.
        /// </summary>
        private static readonly string[] LicensePaths = new string[]
        {
            System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                StringTable.Text152(),
                StringTable.Text153()),
            StringTable.Text154(),
        };

        #endregion

        private static NBiometricClient _client;
        private static bool _initialized = false;
        private static bool _ready = false;
        private static int _initCount = 0;
        /// <summary>
        /// Number of the initialization that built the current client, taken from _initCount and
        /// written into log entries to tell the runs apart.
        /// </summary>
        private static int _session = 0;
        private static bool _handlersInstalled = false;

        internal static bool IsReady()
        {
            // Becomes true only after both the device manager and the client have initialized
            // without throwing.
            return _ready;
        }

        internal static NBiometricClient GetClient()
        {
            // The first call builds the client, so license or device errors from initialization
            // reach the caller of GetClient.
            EnsureInitialized();
            return _client;
        }

        #region Instrumentación global

        /// <summary>
        /// Suscribe una sola vez manejadores globales de excepciones que
        /// sólo las registran en el log.
        /// </summary>
        private static void InstallExceptionHandlers()
        {
            // Runs at most once, because it is only called inside the lock in EnsureInitialized.
            if (_handlersInstalled) return;
            _handlersInstalled = true;

            // First-chance notifications fire for every exception thrown, including those later
            // swallowed by the empty catch blocks in this file, so each one shows up in the log;
            // newlines are replaced to keep each entry on one log line.
            AppDomain.CurrentDomain.FirstChanceException += (s, ev) =>
            {
                DiagnosticLog.WriteLogEntry(StringTable.CachedString724(), ev.Exception.GetType().FullName + StringTable.Text129() + ev.Exception.Message?.Replace(Environment.NewLine, StringTable.CachedString392()));
            };
            AppDomain.CurrentDomain.UnhandledException += (s, ev) =>
            {
                // ExceptionObject need not be an Exception, so the cast may give null and every
                // later access is null-conditional.
                var ex = ev.ExceptionObject as Exception;
                DiagnosticLog.WriteLogEntry(StringTable.CachedString725(), $"{StringTable.CachedString726()}{ev.IsTerminating}{StringTable.CachedString727()}{ex?.GetType().FullName}{StringTable.Text106()}{StringTable.CachedString728()}{ex?.Message?.Replace(Environment.NewLine, StringTable.CachedString392())}{StringTable.Text106()}{StringTable.CachedString729()}{ex?.StackTrace?.Replace(Environment.NewLine, StringTable.CachedString392())}");
            };
            // A failure to subscribe here is ignored, so the two AppDomain handlers stay in place.
            try
            {
                Application.ThreadException += (s, ev) =>
                {
                    DiagnosticLog.WriteLogEntry(StringTable.CachedString730(), $"{StringTable.CachedString731()}{ev.Exception.GetType().FullName}{StringTable.Text106()}{StringTable.CachedString728()}{ev.Exception.Message?.Replace(Environment.NewLine, StringTable.CachedString392())}{StringTable.Text106()}{StringTable.CachedString729()}{ev.Exception.StackTrace?.Replace(Environment.NewLine, StringTable.CachedString392())}");
                };
            }
            catch { }

            DiagnosticLog.WriteLogEntry(StringTable.Text107(), StringTable.Text108());
        }

        #endregion

        /// <summary>
        /// Inicializa el cliente global si aún no existe. Idempotente:
        ///
        /// - Si ya está inicializado, sólo lo registra en el log.
        /// - Obtiene la licencia, aplica binarizado y liveness e inicializa
        ///   el DeviceManager limitado a escáneres de huella.
        /// - Excluye cliente y DeviceManager de la finalización con
        ///   GC.SuppressFinalize.
        /// </summary>
        internal static void EnsureInitialized()
        {
            // The lock makes concurrent first callers build exactly one client.
            lock (_sync)
            {
                InstallExceptionHandlers();
                // A client that is already built is reused; this call only writes a log entry.
                if (_initialized && _client != null)
                {
                    DiagnosticLog.WriteLogEntry(StringTable.Text109(), StringTable.Text110() + _session + StringTable.Text111());
                    return;
                }
                // Any failure of the VELVEVEL.UserCam.Prewarm call is ignored and does not stop
                // initialization.
                try { VELVEVEL.UserCam.Prewarm(); } catch { }

                // Carga y obtiene la licencia Neurotec antes de crear el cliente.
                ObtainLicense();

                // Reached only after the license was obtained; if ObtainLicense throws, the
                // counter and flags stay as they were and the next call tries again. For example,
                // the first successful run has session 1.
                _session = ++_initCount;
                DiagnosticLog.WriteLogEntry(StringTable.Text109(), $"{StringTable.Text112()}{_session}{StringTable.Text106()}{StringTable.Text113()}{_initCount}{StringTable.Text114()}");

                // Read once per initialization and stored, so GetBinarizeEnabled reports the value
                // the client was built with.
                bool binarizar = ReadBinarizeSetting();
                SetBinarizeEnabled(binarizar);
                DiagnosticLog.WriteLogEntry(StringTable.Text109(), $"{StringTable.Text115()}{binarizar}{StringTable.Text106()}{StringTable.Text116()}{StringTable.Text117()}{StringTable.Text118()}");

                // Capture operations on this client time out after 10 seconds. A client left by a
                // failed attempt is released before it is replaced.
                _client?.Dispose();
                _client = new NBiometricClient
                {
                    UseDeviceManager = true,
                    BiometricTypes = NBiometricType.Finger,
                    FingersReturnBinarizedImage = binarizar,
                    Timeout = TimeSpan.FromMilliseconds(10000),
                };
                // Liveness is applied before Initialize, using the level from the environment
                // variable, the file or the default.
                ConfigureLiveness(_client, LoadLivenessLevel());
                var deviceManager = _client.DeviceManager;
                // The device types are set before the device manager initializes, so only finger
                // scanners are enumerated.
                deviceManager.DeviceTypes = NDeviceType.FingerScanner;
                deviceManager.Initialize();
                _client.Initialize();
                // If either Initialize call throws, _initialized stays false and the next
                // EnsureInitialized builds a new client in place of this one.
                _ready = true;

                // The finalizers of the client and device manager will not run; the static field
                // keeps the client reachable for the life of the process.
                GC.SuppressFinalize(_client);
                try { GC.SuppressFinalize(deviceManager); } catch { }

                _initialized = true;
            }
        }

        /// <summary>
        /// Lee si el binarizado está activado. Default: true.
        /// </summary>
        private static bool ReadBinarizeSetting()
        {
            try
            {
                // The variable name comes from the string table; the same name is written in the
                // log entry during initialization.
                var envVal = Environment.GetEnvironmentVariable(StringTable.Text117());
                if (!string.IsNullOrWhiteSpace(envVal))
                {
                    // Trimmed and lower-cased, so case and surrounding spaces make no difference:
                    // "1" enables and "0" disables, and the other accepted words come from the
                    // string table.
                    var v = envVal.Trim().ToLowerInvariant();
                    if (v == "1" || v == StringTable.Text10() || v == StringTable.Text11() || v == StringTable.Text12()
                        || v == StringTable.Text13() || v == StringTable.Text15())
                    {
                        return true;
                    }
                    if (v == "0" || v == StringTable.Text19() || v == StringTable.Text14() || v == StringTable.Text16())
                    {
                        return false;
                    }
                }
            }
            catch { }
            // Sin valor reconocido queda habilitado.
            return true;
        }

        public static bool GetBinarizeEnabled()
        {
            return _binarize;
        }

        private static void SetBinarizeEnabled(bool enabled)
        {
            _binarize = enabled;
        }

        internal static int GetLivenessLevel()
        {
            return _livenessLevel;
        }

        private static void SetLivenessLevel(int level)
        {
            _livenessLevel = level;
        }

        /// <summary>
        /// Liveness threshold for the current level; for example, level 4 gives 65.
        /// </summary>
        internal static int GetConfidenceThreshold()
        {
            return ThresholdForLevel(GetLivenessLevel());
        }

        /// <summary>
        /// Mapping: 1 gives 20, 2 gives 35, 4 gives 65, 5 gives 80, and 3 or any other value gives
        /// 50. For example, 7 gives 50.
        /// </summary>
        private static byte ThresholdForLevel(int level)
        {
            switch (level)
            {
                case 1:
                    return 20;
                case 2:
                    return 35;
                case 4:
                    return 65;
                case 5:
                    return 80;
                default:
                    return 50;
            }
        }

        /// <summary>
        /// Aplica el nivel de detección de liveness al engine biométrico.
        /// Idempotente. Loggea el threshold traducido + nivel actual.
        /// </summary>
        internal static void ConfigureLiveness(NBiometricClient client, int level)
        {
            if (client == null) return;
            // For example, a level of 0 or 9 becomes 3, which maps to a threshold of 50.
            if (level < 1 || level > 5) level = DefaultLivenessLevel;
            try
            {
                var threshold = ThresholdForLevel(level);
                client.FingersDetectLiveness = true;
                client.FingersLivenessConfidenceThreshold = threshold;
                // The level is stored only after both client properties were set; if setting them
                // throws, the old level stays, the error is only logged and nothing is thrown to
                // the caller.
                SetLivenessLevel(level);
                DiagnosticLog.WriteLogEntry(StringTable.Text119(), StringTable.Text120() + level + StringTable.Text121() + threshold + StringTable.Text122() + StringTable.Text123() + StringTable.Text124() + StringTable.Text125() + StringTable.Text126() + StringTable.Text127());
            }
            catch (Exception ex)
            {
                DiagnosticLog.WriteLogEntry(StringTable.Text119(), StringTable.Text128() + level + StringTable.Text129() + ex.GetType().Name + StringTable.Text129() + ex.Message);
            }
        }

        /// <summary>
        /// Determina el nivel de liveness efectivo. Precedencia:
        ///   1. Variable de entorno cuando normaliza a 1..5.
        ///   2. Archivo de configuración en la carpeta de logs.
        ///   3. Default = 3.
        /// </summary>
        internal static int LoadLivenessLevel()
        {
            try
            {
                var rawEnv = Environment.GetEnvironmentVariable(StringTable.Text124());
                // The environment value wins only if it parses; an unparseable value falls through
                // to the file.
                if (TryParseLevel(rawEnv, out var fromEnv)) return fromEnv;
            }
            catch { }
            try
            {
                // The file lives in the log directory, and its name comes from the string table.
                var path = System.IO.Path.Combine(DiagnosticLog.GetLogDirectory(), StringTable.Text126());
                if (System.IO.File.Exists(path))
                {
                    var raw = System.IO.File.ReadAllText(path);
                    if (TryParseLevel(raw, out var fromFile)) return fromFile;
                }
            }
            catch { }
            // Reached when neither source gives a level 1 to 5, or when both reads fail.
            return DefaultLivenessLevel;
        }

        /// <summary>
        /// Parsea un valor raw buscando un nivel 1..5 línea por línea.
        /// Devuelve false si nada se pudo parsear.
        /// </summary>
        private static bool TryParseLevel(string raw, out int level)
        {
            // The out value is 3 even when the method returns false.
            level = DefaultLivenessLevel;
            if (string.IsNullOrWhiteSpace(raw)) return false;
            // The text goes through a string-table replacement and is split on '\n'; lines are
            // checked in order and the first one that yields a level wins.
            var lines = raw.Replace(StringTable.Text5(), StringTable.Text6()).Split('\n');
            foreach (var line in lines)
            {
                var s = line.Trim();
                // Empty lines and lines that start with any of three string-table prefixes are
                // skipped.
                if (s.Length == 0 || s.StartsWith(StringTable.Text7()) || s.StartsWith(StringTable.Text8()) || s.StartsWith(StringTable.Text9())) continue;
                var eq = s.IndexOf('=');
                // In a key=value line only the part after the first '=' is kept, so "level=4"
                // gives "4"; a line that ends in '=' is kept whole.
                if (eq >= 0 && eq < s.Length - 1) s = s.Substring(eq + 1);
                var lower = s.Trim().ToLowerInvariant();
                if (lower == StringTable.Text130() || lower == StringTable.Text131()) { level = 1; return true; }
                if (lower == StringTable.Text133() || lower == StringTable.Text136()) { level = 2; return true; }
                if (lower == StringTable.Text137() || lower == StringTable.Text138()) { level = 3; return true; }
                if (lower == StringTable.Text134() || lower == StringTable.Text135()) { level = 4; return true; }
                if (lower == StringTable.Text132() || lower == StringTable.Text139()) { level = 5; return true; }
                // A number outside 1 to 5, such as "7", does not stop the scan; the next line is
                // tried.
                if (int.TryParse(lower, out var n) && n >= 1 && n <= 5)
                {
                    level = n; return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Carga el primer archivo de licencia Neurotec encontrado y obtiene
        /// la licencia activa para el motor biométrico. Lanza
        /// InvalidOperationException si no se puede obtener.
        /// </summary>
        private static void ObtainLicense()
        {
            // Only the first existing file is read; a file that is empty or holds only whitespace
            // is read but not added.
            string licenseData = null;
            foreach (var path in LicensePaths)
            {
                if (File.Exists(path))
                {
                    licenseData = File.ReadAllText(path);
                    break;
                }
            }

            // Cargar el contenido en memoria para que NLicense.Obtain()
            // lo encuentre vía NLicense.Add.
            if (!string.IsNullOrWhiteSpace(licenseData))
            {
                // Adds the license text to the licensing system before Obtain is called.
                NLicense.Add(licenseData);
            }

            // Obtener la licencia activa para el motor biométrico.
            if (!NLicense.Obtain(StringTable.Text140(), 5000, StringTable.Text141()))
            {
                // The message differs depending on whether a file was read; a whitespace-only file
                // counts as read here even though it was not added.
                throw new InvalidOperationException(
                    StringTable.Text142() + StringTable.Text141() + StringTable.Text143() + StringTable.Text144() +
                    (licenseData != null ? StringTable.Text146() : StringTable.Text145()));
            }
        }

        #region Operaciones periódicas gravosas

        /// <summary>
        /// Reinicializa el DeviceManager del cliente global, si existe.
        /// </summary>
        internal static void ReinitializeDevices()
        {
            // Runs under the same lock as initialization; before the first EnsureInitialized it
            // only logs and returns without creating a client.
            lock (_sync)
            {
                DiagnosticLog.WriteLogEntry(StringTable.Text147(), $"{StringTable.Text148()}{_session}{StringTable.Text149()}{_client != null}");
                if (_client == null) return;
                _client.DeviceManager.Initialize();
            }
        }

        /// <summary>
        /// Cancela en silencio cualquier operación biométrica en vuelo del
        /// cliente global, sin liberarlo.
        /// </summary>
        internal static void CancelOperation()
        {
            // Nothing happens when no client exists, and any exception from Cancel is swallowed;
            // the client stays usable afterwards.
            lock (_sync)
            {
                DiagnosticLog.WriteLogEntry(StringTable.Text150(), $"{StringTable.Text148()}{_session}{StringTable.Text149()}{_client != null}{StringTable.Text106()}{StringTable.Text151()}");
                try
                {
                    _client?.Cancel();
                }
                catch { }
            }
        }

        #endregion
    }
}
