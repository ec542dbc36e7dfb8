/*
 * Stand-in for the webcam library (AForge.Video and AForge.Video.DirectShow): only the members
 * this project calls. The webcam is there while DISPOSITIVOS_DIR holds camara.*; once started it
 * sends that picture as a new frame every 100 ms, from its own thread, until it is stopped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using Stubs.Comun;

namespace AForge.Video
{
    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame) { Frame = frame; }
        public Bitmap Frame { get; }
    }

    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);
}

namespace AForge.Video.DirectShow
{
    using AForge.Video;

    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public FilterInfo(string name, string monikerString)
        {
            Name = name;
            MonikerString = monikerString;
        }

        public string Name { get; }
        public string MonikerString { get; }
    }

    public class FilterInfoCollection : List<FilterInfo>
    {
        public FilterInfoCollection(Guid categoria)
        {
            // Unlike AForge, this lists at most one device, and only for the video input category.
            // Its moniker is the image file's path, and VideoCaptureDevice reloads that file as
            // each frame.
            var ruta = Dispositivos.Imagen("camara");
            if (categoria == FilterCategory.VideoInputDevice && ruta != null)
                Add(new FilterInfo("Camara", ruta));
        }
    }

    public class VideoCaptureDevice
    {
        private readonly string moniker;
        private Thread hilo;
        private volatile bool detener;

        public VideoCaptureDevice(string monikerString) { moniker = monikerString; }

        public event NewFrameEventHandler NewFrame;

        public bool IsRunning { get { return hilo != null && hilo.IsAlive; } }

        public void Start()
        {
            if (IsRunning) return;
            detener = false;
            hilo = new Thread(Enviar) { IsBackground = true };
            hilo.Start();
        }

        public void SignalToStop() { detener = true; }

        public void WaitForStop()
        {
            detener = true;
            hilo?.Join();
        }

        public void Stop() { WaitForStop(); }

        private void Enviar()
        {
            while (!detener)
            {
                using (var cuadro = new Bitmap(moniker))
                    NewFrame?.Invoke(this, new NewFrameEventArgs(cuadro));
                Thread.Sleep(100);
            }
        }
    }
}
