/*
 * Declares the document property service. It lists, adds, copies, corrects and removes the
 * profiles, structures and property values attached to a document, and reads single values. It
 * also converts between typed values and the stored pair of texts hovla and hovlaTxt.
 * PretypujGTypeNaHovla and PretypujEsuNaHovla produce that pair through out parameters, while the
 * PretypujHovlaNa methods take hovla and return a typed value. SeznamVlastnostiDataset carries the
 * rows that describe what is attached. VlastnostiDataSet reuses the same table type for adding
 * many values at once.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Vlastnosti dokumentů: profily, struktury a hodnoty vlastností.</summary>
    public interface IGGinVlastnosti
    {
        bool ExistujiVlastnostiPro(GString ixx, bool hledejVArchivniDb);

        SeznamVlastnostiDataset SeznamVlastnosti(GString ixx, bool hledejVArchivniDb, GString ixsVla, bool filtrUrovenDleParametru);

        GInt16 PridejProfilKDokumentu(GString ixp, GString ixsPro, GInt32 poradiVSeznamu);

        GInt16 PridejStrukturuKDokumentu(GString ixp, GString ixsStv, GInt32 poradiVSeznamu);

        GInt16 PridejVlastnostKDokumentu(GString ixp, GString ixsVla, GString hovla, GString hovltxt, GInt16 porCislo, GInt32 poradiVSeznamu);

        /// <summary>
        /// Bulk counterpart of PridejVlastnostKDokumentu; it reads the rows of a VlastnostiDataSet
        /// instead of single arguments.
        /// </summary>
        void PridejVlastnostiKDokumentu(GString ixp, VlastnostiDataSet vlastnostiDataSet);

        void KopirujVlastnostiDokumentu(GString ixpOd, GString ixpDo);

        void SmazaniProfiluUDokumentu(GString ixp, GString ixsPro, GInt16 porCislo);

        void SmazaniStrukturyUDokumentu(GString ixp, GString ixsPro, GString ixsStv, GInt16 porCislo);

        /// <summary>
        /// Removing or correcting one value needs the full path ixsPro, ixsStv and ixsVla plus
        /// porCislo, mirroring the row columns ixs_pro, ixs_stv, ixs_vla and por_cislo.
        /// </summary>
        void SmazaniVlastnostiUDokumentu(GString ixp, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 porCislo);

        void OpravVlastnostUDokumentu(GString ixp, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 porCislo, GString hovla, GString hovltxt);

        void HodnotaVlastnosti(GString ixx, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 porCislo, out GString hovla, out GString hovlaTxt);

        void PretypujGTypeNaHovla(IGDbType hovlaGType, out GString hovla, out GString hovlaTxt);

        /// <summary>
        /// Packs a subject reference, its representative order and texts into the hovla pair;
        /// porZast is a GInt16 here.
        /// </summary>
        void PretypujEsuNaHovla(GString ixsEsu, GInt16 porZast, GString licZast, GString esuTxt, out GString hovla, out GString hovlaTxt);

        GInt16 PretypujHovlaNaInt16(GString hovla);

        GInt32 PretypujHovlaNaInt32(GString hovla);

        GDecimal PretypujHovlaNaDecimal(GString hovla);

        GDate PretypujHovlaNaDate(GString hovla);

        GDateTime PretypujHovlaNaDateTime(GString hovla);

        /// <summary>
        /// Takes a hovla and returns a subject reference, but porZast comes back as GInt32, while
        /// PretypujEsuNaHovla takes it as GInt16.
        /// </summary>
        void PretypujHovlaNaIxsEsu(GString hovla, out GString ixsEsu, out GInt32 porZast, out GString licZast);

        GString GetNazevProfilStruktura(GString ixsProStv, bool prizPro);

        GString GetIxsStvDleKodu(GString kodStv);

        bool ExistujeVlastnostUDokumentu(GString ixx, GString ixsPro, GString ixsStv, GString ixsVla, GInt16 poradoveCislo);

        GInt32 PocetVlastnostiUDokumentu(GString ixx, GString ixsVla);

        bool ZalozVlastnostiDleTypuDokumentu(GString ixp, GString ixsTyp);
    }

    /// <summary>Profily, struktury a vlastnosti objektu; profil nemá strukturu ani vlastnost, struktura nemá vlastnost.</summary>
    public class SeznamVlastnostiDataset : GDataSet<SeznamVlastnostiDataset.SeznamVlastnostiDataTable>
    {
        public SeznamVlastnostiDataset(SeznamVlastnostiDataTable table) : base(table) { }

        public SeznamVlastnostiDataTable SeznamVlastnosti
        {
            get { return Table; }
        }

        public class SeznamVlastnostiDataTable : GDataTable<SeznamVlastnostiRow>
        {
        }

        public class SeznamVlastnostiRow : GDataRow
        {
            protected internal SeznamVlastnostiRow(DataRowBuilder builder) : base(builder) { }

            public GString ixx { get { return Str(); } set { Set(value); } }
            public GString ixs_pro { get { return Str(); } set { Set(value); } }
            public GString ixs_stv { get { return Str(); } set { Set(value); } }
            public GString ixs_vla { get { return Str(); } set { Set(value); } }
            public GInt16 por_cislo { get { return I16(); } set { Set(value); } }
            public GInt32 poradi { get { return I32(); } set { Set(value); } }
            /// <summary>
            /// hovla and hovla_txt hold the same pair of texts that the Pretypuj methods produce
            /// through their out parameters.
            /// </summary>
            public GString hovla { get { return Str(); } set { Set(value); } }
            public GString hovla_txt { get { return Str(); } set { Set(value); } }
        }
    }

    /// <summary>Vlastnosti k přidání dokumentu (sloupec ixx se nepoužije); prázdné pořadové číslo a pořadí zvolí server.</summary>
    public class VlastnostiDataSet : GDataSet<SeznamVlastnostiDataset.SeznamVlastnostiDataTable>
    {
        /// <summary>
        /// Exposes the shared table under a name for properties being added. Unlike
        /// SeznamVlastnostiDataset, this class declares no constructor that takes a table.
        /// </summary>
        public SeznamVlastnostiDataset.SeznamVlastnostiDataTable Vlastnosti
        {
            get { return Table; }
        }
    }
}
