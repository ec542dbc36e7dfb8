/*
 * Holds fixed strings so callers share identical registry path and key names.
 */
namespace Biometrics;

internal static class RuntRegistryNames
{
    /// <summary>
    /// No hive prefix, so callers pick the root key.
    /// </summary>
    public const string RegistryPath = "SOFTWARE\\GALTATOR\\RUNT4";

    public const string BiographicsKey = "Biograficos";

    public const string FingerprintsKey = "Huellas";

    public const string PhotoKey = "Foto";

    public const string SignatureKey = "Firma";

    public const string ProductName = "iRunt";
}
