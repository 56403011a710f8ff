using System;
using System.Diagnostics;
using System.IO;

namespace UV518.Tests
{
    // Starts stubs/radio.py on a pseudo-terminal of its own, with its memory in a file the test can read.
    sealed class StandInRadio : IDisposable
    {
        public readonly string Port, MemoryFile;
        readonly Process process;
        readonly string dir;

        public StandInRadio(byte[] memory, string option = "")
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "radio.py"))) root = Path.GetDirectoryName(root);
            dir = Path.Combine(Path.GetTempPath(), "radio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Port = Path.Combine(dir, "port");
            MemoryFile = Path.Combine(dir, "memory");
            if (memory != null) File.WriteAllBytes(MemoryFile, memory);
            ProcessStartInfo psi = new ProcessStartInfo("python3",
                "\"" + Path.Combine(root, "stubs", "radio.py") + "\" \"" + Port + "\" \"" + MemoryFile + "\" " + option);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            process = Process.Start(psi);
            process.StandardOutput.ReadLine();
        }

        public byte[] Memory
        {
            get { return File.ReadAllBytes(MemoryFile); }
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            Directory.Delete(dir, true);
        }
    }
}
