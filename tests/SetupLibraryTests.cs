/*
 * Unit tests for the setup library's helpers. They check the fixed holiday dates and Base32 round
 * trips, and drive FormDatabaseConfig through its buttons while a timer closes and records the
 * message boxes they open. They also check the computer id from the serial tool and from the
 * registry fallback, local host detection, and NetworkHelper's port and MySQL scans against
 * loopback listeners and a LoopbackServer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Database_Setup_Library;
using Microsoft.Win32;
using NORDEVEX.Shared;
using Time_and_Attendance_System.Classes;
using Time_and_Attendance_System.Classes.Network;
using Xunit;

namespace Tests
{
    public class SetupLibraryTests
    {
        [Fact]
        public void HolidaysFallOnTheirDates()
        {
            var holidays = DateUtils.GetHolidays(2024);

            // In 2024 the first Monday of September is the 2nd and the fourth Thursday of November
            // is the 28th.
            Assert.Equal(new Dictionary<string, DateTime>
            {
                { "New Year's Day", new DateTime(2024, 1, 1) },
                { "Independence Day", new DateTime(2024, 7, 4) },
                { "Labor Day", new DateTime(2024, 9, 2) },
                { "Thanksgiving Day", new DateTime(2024, 11, 28) },
                { "Christmas", new DateTime(2024, 12, 25) },
            }, holidays);
        }

        [Fact]
        public void Base32EncodesAndDecodesWholeAndShortBlocks()
        {
            Assert.Equal("VSW", Base32.ToBase32(new byte[] { 0xFF }));
            // Ten bytes are two whole 5-byte blocks, so the expected output is 16 characters (8
            // per block). The eight bytes below are one whole block plus a 3-byte short block.
            var whole = Enumerable.Range(1, 10).Select(i => (byte)(i * 25)).ToArray();
            var shortLast = Enumerable.Range(1, 8).Select(i => (byte)(i * 31)).ToArray();

            Assert.Equal(16, Base32.ToBase32(whole).Length);
            Assert.Equal(whole, Base32.FromBase32(Base32.ToBase32(whole)));
            Assert.Equal(shortLast, Base32.FromBase32(Base32.ToBase32(shortLast)));
        }

        static void Click(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true).Single()).PerformClick();
        }

        /// <summary>
        /// Clicks, and closes the message box that the click opens; gives that box's strings.
        /// </summary>
        static string ClickAndAnswer(Form form, string button)
        {
            string shown = null;
            // This Timer is the Windows Forms one, so Tick runs on the UI thread. A message box
            // opened by the click runs its own modal loop, which keeps delivering Tick, and that
            // is how the box gets closed while PerformClick is still waiting.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Any visible form other than the dialog is taken to be the message box. Ticks
                // before it appears return early.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                if (box == null)
                    return;
                // Reads the box's non-public string fields through reflection and joins them with
                // "|". If the click opens no box, shown stays null.
                shown = string.Join("|", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                box.Close();
            };
            timer.Start();
            Click(form, button);
            timer.Stop();
            return shown;
        }

        [Fact]
        public void PortDialogTestsAndAcceptsOnlyAFreePort()
        {
            // Port 0 lets the system choose a free port, and the running listener keeps it taken
            // for the whole test.
            var taken = new TcpListener(IPAddress.Loopback, 0);
            taken.Start();
            int takenPort = ((IPEndPoint)taken.LocalEndpoint).Port;
            int freePort = Support.FreePort();
            var shown = new List<string>();
            bool openAfterRefusal = false;
            using (var form = new FormDatabaseConfig())
            {
                Assert.All(new[] { "buttonOk", "buttonTest", "button_cancel" }, b => Assert.NotNull(((Button)form.Controls.Find(b, true).Single()).Image));
                // Handling Shown means the clicks run inside ShowDialog's loop, once the form is
                // on screen.
                form.Shown += (s, e) =>
                {
                    form.Port = freePort;
                    shown.Add(ClickAndAnswer(form, "buttonTest"));
                    form.Port = takenPort;
                    shown.Add(ClickAndAnswer(form, "buttonTest"));
                    shown.Add(ClickAndAnswer(form, "buttonOk"));
                    // A refused OK must leave the form open with no DialogResult set. The final OK
                    // on a free port must close it with OK and show no box, which is why shown[3]
                    // is null.
                    openAfterRefusal = form.Visible && form.DialogResult == DialogResult.None;
                    form.Port = freePort;
                    shown.Add(ClickAndAnswer(form, "buttonOk"));
                };
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(freePort, form.Port);
            }
            taken.Stop();

            Assert.Contains("is available", shown[0]);
            Assert.Contains("is in use. Please, try another one", shown[1]);
            Assert.Contains("is in use and cannot be used", shown[2]);
            Assert.True(openAfterRefusal);
            Assert.Null(shown[3]);
        }

        [Fact]
        public void PortDialogCancelEndsWithCancel()
        {
            using (var form = new FormDatabaseConfig())
            {
                form.Shown += (s, e) => Click(form, "button_cancel");
                Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            }
        }

        [Fact]
        public void ComputerIdComesFromTheEmbeddedSerialTool()
        {
            // Takes the first non-empty serial from /sys/block, checking both serial and
            // device/serial for each device in ordinal order. Without a serial, the id must
            // instead come from the fallback that starts with G.
            string serial = Directory.GetDirectories("/sys/block").OrderBy(d => d, StringComparer.Ordinal)
                .SelectMany(d => new[] { Path.Combine(d, "serial"), Path.Combine(d, "device", "serial") })
                .Where(File.Exists).Select(f => File.ReadAllText(f).Trim()).FirstOrDefault(s => s.Length > 0);

            var id = (string)typeof(InstallScript).GetMethod("GetComputerId", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

            if (serial != null)
                Assert.Equal("D" + serial, id);
            else
                Assert.StartsWith("G", id);
        }

        [Fact]
        public void ComputerIdFallsBackToTheRegistryValue()
        {
            var tool = Path.GetTempFileName();
            // The fake tool prints a serial line but exits with 1, and the id must still come from
            // the registry fallback.
            File.WriteAllText(tool, "#!/bin/sh\necho 'Hard Drive Serial Number__________: 123'\nexit 1\n");
            Support.Bash("chmod +x " + tool);

            string first = WMITest.Program.GetComputerID(tool);
            string second = WMITest.Program.GetComputerID(tool);
            File.Delete(tool);

            Assert.StartsWith("G", first);
            // Two calls give the same id because the fallback value is stored in the registry and
            // read back. The part after the "G" is the Base32 form of the 8 stored bytes.
            Assert.Equal(first, second);
            var stored = (byte[])Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion", "CH_COM", null);
            Assert.Equal(8, stored.Length);
            Assert.Equal(stored, Base32.FromBase32(first.Substring(1)));
        }

        [Fact]
        public void IsLocalMachineKnowsThisMachine()
        {
            Assert.True(WMITest.Program.IsLocalMachine("localhost"));
            Assert.True(WMITest.Program.IsLocalMachine(Dns.GetHostName()));
            // The .invalid top-level domain never resolves, so this name cannot be the local
            // machine.
            Assert.False(WMITest.Program.IsLocalMachine("no-such-host.invalid"));
        }

        [Fact]
        public void FindOpenPortReportsOnlyTheListeningAddress()
        {
            var listener = new TcpListener(IPAddress.Parse("127.0.0.1"), 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;

            var open = new NetworkHelper().FindOpenPort(new List<IPAddress> { IPAddress.Parse("127.0.0.1"), IPAddress.Parse("127.0.0.2") }, port, 10);
            listener.Stop();

            Assert.Equal(new[] { IPAddress.Parse("127.0.0.1") }, open);
        }

        [Fact]
        public void FindOpenPortCountsEveryConnectAcceptedAtOnce()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            // The large backlog and the accepting thread let 30000 connects succeed. The thread
            // ends when Stop makes AcceptSocket throw.
            listener.Start(5000);
            new System.Threading.Thread(() => { try { while (true) listener.AcceptSocket().Close(); } catch (Exception) { } }) { IsBackground = true }.Start();

            // The same address is given 30000 times, and every accepted connect must be counted,
            // so duplicates are not merged.
            var open = new NetworkHelper().FindOpenPort(Enumerable.Repeat(IPAddress.Loopback, 30000).ToList(), ((IPEndPoint)listener.LocalEndpoint).Port, 400);
            listener.Stop();

            Assert.Equal(30000, open.Count);
        }

        [Fact]
        public void FindOpenMySqlNeedsTheTamDatabase()
        {
            using (var server = new LoopbackServer())
            {
                var addresses = new List<IPAddress> { IPAddress.Loopback };
                // A listening server without a tam database is not reported. Once tam exists, the
                // same address is found.
                Assert.Empty(new NetworkHelper().FindOpenMySql(addresses, server.Port, 10));

                server.Sql("CREATE DATABASE tam");
                Assert.Equal(addresses, new NetworkHelper().FindOpenMySql(addresses, server.Port, 10));
            }
        }

        [Fact]
        public void SingleServerScanEndsWhenAServerAnswersBeforeAllAreQueued()
        {
            using (var server = new LoopbackServer())
            {
                server.Sql("CREATE DATABASE tam");
                var addresses = new List<IPAddress> { IPAddress.Loopback };
                // A first scan loads the client, so that the server answers while the rest are queued.
                new NetworkHelper().FindOpenMySql(addresses, server.Port, 10);
                addresses.AddRange(Enumerable.Repeat(IPAddress.Parse("127.0.0.2"), 300000));
                var helper = new NetworkHelper();
                // As FindSingleOpenMySql sets it, without a scan of this machine's network.
                typeof(NetworkHelper).GetField("singleMode", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(helper, true);

                // Running the scan as a task lets Wait give up after a minute instead of hanging
                // the test run.
                var scan = Task.Run(() => helper.FindOpenMySql(addresses, server.Port, 100));

                Assert.True(scan.Wait(60000), "the scan never ended");
                Assert.Equal(new[] { IPAddress.Loopback }, scan.Result);
            }
        }
    }
}
