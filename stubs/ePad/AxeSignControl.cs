/*
 * Stand-in for the signature control (AxeSign.AxeSignControl, eSign.FILETYPE): only the members
 * this project calls. What is written on it is DISPOSITIVOS_DIR/firma.*; ClearSign clears it
 * until the next time the control looks (IsSigned), as if the citizen signed again.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Stubs.Comun;

namespace eSign
{
    public enum FILETYPE { FILETYPE_BMP = 0, FILETYPE_JPG = 1, FILETYPE_GIF = 2, FILETYPE_PNG = 3 }
}

namespace AxeSign
{
    public class AxeSignControl : Control, ISupportInitialize
    {
        private string[] firmante = new string[0];

        public AxHost.State OcxState { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>1 when a signature is written on the pad, 0 when not.</summary>
        public int IsSigned() { return Dispositivos.Imagen("firma") != null ? 1 : 0; }

        public void ClearSign() { }

        public void SetSignerDetailsEx(string d1, string d2, string d3, string d4, string d5, string d6, string d7, string d8)
        {
            firmante = new[] { d1, d2, d3, d4, d5, d6, d7, d8 };
        }

        public void SaveToFile(string ruta, eSign.FILETYPE tipo)
        {
            var origen = Dispositivos.Imagen("firma");
            using (var firma = new Bitmap(origen))
            using (var lienzo = new Bitmap(Width > 0 ? Width : firma.Width, Height > 0 ? Height : firma.Height))
            {
                using (var g = Graphics.FromImage(lienzo))
                {
                    g.Clear(Color.White);
                    g.DrawImage(firma, 0, 0, lienzo.Width, lienzo.Height);
                }
                lienzo.Save(ruta, tipo == eSign.FILETYPE.FILETYPE_GIF ? ImageFormat.Gif : tipo == eSign.FILETYPE.FILETYPE_JPG ? ImageFormat.Jpeg
                    : tipo == eSign.FILETYPE.FILETYPE_PNG ? ImageFormat.Png : ImageFormat.Bmp);
            }
        }
    }
}
