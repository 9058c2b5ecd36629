using System;
using System.IO;
using RenneTix.CONPackage;

namespace RenneTix.Example
{
    /// <summary>
    /// Prints a package's title, display name and title id, lists its files and extracts them into
    /// a folder: the second argument, or the package's name with "_files".
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: RenneTix.Example.exe <package> [folder]");
                return 1;
            }
            Initialize package = new Initialize(args[0]);
            string folder = args.Length > 1 ? args[1] : args[0] + "_files";
            Console.WriteLine("Title name:   " + package.HeaderData.TitleName);
            Console.WriteLine("Display name: " + package.HeaderData.DisplayName);
            Console.WriteLine("Title id:     " + package.HeaderData.TitleID);
            Directory.CreateDirectory(folder);
            foreach (string name in package.EmbeddedFileNames)
            {
                byte[] data = package.Extract(name);
                File.WriteAllBytes(Path.Combine(folder, name), data);
                Console.WriteLine(name + " (" + data.Length + " bytes)");
            }
            package.Close();
            return 0;
        }
    }
}
