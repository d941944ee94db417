// Stand-in for the BRAVOZA modelling tool (an installation's Bin\Bravoza.exe), which is not rebuilt:
// it prints the folder it runs from and each argument it got, one a line, and writes the same lines
// to launched.txt in that folder, so that a test can read what the tool was given.
using System;
using System.IO;
using System.Linq;

class Bravoza
{
    static void Main(string[] args)
    {
        // The launcher names the tool with backslashes, which MONO_IOMAP resolves.
        string folder = Path.GetDirectoryName(typeof(Bravoza).Assembly.Location.Replace('\\', '/'));
        var lines = new[] { folder }.Concat(args).ToArray();
        foreach (string line in lines)
            Console.WriteLine(line);
        File.WriteAllLines(Path.Combine(folder, "launched.txt"), lines);
    }
}
