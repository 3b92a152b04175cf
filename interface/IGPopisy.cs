/*
 * Manages stored texts keyed by a GInt32 radek: create, edit, partial update, delete, existence
 * checks, usage recording and filtered listing. Each text belongs to an ixpDen and ixsFun pair and
 * carries aktivita, change and access times and a cetnost count. VytvoreniPopisu returns a GInt32,
 * the same type as radek, and the other methods address rows by a radek value.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Popisy (opakovaně používané texty) podle deníku a funkčního místa.</summary>
    public interface IGPopisy
    {
        PopisyDataSet SeznamPopisu(params GFilter<FilterPopisy>[] filtry);

        GInt32 VytvoreniPopisu(GString ixpDen, GString ixsFun, GString popis, GInt16 aktivita);

        void EditacePopisu(GInt32 radek, GString ixpDen, GString ixsFun, GString popis, GInt16 aktivita);

        /// <summary>Prázdná hodnota údaj nemění.</summary>
        void UpravaCastiDat(GInt32 radek, GInt16 aktivita, GDateTime datumZmeny, GDateTime datumPristupu, GInt32 cetnost);

        void SmazaniPopisu(GInt32 radek);

        bool ExistujePopis(GInt32 radek);

        /// <summary>Id řádku se zadanými hodnotami, prázdná hodnota když není.</summary>
        GInt32 ExistujePopis(GString popis, GString ixpDen, GString ixsFun);

        void ZaznamenejPouziti(GInt32 radek);
    }

    /// <summary>
    /// popis and aktivita are filterable as well as the keys; the dates and cetnost are not.
    /// </summary>
    public enum FilterPopisy
    {
        radek,
        ixp_den,
        ixs_fun,
        popis,
        aktivita
    }

    public class PopisyDataSet : GDataSet<PopisyDataSet.PopisyDataTable>
    {
        public PopisyDataSet(PopisyDataTable table) : base(table) { }

        public PopisyDataTable Popisy
        {
            get { return Table; }
        }

        public class PopisyDataTable : GDataTable<PopisyRow>
        {
        }

        public class PopisyRow : GDataRow
        {
            protected internal PopisyRow(DataRowBuilder builder) : base(builder) { }

            public GInt32 radek { get { return I32(); } set { Set(value); } }
            public GString ixp_den { get { return Str(); } set { Set(value); } }
            public GString ixs_fun { get { return Str(); } set { Set(value); } }
            public GString popis { get { return Str(); } set { Set(value); } }
            public GInt16 aktivita { get { return I16(); } set { Set(value); } }
            public GDateTime dat_zmena { get { return DT(); } set { Set(value); } }
            public GDateTime dat_pristupu { get { return DT(); } set { Set(value); } }
            public GInt32 cetnost { get { return I32(); } set { Set(value); } }
        }
    }
}
