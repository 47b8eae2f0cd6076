// Stand-in for the CAD system's .NET API (sxnet): the CAD system is a host program that can't
// run here, so commands are printed to standard output instead of being carried out.
using System;

namespace sxnet
{
    public static class SxSys
    {
        /// <summary>
        /// Prints one line, "sxnet: " followed by the commands joined by single spaces.
        /// </summary>
        public static void command(string[] commands, bool wait)
        {
            Console.WriteLine("sxnet: " + string.Join(" ", commands));
        }
    }
}
