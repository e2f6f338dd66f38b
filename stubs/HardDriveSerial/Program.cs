// Stand-in for a device reader: the maker's tool that reads the hard drive's serial number.
// Prints the serial of the first disk that Linux shows one for, in the line that
// WMITest.Program.GetComputerID reads, and exits 1 where no disk shows one.
using System;
using System.IO;
using System.Linq;

namespace HardDriveSerial
{
    public static class Program
    {
        public static int Main()
        {
            var disks = Directory.Exists("/sys/block") ? Directory.GetDirectories("/sys/block").OrderBy(d => d, StringComparer.Ordinal) : Enumerable.Empty<string>();
            foreach (var disk in disks)
            {
                foreach (var file in new[] { Path.Combine(disk, "serial"), Path.Combine(disk, "device", "serial") })
                {
                    var serial = File.Exists(file) ? File.ReadAllText(file).Trim() : "";
                    if (serial.Length > 0)
                    {
                        Console.WriteLine("Hard Drive Serial Number__________: " + serial);
                        return 0;
                    }
                }
            }
            Console.Error.WriteLine("No disk shows a serial number.");
            return 1;
        }
    }
}
