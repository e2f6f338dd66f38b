/*
 * Runs as a custom installer action that sets up a local MySQL server as a Windows service and
 * fills its database. Before install, it calls Rollback when a network lookup returns an existing
 * server. After install, it removes any earlier service and picks a free TCP port, asking the user
 * when the port is taken. It then writes that port and the install paths into my.ini, installs and
 * starts the service, and creates the "tam" database from an embedded SQL script with retries.
 * Holiday rows, one computer-id row and a firewall rule follow the schema, and each of these
 * swallows its own errors; before uninstall the service is stopped and removed through mysqld.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Configuration.Install;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

using NetFwTypeLib;
using Time_and_Attendance_System.Classes;
using Time_and_Attendance_System.Classes.Network;

namespace Database_Setup_Library
{
    [System.ComponentModel.RunInstaller(true)]
    public class InstallScript : Installer
    {
        /// <summary>
        /// The quoted name is passed to both net and mysqld, so install, start, stop and removal
        /// all refer to the same service.
        /// </summary>
        private const string MySqlServiceName = "MySQL NORDEVEX Server";

        public InstallScript() {
            InitializeComponent();
        }

        /// <summary>
        /// Directory of the installed assembly, taken from the assemblypath context parameter; bin,
        /// bin64, data and my.ini are all resolved under it.
        /// </summary>
        private string BasePath {
            get { return Path.GetDirectoryName(Context.Parameters["assemblypath"]); }
        }

        /// <summary>
        /// A port counts as free when a loopback TCP connect fails, since any exception from
        /// Connect returns true; a successful connect means something is listening, so it returns
        /// false.
        /// </summary>
        public static bool IsPortAvailable(int port) {
            using(var t = new TcpClient()) {
                try {
                    t.Connect("localhost", port);
                }
                catch(Exception) {
                    return true;
                }
                return !t.Connected;
            }
        }

        private static void OpenPort(int port, string name) {
            // Every failure except the one ignored below is shown in a message box and otherwise
            // swallowed, so firewall problems never fail the install.
            Action<Exception> handleEx = (ex) => MessageBox.Show(ex.ToString());
            INetFwMgr mgr; // Create an instance
            try {
                // The firewall manager is created through its COM ProgID; if that fails there is
                // no policy to add the port to, so the method returns.
                var type = Type.GetTypeFromProgID("HNetCfg.FwMgr");
                mgr = (INetFwMgr)Activator.CreateInstance(type);
            }
            catch(Exception ex) {
                handleEx(ex);
                return;
            }
            try {
                var type = Type.GetTypeFromProgID("HNetCfg.FWOpenPort");
                INetFwOpenPort openPort = (INetFwOpenPort)Activator.CreateInstance(type);
                // Get the policy
                INetFwProfile profile = mgr.LocalPolicy.CurrentProfile;
                // The rule opens the TCP port to all scopes, in the current profile only.
                openPort.Scope = NET_FW_SCOPE_.NET_FW_SCOPE_ALL;
                openPort.Enabled = true;
                openPort.Name = name;
                openPort.Port = port;
                openPort.Protocol = NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP;
                profile.GloballyOpenPorts.Add(openPort);
            }
            catch(Exception ex) {
                // An exception whose message contains this text is dropped without any message.
                if(!ex.Message.Contains("There are no more endpoints")) {
                    handleEx(ex);
                }
            }
        }

        private static string GetComputerId() {
            // The embedded resource is written to a fresh temp file because GetComputerID takes a
            // file path; a failed delete afterwards is only traced.
            var tempAppPath = Path.GetTempFileName();
            File.WriteAllBytes(tempAppPath, Properties.Resources.NORDEVEX);
            string computerId = WMITest.Program.GetComputerID(tempAppPath);
            try {
                File.Delete(tempAppPath);
            }
            catch(Exception ex) {
                Trace.WriteLine(ex.Message);
            }
            return computerId;
        }

        /// <summary>
        /// Stops the service and waits, then runs mysqld --remove without waiting for it; any
        /// exception is shown and swallowed, so uninstallation continues regardless.
        /// </summary>
        private void InstallScriptBeforeUninstall(object sender, InstallEventArgs e) {
            try {
                // stop the service
                var p = Process.Start("net", "stop " + MySqlServiceName.Quote());
                p.WaitForExit();
                // uninstall
                var baseDir = Path.Combine(BasePath, (PlatformInfo.GetPlatform() == InstallScript.Platform.X64 ? "bin64" : "bin"));
                var path = Path.Combine(baseDir, "mysqld.exe");
                Process.Start(path, "--remove " + MySqlServiceName.Quote());
            }
            catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Replaces the table's contents with one row holding the escaped computer id; if any step
        /// fails the user is told and setup carries on.
        /// </summary>
        private static void SerialRegistration(MySqlConnection conn) {
            try {
                var cmd = new MySqlScript(conn, "DELETE FROM ser_reg;");
                cmd.Execute();
                string computerId = GetComputerId();
                cmd.Query = string.Format("INSERT INTO ser_reg(hard_id) VALUES('{0}');", MySqlHelper.EscapeString(computerId));
                cmd.Execute();
            }
            catch(Exception) {
                MessageBox.Show("Setup couldn't get activation information.\r\nPlease contact software vendor.");
            }
        }

        /// <summary>
        /// Reuses the caller's script object, replacing its Query per row. Holidays for the current
        /// year Y and for Y+1 go in with inf_holiday_id 1, dates as yyyy-MM-dd and single quotes in
        /// names doubled, so O'Day becomes O''Day. The first exception stops all remaining inserts
        /// and is only traced.
        /// </summary>
        private static void InsertHolidays(MySqlScript script) {
            try {
                for(int i = 0;i < 2;i++) {
                    Dictionary<string, DateTime> holidays = DateUtils.GetHolidays(DateTime.Now.Year + i);
                    foreach(var d in holidays) {
                        script.Query = string.Format("INSERT INTO `inf_holiday_days` (`inf_holiday_id`, `name`, `date`) VALUES(1,'{1}','{0}');", d.Value.ToString("yyyy-MM-dd"), d.Key.Replace("'", "''"));
                        script.Execute();
                    }
                }
            }
            catch(Exception ex) {
                Trace.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Called from the constructor; attaches the three handlers to the installer's events.
        /// </summary>
        private void InitializeComponent() {
            this.BeforeUninstall += this.InstallScriptBeforeUninstall;
            this.BeforeInstall += InstallScriptBeforeInstall;
            this.AfterInstall += InstallScriptAfterInstall;
        }
        private void InstallScriptBeforeInstall(object sender, InstallEventArgs e) {
            // If the lookup returns any entries, the first is named in the error and Rollback is
            // called with the saved state; with none, installation proceeds.
            var srvs = new NetworkHelper().FindSingleOpenMySql();
            if(srvs.Count > 0) {
                var sb = new System.Text.StringBuilder();
                sb.AppendFormat("There is already a running 'NORDEVEX Attendance System Server' on '{0}'.", srvs[0]).AppendLine();
                sb.AppendLine("The installation cannot continue.");
                sb.AppendLine();
                sb.AppendLine("Please uninstall all 'NORDEVEX Attendance System Server' instances on your network to continue.");
                MessageBox.Show(sb.ToString(), "Installation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Rollback(e.SavedState);
            }
        }
        private void InstallScriptAfterInstall(object sender, InstallEventArgs e) {
            var baseDir = BasePath;
            var path = Path.Combine(baseDir, (PlatformInfo.GetPlatform() == InstallScript.Platform.X64 ? "bin64" : "bin"), "mysqld.exe");

            // try to uninstall from previous installations
            {
                // Each command is awaited and its exit code ignored, so when no earlier service
                // exists these steps fail quietly and removal finishes before the new service is
                // installed.
                Process p = Process.Start("net", "stop " + MySqlServiceName.Quote());
                p.WaitForExit();

                p = Process.Start(path, "--remove " + MySqlServiceName.Quote());
                p.WaitForExit();
            }

            // remove slog and log
            foreach(var log in new string[]{"ib_logfile0", "ib_logfile1"}) {
                // Each file is deleted only when present, and a failed delete is traced without
                // stopping setup.
                if(File.Exists(Path.Combine(baseDir, "data", log))) {
                    try {
                        File.Delete(Path.Combine(baseDir, "data", log));
                    }
                    catch(Exception ex) {
                        Trace.WriteLine(ex.Message);
                    }
                }
            }

            // Starts at 3306 and loops until the port is free: a taken port opens the dialog
            // prefilled with it, OK re-checks the entered port, and any other result throws to
            // abort. Example: 3306 busy, user enters 3307 which is free, so the loop ends with
            // port 3307.
            int port = 3306;
            while(!IsPortAvailable(port)) {
                using(var f = new FormDatabaseConfig()) {
                    f.Port = port;
                    if(f.ShowDialog() == DialogResult.OK) {
                        port = f.Port;
                    }
                    else {
                        throw new InstallException("Installation was cancelled by user.");
                    }
                }
            }
            // modify config file
            {
                // The placeholders become the install folder with a trailing backslash, so C:\App
                // yields C:\App\ and C:\App\data\.
                string ini = File.ReadAllText(Path.Combine(baseDir, "my.ini"));
                ini = ini.Replace("$basedir", baseDir + "\\"); //basedir is set in 'my.ini' file per installation
                ini = ini.Replace("$datadir", baseDir + "\\data\\"); // datadir is set in 'my.ini' file per installation
                // The setting is appended only when that exact text is absent, so reinstalling
                // does not add it twice.
                if(!ini.Contains("query_cache_type = 1")) {
                    ini += "\r\nquery_cache_type = 1";
                }
                // Every match of port= followed by digits is rewritten, so all sections using that
                // spelling get the chosen port; a spaced form such as port = 3306 would not match.
                ini = System.Text.RegularExpressions.Regex.Replace(ini, "port=[0-9]*", "port=" + port);
                File.WriteAllText(Path.Combine(baseDir, "my.ini"), ini);
            }

            // install MySQL service and open firewall port    
            path = Path.Combine(baseDir, (PlatformInfo.GetPlatform() == InstallScript.Platform.X64 ? "bin64" : "bin"), "mysqld.exe");
            // Each command gets up to 30 seconds and the wait result is not checked; if the server
            // is not yet accepting connections, the Open below fails and the retry loop waits.
            var process = Process.Start(path, "--install " + MySqlServiceName.Quote());
            process.WaitForExit(30 * 1000);
            process = Process.Start("net", "start " + MySqlServiceName.Quote());
            process.WaitForExit(30 * 1000);

            // Stays true until the user agrees to replace an existing database; after that, a
            // retry that finds tam ends the loop instead of asking again.
            bool createDb = true;

            // install database "tam"
            const string userID = "NORDEVEX_User";
            const string password = "<database-password>";

            string connectionString = string.Format("host=localhost; uid={0}; password={1}; port={2}", userID, password, port);
            // There are up to 10 attempts, 2 seconds apart, and any exception restarts the whole
            // sequence. If all 10 fail, the last failure ends the install.
            for(int i = 0;i < 10;i++) {
                try {
                    var conn = new MySqlConnection(connectionString);
                    conn.Open();
                    try {
                        // Success here means tam exists. On the first such finding the user is
                        // asked: Yes drops it and goes on to recreate it, No breaks out and leaves
                        // the existing database, holidays, registration and firewall untouched.
                        conn.ChangeDatabase("tam");
                        if(createDb && MessageBox.Show("Replace existing database?", "Database Exists", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            createDb = false;
                        else
                            break;

                        var script = new MySqlScript(conn, "DROP DATABASE `tam`;");
                        script.Execute();
                    }
                    catch {
                        // Reached when tam was missing or a step above threw; the create script
                        // then runs on a fresh, unopened connection.
                        conn = new MySqlConnection(connectionString);
                    }
                    var create = new MySqlScript(conn, Properties.Resources.sql_script);
                    create.Execute();
                    // Reopened if the script left it closed, since ChangeDatabase and the inserts
                    // that follow need an open connection.
                    if(conn.State != System.Data.ConnectionState.Open) conn.Open();
                    conn.ChangeDatabase("tam");
                    // The create script object is reused for the holiday inserts, which now run
                    // against tam.
                    InsertHolidays(create);
                    SerialRegistration(conn);
                    OpenPort(port, MySqlServiceName);
                }
                catch(Exception ex) {
                    // Each failed attempt is logged as a warning with its iteration number before
                    // the retry or the final throw.
                    EventLog.WriteEntry("NORDEVEX Server Setup", "Iter: " + i + "\r\n" + ex.Message, EventLogEntryType.Warning);
                    if(i == 9)
                        throw new InstallException("Setup couldn't create the database: " + ex.Message, ex);
                    Thread.Sleep(2000);
                    continue;
                }
                break;
            }
        }
        [System.Diagnostics.Conditional("DEBUG")]
        void ShowParameters() {
            // Shows every installer context parameter as a key/value pair in one message box;
            // calls to it are compiled only in DEBUG builds.
            MessageBox.Show(string.Join("\r\n\r\n", Context.Parameters.Keys.OfType<string>().Select(p => string.Format("Key = {0}, Value = {1}", p, Context.Parameters[p]))));
        }
        /// <summary>
        /// Reports the processor architecture Windows runs on; callers pick bin64 for X64 and bin
        /// for anything else.
        /// </summary>
        internal class PlatformInfo {
            /// <summary>
            /// Sequential layout mirrors the native SYSTEM_INFO so the kernel32 calls can fill it
            /// by reference.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            struct SYSTEM_INFO
            {
                public ushort wProcessorArchitecture;
                public ushort wReserved;
                public uint dwPageSize;
                public IntPtr lpMinimumApplicationAddress;
                public IntPtr lpMaximumApplicationAddress;
                public UIntPtr dwActiveProcessorMask;
                public uint dwNumberOfProcessors;
                public uint dwProcessorType;
                public uint dwAllocationGranularity;
                public ushort wProcessorLevel;
                public ushort wProcessorRevision;
            };

            [DllImport("kernel32.dll")]
            static extern void GetSystemInfo(ref SYSTEM_INFO lpSystemInfo);

            [DllImport("kernel32.dll")]
            static extern void GetNativeSystemInfo(ref SYSTEM_INFO lpSystemInfo);

            // Constants
            const ushort PROCESSOR_ARCHITECTURE_INTEL = 0;
            const ushort PROCESSOR_ARCHITECTURE_IA64 = 6;
            const ushort PROCESSOR_ARCHITECTURE_AMD64 = 9;
            const ushort PROCESSOR_ARCHITECTURE_UNKNOWN = 0xffff;

            public static Platform GetPlatform() {
                SYSTEM_INFO sysInfo = new SYSTEM_INFO();
                // GetNativeSystemInfo needs Windows 5.1 or later and reports the real architecture
                // even to a 32-bit process under WOW64; older versions fall back to GetSystemInfo.
                if(Environment.OSVersion.Version.Major > 5 || (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor >= 1)) {
                    GetNativeSystemInfo(ref sysInfo);
                }
                else {
                    GetSystemInfo(ref sysInfo);
                }
                switch(sysInfo.wProcessorArchitecture) {
                    // IA64 and AMD64 both map to X64; any other value, UNKNOWN included, returns
                    // Unknown, which callers treat like X86.
                    case PROCESSOR_ARCHITECTURE_IA64:
                    case PROCESSOR_ARCHITECTURE_AMD64:
                        return Platform.X64;
                    case PROCESSOR_ARCHITECTURE_INTEL:
                        return Platform.X86;
                    default:
                        return Platform.Unknown;
                }
            }
        }
        /// <summary>
        /// Only X64 changes behavior in this installer, by selecting the bin64 folder.
        /// </summary>
        public enum Platform
        {
            X86,
            X64,
            Unknown
        }
    }
}
