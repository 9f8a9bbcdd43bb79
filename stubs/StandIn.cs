// Stand-in for the program being updated, a host that can't be had here; stubs/serve also serves it as the setup.
// It carries only a file version for NowVersion, and notes in stand-in.log that it ran.
using System;
using System.IO;
using System.Reflection;

[assembly: AssemblyFileVersion("2.2.1.200")]

class StandIn
{
    static void Main()
    {
        File.AppendAllText("stand-in.log", AppDomain.CurrentDomain.FriendlyName + " ran\n");
    }
}
