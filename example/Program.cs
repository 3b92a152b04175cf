/*
 * Seeds an in-memory substitute server with rows for three table names and opens a user process
 * over it with fixed session identifiers. It then calls three library objects that share that
 * process and prints what they return to the console.
 */
using System;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.AppServer;
using Telvovio.Gin.Client;

namespace Telvovio.Gin.Example
{
    /// <summary>Přihlásí uživatele k náhradě aplikačního serveru a spustí několik úloh knihovny.</summary>
    public static class Program
    {
        public static void Main()
        {
            GAppServer server = new GAppServer();
            server.AddRow("GINSBUD", new { budova_kod = "B1", nazev = "Radnice" });
            server.AddRow("GINSMIS", new { mistnost_kod = "101", budova_kod = "B1", segment_kod = "S1", nazev = "Podatelna" });
            server.AddRow("GINLIUD", new { datum = new DateTime(2026, 12, 1, 9, 30, 0) });
            server.AddRow("GINLIUD", new { datum = new DateTime(2026, 12, 1, 14, 0, 0) });
            server.AddRow("GINLIUD", new { datum = new DateTime(2026, 12, 2, 8, 15, 0) });

            // The same server instance that received the AddRow calls is passed here, so the
            // library objects created below work against the rows seeded above.
            GUserProcess proces = new GUserProcess(server, new GSessionInfo { IxsZmp = "ZMP000000001", IxsFun = "FUN000000001", IxsSu = "SU0000000001" });

            Console.WriteLine("Budova B1: " + new GGinsbud(proces).NazevBudovy("B1"));
            Console.WriteLine("Místnost 101/B1/S1: " + new GGinsmis(proces).NazevMistnosti("101", "B1", "S1"));
            // Both date bounds are GDateTime.Null. Each returned item exposes datum and pocet, and
            // datum.Value is printed with day and month without leading zeros.
            foreach (var den in new GGinliud(proces).SeznamGinliud(GDateTime.Null, GDateTime.Null))
                Console.WriteLine("Datové zprávy " + den.datum.Value.ToString("d.M.yyyy") + ": " + den.pocet);
        }
    }
}
