// Part of the application-server stand-in: file-mark supplements (GINVPSU) and the GINSARE rows.
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.General.ApplicationInterface;
using Telvovio.Gin.Interface;
using static Telvovio.Gin.Interface.SeznamDoplnkuSpisoveZnackyDataSet;

namespace Telvovio.Gin.AppServer
{
    /// <summary>Doplňky spisové značky: tabulku GINVPSU plní volající.</summary>
    [GStoreTable("GINVPSU", typeof(SeznamDoplnkuSpisoveZnackyDataTable))]
    public class GGinvpsuLogic : GServerObject, IGGinvpsu
    {
        public SeznamDoplnkuSpisoveZnackyDataSet SeznamDoplnkuSpZn(params GFilter<ColSeznamDoplnkuSpisoveZnacky>[] filters)
        {
            return new SeznamDoplnkuSpisoveZnackyDataSet(GStore.Select(Server.Table<SeznamDoplnkuSpisoveZnackyDataTable>("GINVPSU"), filters));
        }
    }

    public class GGinvpsuReaderLogic : GServerObject, IGGinvpsuReader
    {
        public GServiceListResponse<GGinvpsuDto> List(GServiceListRequest<ColSeznamDoplnkuSpisoveZnacky> request)
        {
            return new GServiceListResponse<GGinvpsuDto>
            {
                Data = GStore.Select(Server.Table<SeznamDoplnkuSpisoveZnackyDataTable>("GINVPSU"), request.Filters)
                    .Select(r => new GGinvpsuDto { ixs_su = r.ixs_su, cj_ext = r.cj_ext, k_v = r.k_v, aktivita = r.aktivita, dat_zmena = r.dat_zmena }).ToList()
            };
        }
    }

    [GStoreTable("GINSARE", typeof(GGinsareDataSet.SeznamDataTable))]
    public class GGinsareLogic : GServerObject, IGGinsare
    {
        private GGinsareDataSet.SeznamDataTable Tabulka
        {
            get { return Server.Table<GGinsareDataSet.SeznamDataTable>("GINSARE"); }
        }

        public GGinsareDataSet.SeznamDataTable Seznam(params GFilter<FilterGinsare>[] filters)
        {
            return GStore.Select(Tabulka, filters);
        }

        public void Uloz(GGinsareDataSet.SeznamRow row)
        {
            GStore.Uloz(Tabulka, row, "ixs_are");
        }
    }
}
