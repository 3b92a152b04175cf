/*
 * Declares the contract for links between certificates and subjects, together with the typed table
 * that carries those links. Each read takes a subject key ixs plus optional filters on the
 * certificate key or the activity column. Reads answer with SeznamNavazanychCertifikatuRow rows,
 * one per link, holding a note, validity dates, activity and ixb. The two void methods take a
 * link's certificate key and subject key, along with either the link's data or an ixb.
 */
using System.Collections.Generic;
using System.Data;
using Telvovio.General;
using Telvovio.Gin.Interface.GWflvcerDataSet;

namespace Telvovio.Gin.Interface
{
    /// <summary>Vazby certifikátů na uživatele.</summary>
    public interface IGWflvcer
    {
        /// <summary>
        /// filters is a params array, so a call that omits it passes an empty array, not null.
        /// </summary>
        bool ExistujeNavazanyCertifikat(GString ixs, out SeznamNavazanychCertifikatuDataTable navazaneCertifikaty, params GFilter<FilterWflvcer>[] filters);

        void PridatVazbuCertifikatuNaOsobu(GString ixsCer, GString ixs, GString poznamka, GDateTime datOd, GDateTime datDo, GInt16 aktivita);

        /// <summary>
        /// Returns its matches as a list of rows instead of a table.
        /// </summary>
        bool ExistujePlatnyNavazanyCertifikat(GString ixs, out List<SeznamNavazanychCertifikatuRow> platneCertifikaty, params GFilter<FilterWflvcer>[] filters);

        void VlozitIxbKVazbe(GString ixb, GString ixsCer, GString ixs);

        SeznamNavazanychCertifikatuDataTable SeznamNavazanychCertifikatu(GString ixs, params GFilter<FilterWflvcer>[] filters);
    }

    /// <summary>Sloupce filtru vazeb certifikátů.</summary>
    public enum FilterWflvcer
    {
        Ixs_Cer,
        Aktivita
    }
}

namespace Telvovio.Gin.Interface.GWflvcerDataSet
{
    /// <summary>Vazby certifikátů na uživatele (WFLVCER).</summary>
    public class SeznamNavazanychCertifikatuDataTable : GDataTable<SeznamNavazanychCertifikatuRow>
    {
    }

    public class SeznamNavazanychCertifikatuRow : GDataRow
    {
        /// <summary>
        /// Only a table can create these rows, because DataRowBuilder has no public constructor.
        /// </summary>
        protected internal SeznamNavazanychCertifikatuRow(DataRowBuilder builder) : base(builder) { }

        public GString ixs_cer { get { return Str(); } set { Set(value); } }
        public GString ixs { get { return Str(); } set { Set(value); } }
        public GString poznamka { get { return Str(); } set { Set(value); } }
        public GDateTime dat_od { get { return DT(); } set { Set(value); } }
        public GDateTime dat_do { get { return DT(); } set { Set(value); } }
        /// <summary>0 = aktivní vazba.</summary>
        public GInt16 aktivita { get { return I16(); } set { Set(value); } }
        public GString ixb { get { return Str(); } set { Set(value); } }
    }
}
