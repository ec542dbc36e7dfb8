/*
 * Reports whether the shared biometric client's device manager lists an NFScanner, returning 1 if
 * it does and 0 otherwise, including on any exception. Both checks set the manager to
 * FingerScannerType, refresh it, wait, then query Devices. Only DetectFingerprintScanner calls
 * EnsureInitialized first.
 */
using App.Resources;
using System;
using System.Linq;

using Neurotec.Devices;

namespace Biometrics
{
    internal sealed class ScannerProbe
    {
        private const NDeviceType FingerScannerType = (NDeviceType)8;

        internal int DetectFingerprintScanner()
        {
            try
            {
                BiometricService.EnsureInitialized();
                NDeviceManager deviceManager = BiometricService.GetClient().DeviceManager;
                if (deviceManager == null) return 0;
                deviceManager.DeviceTypes = FingerScannerType;
                TryRefresh(deviceManager);
                // The calling thread is blocked for 200 ms between the refresh and the read of
                // Devices.
                System.Threading.Thread.Sleep(200);
                return deviceManager.Devices.OfType<NFScanner>().Any() ? 1 : 0;
            }
            catch { return 0; }
        }

        internal int CheckFingerprintScanner()
        {
            try
            {
                NDeviceManager deviceManager = BiometricService.GetClient().DeviceManager;
                if (deviceManager == null) return 0;
                deviceManager.DeviceTypes = FingerScannerType;
                TryRefresh(deviceManager);
                System.Threading.Thread.Sleep(200);
                return deviceManager.Devices.OfType<NFScanner>().Any() ? 1 : 0;
            }
            catch { return 0; }
        }

        private static void TryRefresh(object manager)
        {
            try
            {
                var t = manager.GetType();
                // Looks up three parameterless method names in order and uses the first one found.
                // If none exists or the call throws, the refresh is silently skipped and the
                // current device list is used.
                var refreshMethod = t.GetMethod(StringTable.CachedString702(), Type.EmptyTypes) ?? t.GetMethod(StringTable.CachedString703(), Type.EmptyTypes) ?? t.GetMethod(StringTable.CachedString704(), Type.EmptyTypes);

                refreshMethod?.Invoke(manager, null);
            }
            catch { }
        }
    }
}
