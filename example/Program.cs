using System;
using System.IO;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The start: plays Unity's part. It builds the scene's root objects, then runs the commands that a
    /// player gives, one a line, from the file named as the first argument or from standard input.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            bool echo = args.Length > 0 || Console.IsInputRedirected;
            Commands commands = new Commands(Console.Out);
            Scene.Build(Console.Out);
            commands.Frame();
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                if (line == "quit" || line == "exit")
                {
                    break;
                }
                if (echo)
                {
                    Console.WriteLine("> " + line);
                }
                commands.Execute(line);
            }
            Engine.Quit();
            return commands.Failures == 0 ? 0 : 1;
        }
    }
}
