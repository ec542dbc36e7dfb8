/*
 * Performs the one-time discovery of the fingerprint scanner. It initializes the shared biometric
 * service off the UI thread, takes its client and device manager, polls until devices appear, and
 * registers the first NFScanner in both _scanner and the client. After success,
 * _hasDeviceRegistered makes later calls return at once, and _inicializando makes overlapping
 * calls return without waiting. Failures are reported through MensajeUI and events rather than
 * thrown.
 */
namespace VELVEVEL;

using global::Biometrics;
using global::App.Resources;

using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
// NeuroTec SDK
using Neurotec.Biometrics;
using Neurotec.Biometrics.Client;
using Neurotec.Devices;
using Neurotec.Drawing;
using Neurotec.Images;
using Neurotec.Licensing;
using Neurotec.Media;
using System.Runtime.CompilerServices;

public partial class UserBio : UserControl
{

  /// <summary>
  /// Busca el lector de huella en NTech y lo inicializa.
  /// </summary>
  private async Task InicializarLector(CancellationToken ct = default)
  {
    if (_hasDeviceRegistered) return;
    if (_inicializando) return;
    _inicializando = true; // opcional para la UI
    DiagnosticLog.WriteLogEntry(StringTable.LoadString808(), StringTable.LoadString809());
    try
    {
      await Task.Run(() => BiometricService.EnsureInitialized(), ct);
      // === Obtener cliente biométrico ===
      _bc = BiometricService.GetClient();
      _deviceManager = _bc.DeviceManager;
      DiagnosticLog.WriteLogEntry(StringTable.LoadString808(), $"{StringTable.LoadString810()}{_deviceManager.Devices.Count}");

      // === Buscar y registrar el lector en _bc, Verificar lector ===
      int intentos = 0;
      const int maxIntentos = 30;

      // Polls once a second and reinitializes the devices on each pass. The thirtieth pass gives
      // up before waiting, so the search lasts about 29 seconds before SinLectorConectado fires.
      while (_deviceManager.Devices.Count == 0)
      {
        ct.ThrowIfCancellationRequested();
        intentos++;
        UICapaChange($"{StringTable.LoadString811()}{intentos}" + $"{StringTable.LoadString780()}{maxIntentos}", Color.Blue);
        if (intentos >= maxIntentos)
        {
          UICapaChange(StringTable.LoadString812(), Color.Red);
          SinLectorConectado?.Invoke(this, EventArgs.Empty);
          return;
        }
        await Task.Delay(1000, ct);

        await Task.Run(() => BiometricService.ReinitializeDevices(), ct);

      }

      // If devices exist but none is a finger scanner, nothing is registered and no event fires.
      // _hasDeviceRegistered stays false, so the next call searches again.
      foreach (NDevice dev in _deviceManager.Devices)
      {
        if (dev is NFScanner scanner)
        {
          _scanner = scanner;
          _bc.FingerScanner = scanner;

          _hasDeviceRegistered = true; // <-- marca permanente de éxito
          DiagnosticLog.WriteLogEntry(StringTable.LoadString808(), StringTable.LoadString813() + scanner.SerialNumber + StringTable.LoadString814());
          LectorListo?.Invoke(this, EventArgs.Empty);
          break;
        }
      }
    }
    catch (OperationCanceledException)
    {
      // Token cancellation, including from Task.Delay, ends up here and only shows a message.
      UICapaChange(StringTable.LoadString815(), Color.Orange);
    }
    catch (Exception ex)
    {
      UICapaChange(StringTable.LoadString816() + ex.Message, Color.Red);
      ErrorEnrolamiento?.Invoke(this, EventArgs.Empty);
    }
    finally
    {
      _inicializando = false; // opcional para la UI
    }
  }





}
