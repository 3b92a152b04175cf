// Part of the application-server stand-in: issuing identifiers for user extensions, files and batch requests.
using System;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.AppServer
{
    /// <summary>Vydané identifikátory nadstaveb (GINSUNA); nový záznam má aktivitu 100.</summary>
    [GStoreTable("GINSUNA", typeof(SeznamVydanychIxsUnaDataSet.SeznamVydanychIxsUnaDataTable))]
    public class GGinsunaLogic : GServerObject, IGGinsuna
    {
        public GString GenerujNoveIxsUna(GString faze, GString popis, GString aplObjekt, GString user)
        {
            GString ixsUna = Server.NewId();
            Data().AddRow(ixsUna, faze, popis, aplObjekt, user, (short)100);
            return ixsUna;
        }

        public SeznamVydanychIxsUnaDataSet SeznamVydanychIxsUna(params GFilter<FilGinsunaEnum>[] filters)
        {
            return new SeznamVydanychIxsUnaDataSet(GStore.Select(Data(), filters));
        }

        private SeznamVydanychIxsUnaDataSet.SeznamVydanychIxsUnaDataTable Data()
        {
            return Server.Table<SeznamVydanychIxsUnaDataSet.SeznamVydanychIxsUnaDataTable>("GINSUNA");
        }
    }

    /// <summary>Identifikátory vydané pro soubory a verze (GINSSER).</summary>
    [GStoreTable("GINSSER", typeof(DetailIxsSerDataSet.DetailIxsSerDataTable))]
    public class GGinsserLogic : GServerObject, IGGinsser
    {
        public GString GenerujNoveIxs(GString autor, GString popis, GString fileName, GInt16 verze, GInt16 subVerze)
        {
            GString ixsSer = Server.NewId();
            VlozZaznam(ixsSer, autor, popis, fileName, verze, subVerze);
            return ixsSer;
        }

        public SeznamVydanychIxsSerDataSet SeznamVydanychIxsSer(params GFilter<FilGinsserEnum>[] filters)
        {
            return new SeznamVydanychIxsSerDataSet(GStore.Select(Data(), filters));
        }

        public void VlozZaznam(GString ixsSer, GString autor, GString popis, GString fileName, GInt16 verze, GInt16 subVerze)
        {
            Data().AddRow(ixsSer, autor, popis, fileName, verze, subVerze);
        }

        public DetailIxsSerDataSet.DetailIxsSerRow NactiDetailIxsSer(GString ixsSer)
        {
            DetailIxsSerDataSet.DetailIxsSerDataTable table = GStore.Copy(Data(), GStore.Where(Data(), "ixs_ser", ixsSer));
            return table.Rows.Count > 0 ? table[0] : null;
        }

        public void OpravZaznam(GString ixsSer, GString autor, GString popis, GString fileName, GInt16 verze, GInt16 subVerze)
        {
            DetailIxsSerDataSet.DetailIxsSerRow row = (DetailIxsSerDataSet.DetailIxsSerRow)GStore.Find(Data(), "ixs_ser", ixsSer);
            row.autor = autor;
            row.popis = popis;
            row.file_name = fileName;
            row.verze = verze;
            row.sub_verze = subVerze;
        }

        private DetailIxsSerDataSet.DetailIxsSerDataTable Data()
        {
            return Server.Table<DetailIxsSerDataSet.DetailIxsSerDataTable>("GINSSER");
        }
    }

    /// <summary>Požadavky na identifikátory (GINLIXG) a identifikátory k nim vydané (GINCIXS).</summary>
    [GStoreTable("GINLIXG", typeof(GeneratorIxsDataSet.LogDataTable))]
    [GStoreTable("GINCIXS", typeof(GeneratorIxsDataSet.IxListDataTable))]
    public class GGeneratorIxsLogic : GServerObject, IGGeneratorIxs
    {
        public GeneratorIxsDataSet.LogDataTable SeznamPozadavku(params GFilter<FilterGinlixg>[] filters)
        {
            return GStore.Select(Log(), filters);
        }

        public GString[] DetailPozadavku(GInt32 idIxg)
        {
            return GStore.Where(IxList(), "id_ixg", idIxg).Select(r => ((GeneratorIxsDataSet.IxListRow)r).ixs).ToArray();
        }

        public GeneratorIxsDataSet.IxListDataTable SeznamIx(params GFilter<FilterGincixs>[] filters)
        {
            return GStore.Select(IxList(), filters);
        }

        public GString[] GenerujIxs(GeneratorIxsDataSet.LogRow data)
        {
            int idIxg = Log().Rows.Count + 1;
            Log().AddRow(idIxg, data.pocet, data.popis, DateTime.Now, UserProcess.SessionInfo.IxsZmp);
            GString[] ixs = Enumerable.Range(0, data.pocet).Select(i => (GString)Server.NewId()).ToArray();
            foreach (GString ix in ixs)
                IxList().AddRow(ix, idIxg);
            return ixs;
        }

        private GeneratorIxsDataSet.LogDataTable Log()
        {
            return Server.Table<GeneratorIxsDataSet.LogDataTable>("GINLIXG");
        }

        private GeneratorIxsDataSet.IxListDataTable IxList()
        {
            return Server.Table<GeneratorIxsDataSet.IxListDataTable>("GINCIXS");
        }
    }
}
