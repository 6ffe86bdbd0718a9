using System;
using System.IO;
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
        }

        /// <summary>
        /// What the panel received: its frames, its setup block and the read requests answered.
        /// </summary>
        public JObject Record
        {
            get { return JObject.Parse(File.ReadAllText("/tmp/panel-" + Path.GetFileName(Port) + ".json")); }
        }

        public void Dispose()
        {
            Root.Run("bash", "stubs/serial/start.sh stop " + Port);
        }
    }
}
