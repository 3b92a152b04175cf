/*
 * Declares management of external login accounts. This covers listing accounts, reading an account
 * header with its logins and linked ESU, and recording, cancelling, restoring and verifying
 * accounts. It also covers login uniqueness checks and moving links from one ESU to another. Each
 * read returns a table or row of one of the four GDataSet-based types below. EvidenceUctu takes
 * the header fields together with filled login and link tables, while GinsexuEvidence and
 * GindexuEvidence take the header fields and the login table separately.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Externí přihlašovací účty: účet (GINSEXU), jeho loginy (GINDEXU) a vazby na ESU (GINVEXU).</summary>
    public interface IGExtPrihlUcet
    {
        /// <summary>
        /// Filters are keyed by FiltrExtPrihlUcty; called with no arguments, the params array is
        /// empty.
        /// </summary>
        SeznamExtUctuDataSet.SeznamExtUctuDataTable NactiSeznamUctu(params GFilter<FiltrExtPrihlUcty>[] filters);

        /// <summary>
        /// Returns one GinsexuRow for the account identifier rather than a table.
        /// </summary>
        GinsexuDataSet.GinsexuRow NactiDetailGinsexu(GString ixsExu);

        /// <summary>
        /// pouzeAktualni selects only the current logins instead of all of the account's GindexuRow
        /// entries.
        /// </summary>
        GindexuDataSet.GindexuDataTable NactiSeznamGindexu(GString ixsExu, bool pouzeAktualni);

        GinvexuDataSet.GinvexuDataTable NactiSeznamEsu(GString ixsExu);

        /// <summary>
        /// The header arguments follow GinsexuRow's columns after novyZaznam. gindexuTable and
        /// ginvexuTable carry the logins and the ESU links.
        /// </summary>
        void EvidenceUctu(bool novyZaznam, GString ixsExu, GString ixsEsu, GString kontolni_otazka, GString kontolni_odpoved, GString mail, GString tel, GDateTime dat_vznik, GString poznamka, GInt16 aktivita, GInt16 verifExu, GindexuDataSet.GindexuDataTable gindexuTable, GinvexuDataSet.GinvexuDataTable ginvexuTable);

        void StornoUctu(GString ixsExu);

        void ObnovitUcet(GString ixsExu);

        void VerifikaceUctu(GString ixsExu);

        /// <summary>
        /// The extra ixsExu and porCislo arguments match the ixs_exu and por_cislo columns of
        /// GindexuRow.
        /// </summary>
        bool LoginJeUnikatni(GString login, GString ixsExu, GInt16 porCislo);

        /// <summary>
        /// This overload checks the login alone, without an account or a login number.
        /// </summary>
        bool LoginJeUnikatni(GString login);

        GString GetIdEuDleEsu(GString ixp, GString ixsEsu);

        bool EsuMaVztahKUctu(GString ixsExu, GString ixsEsu);

        /// <summary>
        /// Takes the same header arguments as EvidenceUctu, without the login and link tables.
        /// </summary>
        void GinsexuEvidence(bool novyZaznam, GString ixsExu, GString ixsEsu, GString kontrolniOtazka, GString kontrolniOdpoved, GString mail, GString tel, GDateTime datVznik, GString poznamka, GInt16 aktivita, GInt16 verifExu);

        void GindexuEvidence(GindexuDataSet.GindexuDataTable gindexuTable);

        /// <summary>
        /// ixsEsuStare and ixsEsuNove give the ESU before and after the change. This method applies
        /// the change to GINSEXU, and GinvexuAktEsu applies it to GINVEXU.
        /// </summary>
        void GinsexuAktEsu(GString ixsExu, GString ixsEsuStare, GString ixsEsuNove);

        void GinvexuAktEsu(GString ixsExu, GString ixsEsuStare, GString ixsEsuNove);
    }

    /// <summary>Filtry seznamu účtů (sloupce GINSEXU).</summary>
    public enum FiltrExtPrihlUcty
    {
    }

    public class SeznamExtUctuDataSet : GDataSet<SeznamExtUctuDataSet.SeznamExtUctuDataTable>
    {
        public SeznamExtUctuDataTable SeznamExtUctu
        {
            get { return Table; }
        }

        public class SeznamExtUctuDataTable : GDataTable<SeznamExtUctuRow>
        {
        }

        public class SeznamExtUctuRow : GDataRow
        {
            protected internal SeznamExtUctuRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_exu { get { return Str(); } set { Set(value); } }
            public GString ixs_esu { get { return Str(); } set { Set(value); } }
            public GString ixs_esu_zobr { get { return Str(); } set { Set(value); } }
        }
    }

    public class GinsexuDataSet : GDataSet<GinsexuDataSet.GinsexuDataTable>
    {
        public GinsexuDataTable Ginsexu
        {
            get { return Table; }
        }

        public class GinsexuDataTable : GDataTable<GinsexuRow>
        {
        }

        public class GinsexuRow : GDataRow
        {
            protected internal GinsexuRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_exu { get { return Str(); } set { Set(value); } }
            public GString ixs_esu { get { return Str(); } set { Set(value); } }
            public GString kontrolni_otazka { get { return Str(); } set { Set(value); } }
            public GString kontrolni_odpoved { get { return Str(); } set { Set(value); } }
            public GString mail { get { return Str(); } set { Set(value); } }
            public GString tel { get { return Str(); } set { Set(value); } }
            public GDateTime dat_vznik { get { return DT(); } set { Set(value); } }
            public GString poznamka { get { return Str(); } set { Set(value); } }
            public GInt16 aktivita { get { return I16(); } set { Set(value); } }
            /// <summary>
            /// aktivita and verif_exu are short columns, matching the GInt16 aktivita and verifExu
            /// arguments of the evidence methods.
            /// </summary>
            public GInt16 verif_exu { get { return I16(); } set { Set(value); } }
        }
    }

    /// <summary>Loginy účtu; aktuální je login bez data konce platnosti nebo s budoucím.</summary>
    public class GindexuDataSet : GDataSet<GindexuDataSet.GindexuDataTable>
    {
        public GindexuDataTable Gindexu
        {
            get { return Table; }
        }

        public class GindexuDataTable : GDataTable<GindexuRow>
        {
        }

        public class GindexuRow : GDataRow
        {
            protected internal GindexuRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_exu { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// por_cislo is a short, the same type as porCislo in LoginJeUnikatni.
            /// </summary>
            public GInt16 por_cislo { get { return I16(); } set { Set(value); } }
            public GString login { get { return Str(); } set { Set(value); } }
            public GDateTime dat_do { get { return DT(); } set { Set(value); } }
        }
    }

    public class GinvexuDataSet : GDataSet<GinvexuDataSet.GinvexuDataTable>
    {
        public GinvexuDataTable Ginvexu
        {
            get { return Table; }
        }

        public class GinvexuDataTable : GDataTable<GinvexuRow>
        {
        }

        public class GinvexuRow : GDataRow
        {
            protected internal GinvexuRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_exu { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// Each link row pairs an account ixs_exu with one ESU ixs_esu.
            /// </summary>
            public GString ixs_esu { get { return Str(); } set { Set(value); } }
        }
    }
}
