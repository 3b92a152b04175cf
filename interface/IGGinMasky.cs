/*
 * Declares the mask service contract. It covers reading, replacing and deleting a mask's filter
 * conditions, binding masks to owners, creating masks, and listing those bindings. It also defines
 * the condition type and a helper that prepares a condition for storage. A condition is a
 * GMaskFilter that pairs a filter id with an operator and a typed value. GinMaskyFunction turns
 * that value into a value type code and culture-independent text for the database. The two data
 * sets carry binding rows and the rows shown by the filter editor.
 */
using System;
using System.Data;
using System.Globalization;
using Telvovio.General;
using Telvovio.Ginis.DbModel;

namespace Telvovio.Gin.Interface
{
    /// <summary>Filtry masek a vazby masek na vlastníky (tabulky GINFTR, GINVMAS).</summary>
    public interface IGGinMasky
    {
        GMaskFilter[] NactiFiltryMasky(GString ixsMas);

        /// <summary>Filtry aktivních pevných masek tématu navázaných na subjekt.</summary>
        GMaskFilter[] NactiFiltryPevnychMasek(GString tema, GString ixs);

        GString[] NactiIdentifikatoryPevnychMasek(GString tema, GString ixs);

        /// <summary>Nahradí filtry masky; dočasné filtry (bez masky) patří přihlášenému uživateli.</summary>
        void UlozFiltryMasky(GString ixsMas, bool docasne, GMaskFilter[] filtry);

        void SmazFiltryMasky(GString ixsMas);

        void NavazMaskuNaVlastnika(GString ixsMas, GString ixs);

        void ZrusVazbuMaskyNaVlastnika(GString ixsMas, GString ixs);

        /// <summary>Aktivita vazby, null když vazba není.</summary>
        GInt16 AktivitaVazbyMaskyNaVlastnika(GString ixsMas, GString ixs);

        GString ZalozNovouMasku(GString ixsMas, GString ixsVlastnika, GString nazev, GString tema, GInt16 typMasky, GString poznamka);

        /// <summary>
        /// Same as the overload above, but also takes the initial filter conditions of the new
        /// mask.
        /// </summary>
        GString ZalozNovouMasku(GString ixsMas, GString ixsVlastnika, GString nazev, GString tema, GInt16 typMasky, GString poznamka, GMaskFilter[] filtry);

        SeznamVazebSubjektuKMaskamDataSet SeznamVazebSubjektuKMaskam(params GFilter<FilGinvmas>[] filters);
    }

    /// <summary>Jedna podmínka masky: identifikátor, operátor a hodnota; hodnoty jedné skupiny (Group >= 0) tvoří jeden filtr.</summary>
    public class GMaskFilter
    {
        /// <summary>
        /// Shortcut for an equality condition; it delegates to the three-argument constructor, so
        /// Group still starts at -1.
        /// </summary>
        public GMaskFilter(string filterId, IGDbType value)
            : this(filterId, OperatorEnum.Rovno, value)
        {
        }

        public GMaskFilter(string filterId, OperatorEnum @operator, IGDbType value)
        {
            FilterId = filterId;
            Operator = @operator;
            Value = value;
            // A Group of -1 leaves the condition outside every group; a caller sets Group to 0 or
            // more to combine conditions into one filter.
            Group = -1;
        }

        public string FilterId { get; private set; }

        public OperatorEnum Operator { get; private set; }

        public IGDbType Value { get; private set; }

        public int Group { get; set; }

        public bool CaseSensitive { get; set; }
    }

    public static class GinMaskyFunction
    {
        /// <summary>Typ hodnoty podmínky v číselníku GINCTHM a její text pro databázi; logická hodnota jako "true"/"false".</summary>
        public static void TypHodnotyAHodnotaDoDatabaze(GMaskFilter filtr, out GInt16 typHodnoty, out GString hodnota)
        {
            IGDbType v = filtr.Value;
            // The type checks run in this order, and anything unmatched falls through to Text,
            // including a null Value or a string value; GInt64 and GDecimal share the BigInt code.
            GGincthmEnum.Enum typ = v is GInt16 ? GGincthmEnum.Enum.Short : v is GInt32 ? GGincthmEnum.Enum.Int
                : v is GInt64 || v is GDecimal ? GGincthmEnum.Enum.BigInt : v is GDate ? GGincthmEnum.Enum.Date
                : v is GDateTime ? GGincthmEnum.Enum.DateTime : GGincthmEnum.Enum.Text;
            // The enum value is stored as its short number, so the stored type code follows the
            // enum's numeric values.
            typHodnoty = (short)typ;
            // A null Value gives a null plain object, which Convert.ToString turns into an empty
            // string rather than throwing.
            object plain = v == null ? null : v.DbValue;
            // A DateTime uses the round-trip "o" pattern (yyyy-MM-ddTHH:mm:ss.fffffff plus any
            // offset). A bool becomes lowercase true or false, where Convert.ToString would give
            // True or False. Everything else uses the invariant culture, so a decimal 1.5 is
            // written as 1.5 and never as 1,5.
            hodnota = plain is DateTime ? ((DateTime)plain).ToString("o", CultureInfo.InvariantCulture)
                : plain is bool ? ((bool)plain ? "true" : "false") : Convert.ToString(plain, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Sloupce vazeb masek na subjekty; IXS je maska.</summary>
    public enum FilGinvmas
    {
        /// <summary>
        /// Only the mask column is offered for filtering the binding list.
        /// </summary>
        IXS
    }

    public class SeznamVazebSubjektuKMaskamDataSet : GDataSet<SeznamVazebSubjektuKMaskamDataSet.SeznamVazebSubjektuKMaskamDataTable>
    {
        public SeznamVazebSubjektuKMaskamDataSet(SeznamVazebSubjektuKMaskamDataTable table) : base(table) { }

        public SeznamVazebSubjektuKMaskamDataTable SeznamVazebSubjektuKMaskam
        {
            get { return Table; }
        }

        public class SeznamVazebSubjektuKMaskamDataTable : GDataTable<SeznamVazebSubjektuKMaskamRow>
        {
        }

        public class SeznamVazebSubjektuKMaskamRow : GDataRow
        {
            protected internal SeznamVazebSubjektuKMaskamRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs { get { return Str(); } set { Set(value); } }
            public GString ixs_vlastnik { get { return Str(); } set { Set(value); } }
            public GInt16 aktivita { get { return I16(); } set { Set(value); } }
        }
    }

    /// <summary>Filtry masky jako tabulka pro editor (sloupec, operátor, hodnota).</summary>
    public class MaskyDataset : GDataSet<MaskyDataset.SeznamDataTable>
    {
        public class SeznamDataTable : GDataTable<SeznamRow>
        {
        }

        public class SeznamRow : GDataRow
        {
            protected internal SeznamRow(DataRowBuilder builder) : base(builder) { }

            public GString Sloupec { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// Unlike the other columns, oper is a plain int rather than a wrapped value type.
            /// </summary>
            public int oper { get { return Get<int>(); } set { Set(value); } }
            public GString hodnota { get { return Str(); } set { Set(value); } }
        }
    }
}
