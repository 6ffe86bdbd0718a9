using System;
using System.IO;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace TALBETO.Tests
{
    /// <summary>
    /// The stand-in panel behind its own serial port, from stubs/serial/start.sh, for one test.
    /// </summary>
    sealed class Panel : IDisposable
    {
        public readonly string Port;

        /// <param name="frames">How many frames of a load the panel answers before it stalls.</param>
        public Panel(string model, string port = "/dev/ttyUSB7", int frames = 64)
        {
            Port = port;
            Root.Run("bash", "stubs/serial/start.sh " + model + " " + port + " " + frames);
            // The panel writes its record once its end of the line is set up.
            while (!File.Exists(RecordPath))
            {
                Thread.Sleep(20);
            }
        }

        string RecordPath
        {
            get { return "/tmp/panel-" + Path.GetFileName(Port) + ".json"; }
        }

        /// <summary>
        /// What the panel received: its frames, its setup block and the read requests answered.
        /// </summary>
        public JObject Record
        {
            get { return JObject.Parse(File.ReadAllText(RecordPath)); }
        }

        public void Dispose()
        {
            Root.Run("bash", "stubs/serial/start.sh stop " + Port);
        }
    }
}
