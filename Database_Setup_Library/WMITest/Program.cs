/*
 * Builds a machine identifier and checks whether a host name or address refers to this computer.
 * GetComputerID prefers a drive serial number read from the output of an external program,
 * prefixed 'D'. Without one it falls back to a Base32 ID kept in the registry, prefixed 'G', which
 * is created and stored on first use.
 */
using System;
using System.Net;
using System.Net.Sockets;

using NORDEVEX.Shared;

using Microsoft.Win32;
using System.Diagnostics;
using System.Threading.Tasks;

namespace WMITest
{
  public class Program
  {
    public static String GetComputerID(String fileName)
    {
      String id = GetHardId(fileName);

      if (!String.IsNullOrEmpty(id))
        return "D" + id;
      else 
        return "G" + GetFromRegistry();
    }

    /// <summary>
    /// True when the resolved host name matches this machine's, when any resolved address is
    /// loopback, or when any resolved address is also one of this machine's; resolution failures
    /// give false.
    /// </summary>
    public static bool IsLocalMachine(String hostNameOrAddress)
    {
      try
      {
        IPHostEntry localhost = Dns.GetHostEntry(Dns.GetHostName());
        IPHostEntry hostEntry = Dns.GetHostEntry(hostNameOrAddress);

        if (localhost.HostName == hostEntry.HostName)
          return true;

        foreach (IPAddress address in hostEntry.AddressList)
        {
          if (IPAddress.IsLoopback(address))
            return true;

          foreach (IPAddress localhostAddress in localhost.AddressList)
            if (localhostAddress.Equals(address))
              return true;
        }
      }
      catch (SocketException) { }

      return false;
    }

    private static String GetHardId(String fileName)
    {
      ProcessStartInfo startInfo = new ProcessStartInfo();
      startInfo.FileName = fileName;
      startInfo.RedirectStandardOutput = true;
      startInfo.UseShellExecute = false;
      startInfo.WindowStyle = ProcessWindowStyle.Hidden;
      startInfo.CreateNoWindow = true;

      Process p = Process.Start(startInfo);
      if (p == null)
        return null;

      // The output is read as it comes, so a full pipe can't hold the tool up.
      Task<String> output = p.StandardOutput.ReadToEndAsync();
      p.WaitForExit(5000);

      // A tool still running after 5 seconds, or one exiting with a non-zero code, counts as no
      // serial.
      if (!(p.HasExited && p.ExitCode == 0))
        return null;

      string outputText = output.Result;

      string[] lines = outputText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
      foreach (string line in lines)
      {
        if(line.StartsWith("Hard Drive Serial Number__________: "))
        {
          string[] values = line.Split(':');
          // A serial containing a colon splits into more than two parts and is rejected.
          if (values.Length == 2)
            return values[1].Trim();
        }
      }

      return null;
    }

    static String GetFromRegistry()
    {
      object binary = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion", "CH_COM", null);
      if (!(binary is Byte[]))
      {
        Guid guid = Guid.NewGuid();
        Byte[] byteGuid = new Byte[8];

        // XORing the 16 GUID bytes pairwise gives 8 bytes. These encode to 8 characters for the
        // first 5 bytes, plus 5 for the last 3 and a marker, 14 characters in all.
        for (int i = 0; i < 8; i++)
          byteGuid[i] = (byte)(guid.ToByteArray()[i * 2] ^ guid.ToByteArray()[i * 2 + 1]);

        Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion", "CH_COM", byteGuid);

        return Base32.ToBase32(byteGuid);
      }
      else
      {
        return Base32.ToBase32(binary as Byte[]);
      }
    }
  }
}
