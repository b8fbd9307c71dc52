using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DraraVio.Tests
{
    /// <summary>
    /// Runs the built program under Mono from a copy of its output folder, with its App.config
    /// changed by the test, as a user runs it from a shell.
    /// </summary>
    public class ProgramRun
    {
        public string Folder { get; }

        /// <summary>The folder for this test run's files; the previous run's is removed.</summary>
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "draravio-tests");

        static ProgramRun()
        {
            if (Directory.Exists(Root))
                Directory.Delete(Root, true);
        }

        public ProgramRun(string apiurl = null)
        {
            string built = Built("talronexallavoDraraVio");
            Folder = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            foreach (string f in Directory.GetFiles(built).Where(f => new[] { ".exe", ".dll", ".config", ".so" }.Contains(Path.GetExtension(f))))
                File.Copy(f, Path.Combine(Folder, Path.GetFileName(f)));
            if (apiurl != null)
                SetConfig("allavo", "apiurl", apiurl);
        }

        /// <summary>The output folder of a project of this checkout, in the tests' configuration.</summary>
        public static string Built(params string[] project)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "talronexallavoDraraVio")))
                root = Path.GetDirectoryName(root);
            string config = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name;
            return Path.Combine(Path.Combine(root, Path.Combine(project)), "bin", config, "net48");
        }

        public string ConfigFile => Path.Combine(Folder, "talronexallavoDraraVio.exe.config");

        /// <summary>Sets a key of a config section, or removes it when value is null.</summary>
        public void SetConfig(string section, string key, string value)
        {
            XDocument doc = XDocument.Load(ConfigFile);
            XElement add = doc.Root.Element(section).Elements("add").FirstOrDefault(e => (string)e.Attribute("key") == key);
            if (value == null)
                add?.Remove();
            else if (add == null)
                doc.Root.Element(section).Add(new XElement("add", new XAttribute("key", key), new XAttribute("value", value)));
            else
                add.SetAttributeValue("value", value);
            doc.Save(ConfigFile);
        }

        public string Log => File.ReadAllText(Path.Combine(Folder, "log", "talronexallavoDraraVio.log"));

        public string Run(string args, string input = "")
        {
            var psi = new ProcessStartInfo("mono", "talronexallavoDraraVio.exe " + args)
            {
                WorkingDirectory = Folder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process p = Process.Start(psi))
            {
                p.StandardInput.Write(input);
                p.StandardInput.Close();
                var err = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                if (!p.WaitForExit(60000))
                    p.Kill();
                return output + err.Result;
            }
        }
    }
}
