/*
 * Declares operations on subjects placed in distribution lists, plus the row set returned by the
 * listing. These operations add a subject with its representative order and link type, read or set
 * the activity of that placement, change its link type, list the subjects of a list, and look up
 * an organisation name. Every call that targets one placement identifies it by the combination of
 * ixsRzd, ixsEsu and porZast.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Subjekty v rozdělovnících ESU.</summary>
    public interface IGGinRozdelovnikyEsu
    {
        void VlozSubjektDoRozdelovnikuEsu(GString ixsRzd, GString ixsEsu, GInt16 porZast, GInt16 typVazby, GString ixsDva);

        GInt16 AktivitaUlozeniSubjektuVRozdelovnikuEsu(GString ixsRzd, GString ixsEsu, GInt16 porZast);

        void NastavAktivituUlozeniSubjektuVRozdelovniku(GString ixsRzd, GString ixsEsu, GInt16 porZast, GInt16 aktivita);

        /// <summary>
        /// aktivita is a params array, so several activity values can be passed in one call after
        /// ixsRzd.
        /// </summary>
        SeznamSubjektuVRozdelovnikuDataSet SeznamSubjektuVRozdelovniku(GString ixp, bool logovatGdpr, GString ixsRzd, params GInt16[] aktivita);

        GString NazevOrganizace(GString ixsOrj);

        void ZmenTypVazby(GString ixsRzd, GString ixsEsu, GInt16 porZast, GInt16 typVazby, GString ixsDva);
    }

    public class SeznamSubjektuVRozdelovnikuDataSet : GDataSet<SeznamSubjektuVRozdelovnikuDataSet.SeznamSubjektuVRozdelovnikuDataTable>
    {
        public SeznamSubjektuVRozdelovnikuDataTable SeznamSubjektuVRozdelovniku
        {
            get { return Table; }
        }

        public class SeznamSubjektuVRozdelovnikuDataTable : GDataTable<SeznamSubjektuVRozdelovnikuRow>
        {
        }

        public class SeznamSubjektuVRozdelovnikuRow : GDataRow
        {
            protected internal SeznamSubjektuVRozdelovnikuRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_rzd { get { return Str(); } set { Set(value); } }
            public GString ixs_esu { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// Together with ixs_rzd and ixs_esu, por_zast matches the three values the interface
            /// methods take to identify one placement.
            /// </summary>
            public GInt16 por_zast { get { return I16(); } set { Set(value); } }
            public GInt16 typ_vazby { get { return I16(); } set { Set(value); } }
            public GString ixs_dva { get { return Str(); } set { Set(value); } }
            public GInt16 aktivita { get { return I16(); } set { Set(value); } }
        }
    }
}
