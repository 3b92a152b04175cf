// Part of the application-server stand-in: the log, the per-phase step and the data-message statistics.
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Telvovio.General;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.AppServer
{
    /// <summary>Zapisuje řádky logu do tabulky WFLLOG.</summary>
    public class GWflLogLogic : GServerObject, IGWflLog
    {
        public void Log(string calling, string msg)
        {
            Server.AddRow("WFLLOG", new { datum = DateTime.Now, ixs_zmp = UserProcess.SessionInfo.IxsZmp, volajici = calling, zprava = msg });
        }
    }

    /// <summary>Krok fáze: sbalí gzipem data fáze z tabulky GINGZIP a vrátí je v base64.</summary>
    public class GGingzipLogic : GServerObject, IGGingzip
    {
        public bool Run(string faze, ref string vysledek)
        {
            string[] data = GStore.Where(Server.Table("GINGZIP"), "faze", faze).Select(r => r["data"].ToString()).ToArray();
            if (data.Length == 0)
                return false;
            MemoryStream output = new MemoryStream();
            using (GZipStream zip = new GZipStream(output, CompressionLevel.Optimal))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(string.Join("\n", data));
                zip.Write(bytes, 0, bytes.Length);
            }
            vysledek = Convert.ToBase64String(output.ToArray());
            return true;
        }
    }

    /// <summary>Počty datových zpráv (tabulka GINLIUD, sloupec datum) po dnech; první i poslední den rozsahu se počítají celé.</summary>
    public class GGinliudLogic : GServerObject, IGGinliud
    {
        public SeznamGinliudDataSet.SeznamGinliudDataTable SeznamGinliud(GDateTime odDatumu, GDateTime doDatumu)
        {
            DateTime od = odDatumu == null || odDatumu.IsNull ? DateTime.MinValue : odDatumu.Value;
            DateTime @do = doDatumu == null || doDatumu.IsNull ? DateTime.MaxValue : doDatumu.Value;
            SeznamGinliudDataSet.SeznamGinliudDataTable result = new SeznamGinliudDataSet.SeznamGinliudDataTable();
            foreach (var den in Server.Table("GINLIUD").Rows.Cast<DataRow>().Select(r => Convert.ToDateTime(r["datum"]))
                .Where(d => d.Date >= od.Date && d.Date <= @do.Date).GroupBy(d => d.Date).OrderBy(g => g.Key))
                result.AddRow(den.Key, den.Count());
            return result;
        }
    }
}
