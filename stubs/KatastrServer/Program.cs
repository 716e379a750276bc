// Starts the land-registry replacement server by hand: KatastrServer.exe [port] [data file].
using System;
using System.IO;

namespace KatastrServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 0;
            string soubor = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KatastrData.xml");
            using (var server = new Server(soubor, port))
            {
                server.Start();
                Console.WriteLine("Služby katastru: " + server.Adresa + "ciselnik, " + server.Adresa + "sestavy, " + server.Adresa + "vyhledat");
                Console.WriteLine("Ukončení klávesou Enter.");
                Console.ReadLine();
            }
        }
    }
}
