using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Pruebas.Ayudantes
{
    /// <summary>
    /// Plays the operator of the modal forms: a WinForms timer, ticking inside whichever modal
    /// loop is running, takes each step in turn once its form is visible and its control enabled.
    /// Past the deadline it closes every open form, so a test fails instead of hanging.
    /// </summary>
    public sealed class Operador : IDisposable
    {
        private readonly List<Tuple<string, string, Action<Form, Control>>> pasos = new List<Tuple<string, string, Action<Form, Control>>>();
        private readonly Timer timer = new Timer { Interval = 40 };
        private readonly DateTime limite;
        private int indice;

        public Operador(int segundos = 60)
        {
            limite = DateTime.Now.AddSeconds(segundos);
            timer.Tick += (s, e) => Tick();
            timer.Start();
        }

        public bool Terminado { get { return indice >= pasos.Count; } }

        /// <summary>Clicks the button once it is enabled on the visible form of that type.</summary>
        public Operador Clic(string formulario, string boton)
        {
            return Hacer(formulario, boton, (f, c) => ((Button)c).PerformClick());
        }

        public Operador Hacer(string formulario, string control, Action<Form, Control> accion)
        {
            pasos.Add(Tuple.Create(formulario, control, accion));
            return this;
        }

        public static Control Buscar(Control raiz, string nombre)
        {
            return raiz.Controls.Find(nombre, true).FirstOrDefault();
        }

        private void Tick()
        {
            if (DateTime.Now > limite)
            {
                timer.Stop();
                foreach (var f in Application.OpenForms.Cast<Form>().Reverse().ToList()) f.Close();
                return;
            }
            if (Terminado) return;
            var paso = pasos[indice];
            var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == paso.Item1 && f.Visible);
            if (form == null) return;
            var control = paso.Item2 == null ? null : Buscar(form, paso.Item2);
            if (paso.Item2 != null && (control == null || !control.Enabled)) return;
            indice++;
            // Queued, not run here: Mono does not tick a timer again while its Tick runs, and the
            // action may open a modal form whose steps come next.
            form.BeginInvoke(new MethodInvoker(() => paso.Item3(form, control)));
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>Fresh device folders made from the samples in stubs/muestras.</summary>
    public static class Muestras
    {
        public static string Origen
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "muestras"); }
        }

        /// <summary>
        /// A new folder holding the named sample files (paths under muestras), set as the device
        /// folder. Without names the folder is empty: no device is there.
        /// </summary>
        public static string Usar(params string[] archivos)
        {
            var carpeta = Path.Combine(Path.GetTempPath(), "dispositivos-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            foreach (var archivo in archivos)
            {
                var destino = Path.Combine(carpeta, archivo);
                Directory.CreateDirectory(Path.GetDirectoryName(destino));
                File.Copy(Path.Combine(Origen, archivo), destino);
            }
            Environment.SetEnvironmentVariable("DISPOSITIVOS_DIR", carpeta);
            return carpeta;
        }

        public static string[] Huellas(params int[] numeros)
        {
            return numeros.Select(n => Path.Combine("huellas", "huella" + n.ToString("00") + ".png"))
                          .Concat(new[] { Path.Combine("huellas", "serial.txt") }).ToArray();
        }
    }
}
