/*
 * Appends timestamped diagnostic lines to a text file beside the assembly, but only when logging
 * is enabled. The base directory, the per-run file path and the on/off switch are each resolved
 * once, when the static class is first used. WriteLogEntry then checks the switch and appends
 * under a lock, swallowing every error so logging never interrupts the caller.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using App.Resources;

namespace Biometrics;

/// <summary>
/// Diagnóstico de enrolamiento de huellas.
/// Genera un archivo de log de diagnóstico al lado del ensamblado.
/// </summary>
internal static class DiagnosticLog
{
    // ------- Interruptor global del diagnóstico -------
    // true  = escribe en log.
    // Activación externa: variable de entorno DIAG_HUELLAS=1
    // o archivo diagnostico_huellas.config al lado del ensamblado.
    private const bool DIAGNOSTICO_HABILITADO_POR_DEFECTO = false;

    private const string NOMBRE_SUBCARPETA_LOG = "diagnostico_huellas";
    private const string NOMBRE_ARCHIVO_CONFIG = "diagnostico_huellas.config";
    private const string SUFIJO_ARCHIVO_LOG = "GALTATOR_BIOLOG";

    private static readonly object _candado = new();
    /// <summary>
    /// Static initializers run in textual order, so this must stay above the file path and the
    /// switch, which both read it; placed below them, it would still be null when they run.
    /// </summary>
    private static readonly string _directorioInicio = ObtenerDirectorioBase();
    private static readonly string _rutaArchivo = GenerarRutaArchivo();

    /// <summary>
    /// Not readonly, so code may switch logging on or off at runtime; WriteLogEntry rereads it on
    /// every call.
    /// </summary>
    internal static bool LoggingEnabled = ResolverDiagnosticoHabilitado();

    /// <summary>
    /// Directorio donde se escribe el log de diagnóstico.
    /// </summary>
    internal static string GetLogDirectory()
    {
        return _directorioInicio;
    }

    /// <summary>
    /// Directorio base resuelto desde la DLL.
    /// </summary>
    private static string ObtenerDirectorioBase()
    {
        try
        {
            // Location is an empty string for an assembly loaded from bytes, which reaches the
            // fallback below without any exception.
            var ubicacionDll = typeof(DiagnosticLog).Assembly.Location;
            if (!string.IsNullOrEmpty(ubicacionDll))
            {
                var directorio = Path.GetDirectoryName(ubicacionDll);
                if (!string.IsNullOrEmpty(directorio))
                    return directorio;
            }
        }
        catch (Exception)
        {
            // Si la DLL está cargada desde stream o memoria, recurrimos al directorio base
            // de ejecución para evitar escribir en un path inesperado.
        }

        return AppContext.BaseDirectory;
    }

    private static string GenerarRutaArchivo()
    {
        // Taken once at type initialization, so every entry of one process lands in the same file
        // and each new run starts its own file.
        var marca = DateTime.Now.ToString("yyyyMMdd_HHmmss");
        var archivo = $"diagnostico_huellas_{marca}_GALTATOR_BIOLOG.txt";
        return Path.Combine(_directorioInicio, archivo);
    }

    private static bool ResolverDiagnosticoHabilitado()
    {
        try
        {
            // 1) Variable de entorno
            var env = Environment.GetEnvironmentVariable("DIAG_HUELLAS");
            // A non-blank variable wins outright: an unrecognised value such as "maybe" gives
            // false, and the config file is never read.
            if (!string.IsNullOrWhiteSpace(env))
                return EsValorTrue(env, false);

            // 2) Archivo al lado de la DLL
            var rutaConfig = Path.Combine(_directorioInicio, NOMBRE_ARCHIVO_CONFIG);
            if (File.Exists(rutaConfig))
            {
                var valor = File.ReadAllText(rutaConfig);
                return EsValorTrue(valor, false);
            }
        }
        catch (Exception)
        {
            // No bloqueamos el flujo por errores de lectura de configuración.
        }

        return DIAGNOSTICO_HABILITADO_POR_DEFECTO;
    }

    private static bool EsValorTrue(string? valor, bool valorPorDefecto)
    {
        if (string.IsNullOrWhiteSpace(valor))
            return valorPorDefecto;

        // Mapping CR to LF splits CRLF, LF and lone CR endings alike; blank and comment lines are
        // skipped, and the first line holding a recognised value decides.
        var lineas = valor.Replace("\r", "\n").Split('\n');
        foreach (var lineaOriginal in lineas)
        {
            var linea = lineaOriginal.Trim();
            if (linea.Length == 0
                || linea.StartsWith("'", StringComparison.Ordinal)
                || linea.StartsWith("//", StringComparison.Ordinal)
                || linea.StartsWith("#", StringComparison.Ordinal))
            {
                continue;
            }

            // Soporta key=value (texto plano) o el valor prefijado con `=` en una línea.
            var idx = linea.IndexOf('=');
            // Text after the first '=' is kept only when something follows it: "enabled = Sí"
            // becomes "sí" (true), while a line ending in '=' is tested whole.
            if (idx >= 0 && idx < linea.Length - 1)
                linea = linea.Substring(idx + 1);

            var normal = linea.Trim().ToLowerInvariant();
            switch (normal)
            {
                case "1":
                case "true":
                case "yes":
                case "sí":
                case "si":
                case "on":
                    return true;
                case "0":
                case "false":
                case "no":
                case "off":
                    return false;
            }

            // Lines matching none of the literals are checked against four StringTable entries,
            // the first two enabling and the last two disabling; otherwise the next line is tried.
            if (normal == StringTable.Text17() || normal == StringTable.Text19())
                return true;
            if (normal == StringTable.Text20() || normal == StringTable.Text21())
                return false;
        }

        return valorPorDefecto;
    }

    internal static void WriteLogEntry(string contexto, string mensaje)
    {
        if (!LoggingEnabled)
            return;

        try
        {
            // Line shape: bracketed local time to the millisecond, the managed thread id padded to
            // four digits (thread 7 shows as 0007), the context, then the message.
            var linea = $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}] [{Environment.CurrentManagedThreadId:D4}] [{contexto}] {mensaje}";
            lock (_candado)
            {
                File.AppendAllText(_rutaArchivo, linea + Environment.NewLine, Encoding.UTF8);
            }
        }
        catch
        {
            // Protección operativa: el log nunca rompe el flujo de login.
        }
    }
}
