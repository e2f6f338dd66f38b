using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Time_and_Attendance_System.Classes.Network;
using Xunit;

// The UI tests share one display and the install tests one pair of namespaces.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class Support
    {
        public static readonly string Root = FindRoot();

        static string FindRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "NORDEVEX.slnx")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>The X display of the processes started here; null keeps this process's own.</summary>
        public static string Display;

        public static Process Start(string file, string args)
        {
            var info = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            if (Display != null)
                info.EnvironmentVariables["DISPLAY"] = Display;
            return Process.Start(info);
        }

        /// <summary>Runs a command to its end; gives its exit code, output and error output.</summary>
        public static Tuple<int, string> Run(string file, string args)
        {
            using (var p = Start(file, args))
            {
                var error = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return Tuple.Create(p.ExitCode, output + error.Result);
            }
        }

        public static string Bash(string script)
        {
            var result = Run("bash", "-c \"" + script.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"");
            Assert.True(result.Item1 == 0, script + "\n" + result.Item2);
            return result.Item2.Trim();
        }

        /// <summary>The windows showing this text; none when xdotool fails (it then prints an error, not ids).</summary>
        static string[] Showing(string text)
        {
            var result = Run("xdotool", "search --onlyvisible --name \"^" + text + "$\"");
            return result.Item1 == 0 ? result.Item2.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
        }

        /// <summary>
        /// Waits for a control whose text is this (a button, the port field) to show on the
        /// display and clicks it; for a button, waits until it has gone with its window.
        /// </summary>
        public static void Click(string text, bool button = true)
        {
            string window = null;
            if (!SpinWait.SpinUntil(() => (window = Showing(text).FirstOrDefault()) != null, 120000))
                throw new TimeoutException("nothing shows " + text);
            Thread.Sleep(500);
            Run("xdotool", "mousemove --window " + window + " 10 5 click 1");
            if (button && !SpinWait.SpinUntil(() => !Showing(text).Contains(window), 30000))
                throw new TimeoutException(text + " is still showing");
        }
    }

    /// <summary>
    /// A MariaDB server on 127.0.0.1 whose NORDEVEX_User has NetworkHelper's password.
    /// </summary>
    sealed class LoopbackServer : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "nordevex-test-" + Guid.NewGuid().ToString("N"));
        public readonly int Port = Support.FreePort();

        public LoopbackServer()
        {
            Support.Bash("mariadb-install-db --no-defaults --datadir=" + dir + " --user=root --skip-test-db >/dev/null && " +
                "{ echo 'FLUSH PRIVILEGES;'; echo \"CREATE USER 'NORDEVEX_User'@'%' IDENTIFIED BY '<db-password>';\"; echo \"GRANT ALL ON *.* TO 'NORDEVEX_User'@'%';\"; } | " +
                "mariadbd --no-defaults --bootstrap --datadir=" + dir + " --user=root --log-error=" + dir + "/bootstrap.log && " +
                "(setsid mariadbd --no-defaults --datadir=" + dir + " --user=root --bind-address=127.0.0.1 --port=" + Port +
                " --socket=" + dir + "/s.sock --pid-file=" + dir + "/s.pid --log-error=" + dir + "/error.log </dev/null >/dev/null 2>&1 &) && " +
                "for i in $(seq 60); do mariadb-admin --no-defaults -S " + dir + "/s.sock ping >/dev/null 2>&1 && exit 0; sleep 0.5; done; exit 1");
        }

        public void Sql(string sql)
        {
            Support.Bash("mariadb --no-defaults -S " + dir + "/s.sock -u root -e '" + sql + "'");
        }

        public void Dispose()
        {
            Support.Bash("kill $(cat " + dir + "/s.pid) && while [ -e " + dir + "/s.pid ]; do sleep 0.2; done; rm -rf " + dir);
        }
    }

    public static class Probe
    {
        /// <summary>
        /// Run inside a network namespace by a test: prints the addresses NetworkHelper would scan.
        /// </summary>
        public static void Main(string[] args)
        {
            foreach (var address in new NetworkHelper().GetNetworkIpAddresses())
                Console.WriteLine(address);
        }
    }
}
