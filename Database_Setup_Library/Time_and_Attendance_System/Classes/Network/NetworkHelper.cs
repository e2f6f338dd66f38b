/*
 * Finds hosts on the local IPv4 subnet that answer on a given port, either by raw TCP connects or
 * by opening a MySQL connection. GetNetworkIpAddresses lists every host address in the subnet of
 * the single active interface. FindOpenPort and FindOpenMySql then probe that list concurrently,
 * counting in-flight probes in waitingForResponses, capping them with maxQueriesAtOneTime and
 * collecting hits in openPorts under a lock. Both scans reset the shared fields, so one instance
 * should run one scan at a time.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using NORDEVEX.Shared;

using MySql.Data.MySqlClient;

namespace Time_and_Attendance_System.Classes.Network
{
  class NetworkHelper
  {
    readonly IProgress progress;

    int waitingForResponses;
    List<IPAddress> openPorts;
    bool stop;

    bool singleMode;

    /// <summary>
    /// Subnets with a shorter prefix than this are not scanned; this is 24 unless the constructor
    /// sets it, which caps a scan at 254 hosts by default.
    /// </summary>
    readonly int minPrefixLength = 24;
    int maxQueriesAtOneTime = 200;

    public NetworkHelper() { }
    public NetworkHelper(IProgress progress)
      : this()
    {
      this.progress = progress;
    }
    public NetworkHelper(Int32 minPrefixLength, IProgress progress)
      : this(progress)
    {
      this.minPrefixLength = minPrefixLength;
    }
    /// <summary>
    /// Returns an empty list when there is not exactly one suitable interface, or not exactly one
    /// suitable address on it.
    /// </summary>
    public List<IPAddress> GetNetworkIpAddresses()
    {
      var network = GetSingleInterface();

      if (network == null)
        return new List<IPAddress>();

      var unicastIp = GetSingleUnicastIp(network);

      if (unicastIp != null) 
        return GetAddresses(unicastIp);
      return new List<IPAddress>();
    }

    public List<IPAddress> FindOpenPort(List<IPAddress> sourceAddresses, Int32 port, Int32 maxQueries)
    {
      openPorts = new List<IPAddress>();
      stop = false;
      maxQueriesAtOneTime = maxQueries;

      var thread = new Thread(StartScan);
      thread.IsBackground = true;
      thread.Start(new object[] {sourceAddresses, port});

      // The scan gets 60 seconds; after that stop is raised and the thread gets 5 more seconds
      // before the results gathered so far are copied out.
      if (!thread.Join(TimeSpan.FromSeconds(60)))
      {
        stop = true;
        thread.Join(TimeSpan.FromSeconds(5));
      }

      lock (openPorts)
        return new List<IPAddress>(openPorts);
    }

    public List<IPAddress> FindOpenMySql()
    {
      return FindOpenMySql(GetNetworkIpAddresses(), 3306, 100);
    }

    public List<IPAddress> FindSingleOpenMySql()
    {
      singleMode = true;

      return FindOpenMySql(GetNetworkIpAddresses(), 3306, 100);
    }

    /// <summary>
    /// Runs on the caller's thread and blocks until every queued probe has finished, then returns
    /// the shared openPorts list itself.
    /// </summary>
    public List<IPAddress> FindOpenMySql(List<IPAddress> sourceAddresses, Int32 port, Int32 maxQueries)
    {
      openPorts = new List<IPAddress>();
      stop = false;
      maxQueriesAtOneTime = maxQueries;

      if (progress != null)
      {
        progress.Maximum = sourceAddresses.Count;
        progress.Value = 0;
      }

      StartScanMySql(new object[] { sourceAddresses, port });

      return openPorts;
    }

    static List<IPAddress> GetAddresses(System.Net.NetworkInformation.UnicastIPAddressInformation unicastIp)
    {
      var addr = unicastIp.Address;

      var maskLength = GetPrefixLength(unicastIp.IPv4Mask);

      var mask = unicastIp.IPv4Mask;

      long networkAddress = ToInt(addr) & ToInt(mask);

      long maxAddressCount = (long)Math.Pow(2, (32 - maskLength)) - 2;

      var result = new List<IPAddress>();

      for (long addressCount = (networkAddress + 1); addressCount <= (networkAddress + maxAddressCount); addressCount++)
      {
        result.Add(ToAddress(addressCount));
      }

      return result;
    }

    static long ToInt(IPAddress addr)
    {
      byte[] address = addr.GetAddressBytes();

      long result = 0;

      for (var i = 0; i < address.Length; i++)
        result = (result << 8) + address[i];

      return result;
    }

    /// <summary>
    /// IPAddress.Parse accepts a single decimal number as a whole 32-bit address, so 3232235777
    /// becomes 192.168.1.1.
    /// </summary>
    static IPAddress ToAddress(long addr)
    {
      return IPAddress.Parse(addr.ToString(CultureInfo.InvariantCulture));
    }

    static Int32 GetPrefixLength(IPAddress mask)
    {
      int prefixLength = 32;

      for (long val = ToInt(mask); (val & 1) == 0 && prefixLength > 0; val >>= 1, prefixLength--)
        ;

      return prefixLength;
    }

    /// <summary>
    /// Returns null both when no interface is up and when more than one is, so the caller never has
    /// to choose between adapters.
    /// </summary>
    static System.Net.NetworkInformation.NetworkInterface GetSingleInterface()
    {
      System.Net.NetworkInformation.NetworkInterface result = null;

      foreach (var network in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
        if (network.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up &&
            network.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback &&
            network.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Tunnel)
        {
          if (result != null)
            return null;

          result = network;
        }

      return result;
    }

    void StartScan(object o)
    {
      List<IPAddress> destinationAddresses = (List<IPAddress>)((Object[])o)[0];
      Int32 port = (int)((Object[])o)[1];

      foreach (var address in destinationAddresses)
      {
        // Spins until an outstanding connect completes and EndConnect lowers the counter below the
        // cap.
        while (waitingForResponses >= maxQueriesAtOneTime)
          Thread.Sleep(0);

        if (stop)
          break;

        try
        {
          Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
          socket.BeginConnect(new IPEndPoint(address, port), EndConnect, new Object[] { socket, address });
          Interlocked.Increment(ref waitingForResponses);
        }
        catch (Exception) { }
      }

      // Waits for outstanding callbacks so that FindOpenPort's Join covers them, unless stop cuts
      // the wait short.
      while (waitingForResponses > 0 && !stop)
        Thread.Sleep(500);
    }

    void StartScanMySql(object o)
    {
      var destinationAddresses = (List<IPAddress>)((Object[])o)[0];
      var port = (int)((Object[])o)[1];

      var connStringBuilder = new MySqlConnectionStringBuilder();
      connStringBuilder.ConnectionTimeout = 3;
      connStringBuilder.Database = "tam";
      connStringBuilder.UserID = "NORDEVEX_User";
      connStringBuilder.Password = "<db-password>";
      connStringBuilder.Port = (uint)port;
      connStringBuilder.DefaultCommandTimeout = 1800;

      var connString = connStringBuilder.ToString();


      foreach (var address in destinationAddresses)
      {
        if (stop)
          break;

        Interlocked.Increment(ref waitingForResponses);

        // Every path through the work item ends in PerformConnectStep, which advances progress and
        // lowers the counter that the final wait loop depends on.
        ThreadPool.QueueUserWorkItem(state =>
          {
            try
            {
              if (stop)
              {
                PerformConnectStep();
                return;
              }

              var conn = new MySqlConnection(new MySqlConnectionStringBuilder(connString) { Server = address.ToString() }.ToString());
              conn.Open();

              lock (openPorts)
                openPorts.Add(address);

              conn.Close();

              PerformConnectStep();

              // In single mode the first server found raises stop, so later work items skip
              // connecting and the loop stops queueing.
              if(singleMode)
                stop = true;
            }
            catch (Exception)
            {
              PerformConnectStep();
            }
          });
      }

      while (waitingForResponses > 0)
        Thread.Sleep(500);
    }

    private void PerformConnectStep()
    {
      if (progress != null)
        progress.PerformStep();

      Interlocked.Decrement(ref waitingForResponses);
    }

    /// <summary>
    /// Runs on a completion thread; whatever happens, the finally block closes the socket and
    /// lowers the counter.
    /// </summary>
    void EndConnect(IAsyncResult ar)
    {
      try
      {
        Socket socket = (Socket)((Object[])ar.AsyncState)[0];
        socket.EndConnect(ar);

        if (!socket.Connected)
          return;

        lock (openPorts)
          openPorts.Add((IPAddress)((Object[])ar.AsyncState)[1]);

        socket.Disconnect(true);
      }
      catch (Exception) { }
      finally
      {
        ((Socket)((Object[])ar.AsyncState)[0]).Close();
        Interlocked.Decrement(ref waitingForResponses);
      }
    }

    /// <summary>
    /// Accepts only IPv4 addresses whose mask prefix is at least minPrefixLength, and returns null
    /// if more than one qualifies.
    /// </summary>
    System.Net.NetworkInformation.UnicastIPAddressInformation GetSingleUnicastIp(System.Net.NetworkInformation.NetworkInterface network)
    {
      System.Net.NetworkInformation.UnicastIPAddressInformation result = null;

      foreach (var unicastIp in network.GetIPProperties().UnicastAddresses)
        if (unicastIp.Address.AddressFamily == AddressFamily.InterNetwork &&
            unicastIp.IPv4Mask != null &&
            GetPrefixLength(unicastIp.IPv4Mask) >= minPrefixLength)
        {
          if (result != null)
            return null;

          result = unicastIp;
        }

      return result;
    }
  }
}
