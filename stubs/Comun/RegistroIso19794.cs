/*
 * Stand-in support shared by the fingerprint stand-ins (Suprema's and, later, Neurotec's):
 * an ISO 19794-2 finger minutiae record computed from a fingerprint image, the image's quality,
 * and the comparison of two such records. It is a plain extractor (local binarisation,
 * thinning, crossing number) and a plain translation-only matcher, not a vendor's algorithm.
 * Record layout: "FMR\0", " 20\0", length (4), equipment (2), width (2), height (2),
 * resolution x/y (2 + 2), views (1), reserved (1); view: finger position (24), view and
 * impression (25), quality (26), minutiae count (27); six bytes a minutia from byte 28;
 * extended data length (2).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;

namespace Stubs.Comun
{
    public class Minucia
    {
        /// <summary>1 terminación, 2 bifurcación (los dos bits altos del ISO).</summary>
        public int Tipo;
        public int X;
        public int Y;
        /// <summary>Unidades de 360/256 grados.</summary>
        public int Angulo;
    }

    public static class RegistroIso19794
    {
        private const int MARGEN = 12;
        private const int MAXIMO_MINUCIAS = 120;

        #region Imagen

        public static int[,] Grises(Bitmap imagen)
        {
            int w = imagen.Width, h = imagen.Height;
            var copia = new Bitmap(w, h, PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(copia)) g.DrawImage(imagen, 0, 0, w, h);
            var datos = copia.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            var bytes = new byte[datos.Stride * h];
            Marshal.Copy(datos.Scan0, bytes, 0, bytes.Length);
            copia.UnlockBits(datos);
            copia.Dispose();
            var gris = new int[w, h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int i = y * datos.Stride + x * 3;
                    gris[x, y] = (bytes[i] + bytes[i + 1] + bytes[i + 2]) / 3;
                }
            return gris;
        }

        /// <summary>0 a 100, por el contraste de la imagen: una imagen lisa da 0.</summary>
        public static int Calidad(int[,] gris)
        {
            int w = gris.GetLength(0), h = gris.GetLength(1);
            double suma = 0, suma2 = 0;
            foreach (var v in gris) { suma += v; suma2 += (double)v * v; }
            double n = (double)w * h, media = suma / n;
            double desviacion = Math.Sqrt(Math.Max(0, suma2 / n - media * media));
            return (int)Math.Min(100, Math.Round(desviacion * 100 / 64));
        }

        #endregion

        #region Extraccion

        public static List<Minucia> ExtraerMinucias(int[,] gris)
        {
            int w = gris.GetLength(0), h = gris.GetLength(1);
            // Integrales para la media y la desviación locales (ventana de 15 x 15).
            var suma = new double[w + 1, h + 1];
            var suma2 = new double[w + 1, h + 1];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    suma[x + 1, y + 1] = gris[x, y] + suma[x, y + 1] + suma[x + 1, y] - suma[x, y];
                    suma2[x + 1, y + 1] = (double)gris[x, y] * gris[x, y] + suma2[x, y + 1] + suma2[x + 1, y] - suma2[x, y];
                }
            var crestas = new bool[w, h];
            var primerPlano = new bool[w, h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int x0 = Math.Max(0, x - 7), y0 = Math.Max(0, y - 7), x1 = Math.Min(w, x + 8), y1 = Math.Min(h, y + 8);
                    double n = (x1 - x0) * (y1 - y0);
                    double s = suma[x1, y1] - suma[x0, y1] - suma[x1, y0] + suma[x0, y0];
                    double s2 = suma2[x1, y1] - suma2[x0, y1] - suma2[x1, y0] + suma2[x0, y0];
                    double media = s / n, varianza = s2 / n - media * media;
                    primerPlano[x, y] = varianza > 400;
                    crestas[x, y] = primerPlano[x, y] && gris[x, y] < media;
                }
            Adelgazar(crestas, w, h);

            var minucias = new List<Minucia>();
            for (int y = 1; y < h - 1; y++)
                for (int x = 1; x < w - 1; x++)
                {
                    if (!crestas[x, y] || !DentroDelPrimerPlano(primerPlano, x, y, w, h)) continue;
                    int cruces = NumeroDeCruces(crestas, x, y);
                    if (cruces == 1 || cruces == 3)
                        minucias.Add(new Minucia { Tipo = cruces == 1 ? 1 : 2, X = x, Y = y, Angulo = Angulo(crestas, x, y, w, h) });
                }
            // Minucias demasiado juntas suelen ser ramas espurias o cortes: se descartan en pareja.
            var espurias = new HashSet<Minucia>();
            foreach (var a in minucias)
                foreach (var b in minucias)
                    if (a != b && Math.Abs(a.X - b.X) + Math.Abs(a.Y - b.Y) < 6) { espurias.Add(a); espurias.Add(b); }
            return minucias.Where(m => !espurias.Contains(m)).Take(MAXIMO_MINUCIAS).ToList();
        }

        private static bool DentroDelPrimerPlano(bool[,] primerPlano, int x, int y, int w, int h)
        {
            if (x < MARGEN || y < MARGEN || x >= w - MARGEN || y >= h - MARGEN) return false;
            return primerPlano[x - MARGEN, y] && primerPlano[x + MARGEN, y] && primerPlano[x, y - MARGEN] && primerPlano[x, y + MARGEN];
        }

        private static readonly int[] vecinoX = { 0, 1, 1, 1, 0, -1, -1, -1 };
        private static readonly int[] vecinoY = { -1, -1, 0, 1, 1, 1, 0, -1 };

        private static int NumeroDeCruces(bool[,] c, int x, int y)
        {
            int cruces = 0;
            for (int i = 0; i < 8; i++)
            {
                bool a = c[x + vecinoX[i], y + vecinoY[i]], b = c[x + vecinoX[(i + 1) % 8], y + vecinoY[(i + 1) % 8]];
                if (a != b) cruces++;
            }
            return cruces / 2;
        }

        /// <summary>Dirección de la cresta que sale de la minucia, siguiéndola hasta 8 pasos.</summary>
        private static int Angulo(bool[,] c, int x, int y, int w, int h)
        {
            int px = x, py = y, ax = -1, ay = -1;
            for (int paso = 0; paso < 8; paso++)
            {
                bool avanzo = false;
                for (int i = 0; i < 8 && !avanzo; i++)
                {
                    int nx = px + vecinoX[i], ny = py + vecinoY[i];
                    if (nx <= 0 || ny <= 0 || nx >= w - 1 || ny >= h - 1 || !c[nx, ny] || (nx == ax && ny == ay) || (nx == x && ny == y)) continue;
                    ax = px; ay = py; px = nx; py = ny; avanzo = true;
                }
                if (!avanzo) break;
            }
            double radianes = Math.Atan2(y - py, px - x);
            return ((int)Math.Round(radianes * 128 / Math.PI) + 256) % 256;
        }

        /// <summary>Adelgazamiento de Zhang y Suen: deja las crestas de un píxel de ancho.</summary>
        private static void Adelgazar(bool[,] c, int w, int h)
        {
            bool cambio = true;
            var borrar = new List<Point>();
            while (cambio)
            {
                cambio = false;
                for (int fase = 0; fase < 2; fase++)
                {
                    borrar.Clear();
                    for (int y = 1; y < h - 1; y++)
                        for (int x = 1; x < w - 1; x++)
                        {
                            if (!c[x, y]) continue;
                            int vecinos = 0;
                            for (int i = 0; i < 8; i++) if (c[x + vecinoX[i], y + vecinoY[i]]) vecinos++;
                            if (vecinos < 2 || vecinos > 6 || NumeroDeCruces(c, x, y) != 1) continue;
                            bool p2 = c[x, y - 1], p4 = c[x + 1, y], p6 = c[x, y + 1], p8 = c[x - 1, y];
                            if (fase == 0 ? (p2 && p4 && p6) || (p4 && p6 && p8) : (p2 && p4 && p8) || (p2 && p6 && p8)) continue;
                            borrar.Add(new Point(x, y));
                        }
                    foreach (var p in borrar) c[p.X, p.Y] = false;
                    cambio |= borrar.Count > 0;
                }
            }
        }

        #endregion

        #region Registro

        /// <summary>El registro ISO 19794-2 de la imagen; calidad es la de la imagen (0 a 100).</summary>
        public static byte[] Crear(Bitmap imagen, out int calidad)
        {
            var gris = Grises(imagen);
            calidad = Calidad(gris);
            var minucias = calidad > 0 ? ExtraerMinucias(gris) : new List<Minucia>();
            int longitud = 28 + 6 * minucias.Count + 2;
            var r = new byte[longitud];
            new byte[] { (byte)'F', (byte)'M', (byte)'R', 0, (byte)' ', (byte)'2', (byte)'0', 0 }.CopyTo(r, 0);
            EscribirEntero(r, 8, longitud, 4);
            EscribirEntero(r, 14, imagen.Width, 2);
            EscribirEntero(r, 16, imagen.Height, 2);
            EscribirEntero(r, 18, 197, 2); // 500 ppp en píxeles por centímetro
            EscribirEntero(r, 20, 197, 2);
            r[22] = 1;
            r[26] = (byte)calidad;
            r[27] = (byte)minucias.Count;
            int posicion = 28;
            foreach (var m in minucias)
            {
                EscribirEntero(r, posicion, (m.Tipo << 14) | m.X, 2);
                EscribirEntero(r, posicion + 2, m.Y, 2);
                r[posicion + 4] = (byte)m.Angulo;
                r[posicion + 5] = (byte)calidad;
                posicion += 6;
            }
            return r;
        }

        public static List<Minucia> Leer(byte[] registro)
        {
            var minucias = new List<Minucia>();
            if (registro == null || registro.Length < 28) return minucias;
            for (int i = 0, p = 28; i < registro[27] && p + 6 <= registro.Length; i++, p += 6)
                minucias.Add(new Minucia
                {
                    Tipo = registro[p] >> 6,
                    X = ((registro[p] & 63) << 8) | registro[p + 1],
                    Y = ((registro[p + 2] & 63) << 8) | registro[p + 3],
                    Angulo = registro[p + 4]
                });
            return minucias;
        }

        private static void EscribirEntero(byte[] r, int posicion, int valor, int bytes)
        {
            for (int i = bytes - 1; i >= 0; i--, valor >>= 8) r[posicion + i] = (byte)valor;
        }

        #endregion

        #region Comparacion

        /// <summary>
        /// Cuántas minucias de a encuentran pareja en b con la mejor traslación: mismo tipo, a no
        /// más de 6 píxeles y con la dirección a menos de 45 grados.
        /// </summary>
        public static int Puntaje(byte[] a, byte[] b)
        {
            return Puntaje(Leer(a), Leer(b));
        }

        private static int Puntaje(List<Minucia> ma, List<Minucia> mb)
        {
            int mejor = 0;
            foreach (var pa in ma)
                foreach (var pb in mb)
                {
                    if (pa.Tipo != pb.Tipo) continue;
                    int dx = pb.X - pa.X, dy = pb.Y - pa.Y, pareadas = 0;
                    var usadas = new HashSet<Minucia>();
                    foreach (var qa in ma)
                    {
                        var pareja = mb.FirstOrDefault(qb => !usadas.Contains(qb) && qb.Tipo == qa.Tipo
                            && Math.Abs(qa.X + dx - qb.X) <= 6 && Math.Abs(qa.Y + dy - qb.Y) <= 6
                            && Math.Min((qa.Angulo - qb.Angulo + 256) % 256, (qb.Angulo - qa.Angulo + 256) % 256) <= 32);
                        if (pareja != null) { usadas.Add(pareja); pareadas++; }
                    }
                    mejor = Math.Max(mejor, pareadas);
                }
            return mejor;
        }

        /// <summary>
        /// Mismo dedo cuando el puntaje llega a 4 + 2 x nivel de seguridad y a la tercera parte
        /// de las minucias del registro más pequeño.
        /// </summary>
        public static bool Coinciden(byte[] a, byte[] b, int nivelSeguridad)
        {
            var ma = Leer(a);
            var mb = Leer(b);
            int menor = Math.Min(ma.Count, mb.Count);
            int puntaje = Puntaje(ma, mb);
            return puntaje >= 4 + 2 * nivelSeguridad && puntaje * 3 >= menor;
        }

        #endregion
    }
}
