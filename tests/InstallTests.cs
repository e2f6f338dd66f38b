/*
 * Runs the install script stub (installer.sh) in install and uninstall modes against a network
 * namespace, answers its dialogs on an X display owned by the test, and checks what the runs leave
 * behind. Each test gets a fresh InstallTests instance: the constructor starts the display, points
 * Support at it and tears down anything an earlier run left. Installer starts each run in its own
 * process group and records it so that Dispose can kill it. Results are read from the exit code
 * and the combined output (Finish), from my.ini, and from SQL run through the server's socket
 * inside the namespace.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using Database_Setup_Library;
using Time_and_Attendance_System.Classes;
using Xunit;

namespace Tests
{
    /// <summary>
    /// An X display of each install test's own, so that it shows only the windows of the installs
    /// that the test started. No reset when its last client leaves: xdotool connects anew for each
    /// look, and a display in the middle of a reset refuses it.
    /// </summary>
    public sealed class OwnDisplay : IDisposable
    {
        /// <summary>
        /// With -displayfd 1, Xvfb picks a free display number itself and writes it to its standard
        /// output, so parallel tests never need a fixed number.
        /// </summary>
        readonly Process xvfb = Support.Start("Xvfb", "-displayfd 1 -noreset -screen 0 1024x768x24");
        public readonly string Display;

        public OwnDisplay()
        {
            // Reading this line blocks until Xvfb has chosen its display and can take clients. A
            // line of "5" becomes ":5", the form DISPLAY expects.
            Display = ":" + xvfb.StandardOutput.ReadLine().Trim();
        }

        public void Dispose()
        {
            xvfb.Kill();
        }
    }

    /// <summary>
    /// The install jobs run from the README's start command (stubs/installer.sh), answering the
    /// dialogs on a display of each test's own.
    /// </summary>
    public class InstallTests : IDisposable
    {
        const string Namespace = "nordevex-inst";
        /// <summary>
        /// The fixed path lets the constructor and Dispose both remove what a crashed earlier run
        /// left behind.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "nordevex-install-test");
        static readonly string Script = Path.Combine(Support.Root, "stubs", "installer.sh");
        readonly OwnDisplay display = new OwnDisplay();
        /// <summary>
        /// Holds the pid of each setsid process. setsid runs bash in place as the leader of a new
        /// group, so each pid is also that group's id.
        /// </summary>
        readonly List<int> installs = new List<int>();

        public InstallTests()
        {
            Support.Display = display.Display;
            // Teardown before the first install, so that namespaces or servers left by an earlier
            // test cannot change this test's result.
            Support.Bash(Script + " teardown; rm -rf " + dir);
        }

        /// <summary>
        /// Ends what the test's installs still run (the layout too) and waits for it, then what
        /// runs in the namespaces (teardown), before the install folder is removed.
        /// </summary>
        public void Dispose()
        {
            foreach (int group in installs)
                Support.Bash("kill -9 -- -" + group + " 2>/dev/null; while ps -eo pgid=,stat= | grep -q '^ *" + group + " [^Z]'; do sleep 0.2; done");
            Support.Bash(Script + " teardown; rm -rf " + dir);
            Support.Display = null;
            // The display goes last, after every process that could draw on it is gone.
            display.Dispose();
        }

        /// <summary>An install or uninstall in a process group of its own (setsid), for Dispose to end.</summary>
        Process Installer(string mode)
        {
            // setsid puts the install and all its children into one group, so that a single kill
            // in Dispose ends the whole tree.
            var p = Support.Start("setsid", "bash " + Script + " " + mode + " " + dir);
            installs.Add(p.Id);
            return p;
        }

        static Tuple<int, string> Finish(Process p)
        {
            // Standard error is drained asynchronously while standard output is read. If either
            // pipe filled up, the child would block and WaitForExit would time out.
            var error = p.StandardError.ReadToEndAsync();
            string output = p.StandardOutput.ReadToEnd();
            // Waits at most five minutes. The returned text joins both streams so that failed
            // asserts show it.
            Assert.True(p.WaitForExit(300000));
            return Tuple.Create(p.ExitCode, output + error.Result);
        }

        /// <summary>A full install with 3306 free: only OpenPort's error box (no COM) to answer.</summary>
        void Install()
        {
            var p = Installer("install");
            Support.Click("OK");
            var result = Finish(p);
            Assert.True(result.Item1 == 0, result.Item2);
        }

        string Sql(string sql)
        {
            // -N drops the column headers, so the result is bare tab-separated rows, one per line,
            // which the tests compare directly.
            return Support.Bash("ip netns exec " + Namespace + " mariadb -S " + dir + "/data/mysqld.sock -u root -N tam -e \"" + sql + "\"");
        }

        /// <summary>Something else listening on 3306 inside the install's namespace.</summary>
        Process Hold3306()
        {
            // The script's lan-server stop runs only when grep does not list the namespace. ip
            // netns exec below needs the namespace to exist.
            Support.Bash("ip netns list | grep -qw " + Namespace + " || " + Script + " lan-server stop");
            // Binds every address on 3306 inside the namespace and sleeps ten minutes. The callers
            // kill it as soon as their install ends.
            return Support.Start("ip", "netns exec " + Namespace + " python3 -c \"import socket,time; s=socket.socket(); s.bind(('0.0.0.0', 3306)); s.listen(5); time.sleep(600)\"");
        }

        [Fact]
        public void InstallRunsTheServerWithHolidaysAndComputerId()
        {
            Install();

            string ini = File.ReadAllText(Path.Combine(dir, "my.ini"));
            Assert.Contains("port=3306", ini);
            Assert.Contains("query_cache_type = 1", ini);
            Assert.Equal("3306", Sql("SELECT @@port"));
            // Builds the rows the install must seed: the holidays of this year and next, each as
            // "1", name and yyyy-MM-dd joined by tabs, which is how mariadb -N prints them. Both
            // sides are sorted because row order is not fixed.
            var expected = new[] { 0, 1 }.SelectMany(i => DateUtils.GetHolidays(DateTime.Now.Year + i))
                .Select(h => "1\t" + h.Key + "\t" + h.Value.ToString("yyyy-MM-dd"));
            Assert.Equal(expected.OrderBy(l => l), Sql("SELECT inf_holiday_id, name, date FROM inf_holiday_days").Split('\n').OrderBy(l => l));
            // GetComputerId is static and non-public, so it is called through reflection. The id
            // stored by the install must equal the one computed here.
            var id = (string)typeof(InstallScript).GetMethod("GetComputerId", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            Assert.Equal(id, Sql("SELECT hard_id FROM ser_reg"));
        }

        [Fact]
        public void InstallAsksForAnotherPortWhen3306IsTaken()
        {
            using (var holder = Hold3306())
            {
                var p = Installer("install");
                Support.Click("3306", false);
                // The Up key raises the focused port from 3306 to 3307. The first OK accepts the
                // port dialog and the second answers OpenPort's error box.
                Support.Run("xdotool", "key Up");
                Support.Click("OK");
                Support.Click("OK");
                var result = Finish(p);
                // The holder is killed only after the install has ended, so 3306 stays taken for
                // the whole run.
                holder.Kill();

                Assert.True(result.Item1 == 0, result.Item2);
                Assert.Contains("port=3307", File.ReadAllText(Path.Combine(dir, "my.ini")));
                Assert.Equal("3307", Sql("SELECT @@port"));
            }
        }

        [Fact]
        public void CancellingThePortDialogStopsTheInstall()
        {
            using (var holder = Hold3306())
            {
                var p = Installer("install");
                Support.Click("Cancel");
                var result = Finish(p);
                holder.Kill();

                Assert.NotEqual(0, result.Item1);
                Assert.Contains("Installation was cancelled by user.", result.Item2);
            }
        }

        [Fact]
        public void ReinstallReplacesTheDatabaseOnlyWhenToldYes()
        {
            Install();
            // A marker row shows which answer kept the old database.
            Sql("INSERT INTO ser_reg(hard_id) VALUES('kept')");

            var p = Installer("install");
            Support.Click("No");
            Assert.Equal(0, Finish(p).Item1);
            Assert.Contains("kept", Sql("SELECT hard_id FROM ser_reg"));

            p = Installer("install");
            Support.Click("Yes");
            Support.Click("OK");
            Assert.Equal(0, Finish(p).Item1);
            Assert.DoesNotContain("kept", Sql("SELECT hard_id FROM ser_reg"));
            // With five holidays a year over two years, a recreated database holds 10 rows.
            Assert.Equal("10", Sql("SELECT COUNT(*) FROM inf_holiday_days"));
        }

        [Fact]
        public void InstallFailsWhenTheDatabaseCannotBeCreated()
        {
            Install();
            // With the database dropped and the user's privileges revoked, the next install cannot
            // create the database. No dialog is answered before Finish.
            Support.Bash("ip netns exec " + Namespace + " mariadb -S " + dir + "/data/mysqld.sock -u root -e \"DROP DATABASE tam; REVOKE ALL PRIVILEGES ON *.* FROM 'NORDEVEX_User'@'%', 'NORDEVEX_User'@'localhost'\"");

            var result = Finish(Installer("install"));

            Assert.NotEqual(0, result.Item1);
            Assert.Contains("Install failed: Setup couldn't create the database", result.Item2);
        }

        static string Snapshot(string folder)
        {
            // Each line is a path and the Base64 SHA-1 of that file, in path order, so two
            // snapshots are equal only when the same files have the same contents.
            return string.Join("\n", Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(f => f)
                .Select(f => f + " " + Convert.ToBase64String(SHA1.Create().ComputeHash(File.ReadAllBytes(f)))));
        }

        [Fact]
        public void UninstallStopsAndRemovesTheService()
        {
            Install();

            var result = Finish(Installer("uninstall"));

            Assert.True(result.Item1 == 0, result.Item2);
            // The uninstall starts the service's removal and does not wait for it.
            Assert.True(SpinWait.SpinUntil(() => !Directory.EnumerateFileSystemEntries("/tmp/nordevex-services").Any(), 10000));
            // Opening /dev/tcp inside the namespace must fail, which shows nothing listens on 3306
            // any more.
            Assert.NotEqual(0, Support.Run("ip", "netns exec " + Namespace + " bash -c \"echo > /dev/tcp/127.0.0.1/3306\"").Item1);
        }

        [Fact]
        public void PreInstallCheckRollsBackWhenTheLanHasAServer()
        {
            Install();
            Assert.Equal(0, Finish(Installer("uninstall")).Item1);
            // Taken after the uninstall, so a complete rollback must leave exactly these files.
            string before = Snapshot(dir);
            // Starts a server on the namespace's LAN for the pre-install check to find. The OK
            // below answers the resulting message.
            Support.Bash(Script + " lan-server start");

            var p = Installer("install");
            Support.Click("OK");
            var result = Finish(p);

            Assert.NotEqual(0, result.Item1);
            Assert.Contains("rolled back", result.Item2);
            Assert.Equal(before, Snapshot(dir));
        }

        [Fact]
        public void NetworkAddressesAreThoseOfTheNamespaceSubnet()
        {
            Support.Bash(Script + " lan-server stop");
            string probe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tests.exe");

            // The test assembly is run as a program inside the namespace and prints one address
            // per line. Both must be in the namespace's 10.213.7.x subnet.
            Assert.Equal("10.213.7.1\n10.213.7.2", Support.Bash("ip netns exec " + Namespace + " mono " + probe));
        }
    }
}
