// Stand-in for the external save compression tool that Eternia_Crystal runs through
// MainWindow.RunExternalTool (Properties.Resources.cmd_text); the real tool is not part of this
// project. It deflates (Compressing) or inflates (Decompressing) with DeflateStream.
using System;
using System.IO;
using System.IO.Compression;

namespace SaveCompressor
{
    internal static class Program
    {
        /// <summary>
        /// Takes the mode word, then two paths each introduced by a literal double quote, as in
        /// Decompressing \"source \"target. A path may hold spaces, so the arguments after the mode
        /// are joined back before they are split at those quotes.
        /// </summary>
        private static int Main(string[] args)
        {
            string[] paths = args.Length > 1 ? string.Join(" ", args, 1, args.Length - 1).Split('"') : new string[0];
            if (paths.Length != 3)
            {
                Console.Error.WriteLine("usage: SaveCompressor.exe Compressing|Decompressing \\\"<source> \\\"<target>");
                return 1;
            }
            string source = paths[1].TrimEnd(' ');
            string target = paths[2];
            if (args[0] != "Compressing" && args[0] != "Decompressing")
            {
                Console.Error.WriteLine("Unknown mode: " + args[0]);
                return 1;
            }
            if (!File.Exists(source))
            {
                Console.Error.WriteLine("Source not found: " + source);
                return 1;
            }
            using (FileStream input = File.OpenRead(source))
            using (FileStream output = File.Create(target))
            {
                if (args[0] == "Compressing")
                    using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress))
                        input.CopyTo(deflate);
                else
                    using (DeflateStream inflate = new DeflateStream(input, CompressionMode.Decompress))
                        inflate.CopyTo(output);
            }
            return 0;
        }
    }
}
