/*
 * Helpers around a Suprema HidScanner. GetCurrentScanner confirms that at least one device is
 * attached and calls Init(0) on it. GetSerial then reads that device's serial number and retries
 * the info call until it succeeds.
 */
using System;
using Com.Suprema;
using System.Text;
using SOLVERIX.S20.Configuraciones;
using System.Threading;

namespace SOLVERIX.S20.Ayudantes.Utilidades
{
    public class ScannerUtil
    {
        public static bool GetCurrentScanner(HidScanner mHidScanner, out HidScanner Scanner)
        {
            // A null scanner forces the count to 0, so the else branch returns false and sets the
            // out value to null.
            int iDeviceCount = mHidScanner != null ? mHidScanner.GetDeviceCount() : 0;

            if (mHidScanner != null && iDeviceCount > 0)
            {
                Scanner = mHidScanner;

                Scanner.Init(0);

                return Scanner != null ? true : false;
            }
            else
            {
                Scanner = null;
                return false;
            }
        }

        public static string GetSerial(HidScanner Scanner)
        {
            int Res = 0, ErrorCode = 0;
            byte[] Product = new byte[17];
            byte[] Serial = new byte[17];
            byte[] VID = new byte[9];
            byte[] PID = new byte[9];
            byte[] Version = new byte[9];

            // Polls up to 80 times and sleeps 100 ms after each call, including the successful
            // one. A device that never answers therefore blocks for about 8 seconds before an
            // empty string comes back.
            do
            {
                ErrorCode = Scanner.GetDeviceInfo(Product, Serial, VID, PID, Version);
                Thread.Sleep(100);
                if (ErrorCode == 0)
                    break;
                Res++;
            } while (Res < 80);

            if (ErrorCode == 0)
            {
                // The 17-byte buffer is decoded with the system default code page, and its NUL
                // padding is stripped.
                return Encoding.Default.GetString(Serial).Replace("\0", string.Empty);
            }
            else { return ""; }


        }
    }
}
