/*
 * Declares the contract for subject membership in groups. It lists members filtered by group, adds
 * a subject with its type and a note, and reads or sets the activity of one membership. A
 * membership is addressed by the group id and subject id pair, matching the ixs_ssu and ixs
 * columns of the returned rows.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Subjekty ve skupinách.</summary>
    public interface IGGindssu
    {
        SeznamSubjektuVSkupineDataSet SeznamSubjektuVSkupine(params GFilter<FilGindssuEnum>[] filters);

        /// <summary>
        /// The subject type is passed as TypSubjektuEnum, while the listing row stores typ as a
        /// GInt16.
        /// </summary>
        void PridejSubjektDoSkupiny(GString ixsSsu, GString ixs, TypSubjektuEnum typ, GString poznamka);

        void NastavAktivituSubjektuVeSkupine(GString ixsSsu, GString ixs, GInt16 aktivita);

        GInt16 AktivitaSubjektuVeSkupine(GString ixsSsu, GString ixs);
    }

    public enum FilGindssuEnum
    {
        /// <summary>
        /// The only filter offered selects members by group.
        /// </summary>
        Ixs_Ssu
    }

    public class SeznamSubjektuVSkupineDataSet : GDataSet<SeznamSubjektuVSkupineDataSet.SeznamSubjektuVSkupineDataTable>
    {
        public SeznamSubjektuVSkupineDataTable SeznamSubjektuVSkupine
        {
            get { return Table; }
        }

        public class SeznamSubjektuVSkupineDataTable : GDataTable<SeznamSubjektuVSkupineRow>
        {
        }

        public class SeznamSubjektuVSkupineRow : GDataRow
        {
            protected internal SeznamSubjektuVSkupineRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_ssu { get { return Str(); } set { Set(value); } }
            public GString ixs { get { return Str(); } set { Set(value); } }
            public GInt16 typ { get { return I16(); } set { Set(value); } }
            public GString poznamka { get { return Str(); } set { Set(value); } }
            public GInt16 aktivita { get { return I16(); } set { Set(value); } }
        }
    }
}
