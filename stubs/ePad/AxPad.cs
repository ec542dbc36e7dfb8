/*
 * Stand-in for the signature pad with screens (AxEPADINKCTRLLib.AxPad, EPADINKCTRLLib): only the
 * members this project calls. The pad is connected while DISPOSITIVOS_DIR holds pad.txt, whose
 * first line is the operator's answer on a screen: 8 accepts, 9 cancels. CreateScreen raises
 * OnHandleData with that answer for the screen, from the pad's own thread.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Stubs.Comun;

namespace EPADINKCTRLLib
{
    public enum State { Off = 0, On = 1 }
    public enum ScreenType { Accept = 0 }
    public enum ButtonType { ACP_BTN_SIGN_CONTRACT = 0, ACP_BTN_CANCEL = 1 }
    public enum FontSize { Size_s0 = 0 }
}

namespace AxEPADINKCTRLLib
{
    using EPADINKCTRLLib;

    public class _IPadEvents_OnHandleDataEvent
    {
        public _IPadEvents_OnHandleDataEvent(int screenID, int eventID)
        {
            this.screenID = screenID;
            this.eventID = eventID;
        }

        public int screenID;
        public int eventID;
    }

    public delegate void _IPadEvents_OnHandleDataEventHandler(object sender, _IPadEvents_OnHandleDataEvent e);

    public class AxPad : Control, ISupportInitialize
    {
        private int conexion;

        public event _IPadEvents_OnHandleDataEventHandler OnHandleData;

        public State Light { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>A nonzero handle when the pad is there, zero when it is not.</summary>
        public int OpenConnection()
        {
            conexion = Dispositivos.Archivo("pad.txt") != null ? 1 : 0;
            return conexion;
        }

        public void CloseConnection() { conexion = 0; }

        public void CreateScreen(ScreenType tipo, ButtonType botones, string texto, FontSize letra, int idPantalla)
        {
            var ruta = Dispositivos.Archivo("pad.txt");
            if (conexion == 0 || ruta == null) return;
            int evento;
            if (!int.TryParse(File.ReadAllLines(ruta)[0].Trim(), out evento)) return;
            new Thread(() => OnHandleData?.Invoke(this, new _IPadEvents_OnHandleDataEvent(idPantalla, evento))) { IsBackground = true }.Start();
        }
    }
}
