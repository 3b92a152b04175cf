/*
 * Declares how mailboxes are found, either by type or by node (ixsSu), how their login name and
 * password are stored and read, and when the password expires. NajdiMailboxUzlu has two overloads;
 * the one with an out GDateTime also returns the expiry. NactiAutorizacniUdaje and
 * GetDatumExpiraceHesla return a bool and deliver their data through out parameters, so callers
 * should check the bool before using the outputs. GGinsmbxDataSet.SeznamRow carries every stored
 * column of one mailbox, including heslo and otisk.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Mailboxy (datové schránky) spisových uzlů s přihlašovacími údaji.</summary>
    public interface IGGinsmbx
    {
        /// <summary>Mailbox typu typMbx s příznakem priz_find_dbx.</summary>
        GString NajdiMailboxPrizFindDbx(GInt16 typMbx);

        GString NajdiMailboxUzlu(GString ixsSu, TypMailboxu typMbx, TypAutentifikaceMailboxu typAutent);

        GString NajdiMailboxUzlu(GString ixsSu, TypMailboxu typMbx, TypAutentifikaceMailboxu typAutent, out GDateTime datumExpirace);

        bool NastavMailboxuJmenoAHeslo(GString mailbox, GString jmeno, GString heslo);

        /// <summary>
        /// Takes the mailbox type as a plain GInt16, as NajdiMailboxPrizFindDbx does, while
        /// NajdiMailboxUzlu takes the TypMailboxu enum, so callers convert between them by number.
        /// </summary>
        bool NactiAutorizacniUdaje(GString mailbox, GInt16 typMbx, out GString jmeno, out GString heslo, out GString otisk, out GInt16 typAut);

        bool GetDatumExpiraceHesla(GString mailbox, out GDateTime datumExpirace);

        /// <summary>Mailboxy uzlů v pořadí pole, bez uzlů mailboxy střediska ixsTre; sloupce ixs_su, nazev, mailbox, nazev_su, prvni.</summary>
        DataTable NadrizeneGinsmbx(string[] ixsSuArray, GString ixsTre, TypMailboxu typSchranky);

        /// <summary>
        /// Returns a single typed row for one mailbox, not a dataset.
        /// </summary>
        GGinsmbxDataSet.SeznamRow NactiDetailGinsmbx(GString mailbox);
    }

    /// <summary>Typ mailboxu; InitInstance = bez omezení typu.</summary>
    public enum TypMailboxu
    {
        /// <summary>
        /// As the value 0, InitInstance is also default(TypMailboxu), so an unassigned TypMailboxu
        /// field or variable carries this value.
        /// </summary>
        InitInstance = 0
    }

    /// <summary>Typ autentizace mailboxu (sloupec typ_aut).</summary>
    public enum TypAutentifikaceMailboxu
    {
    }

    /// <summary>
    /// Declares no constructor; Seznam returns the base Table.
    /// </summary>
    public class GGinsmbxDataSet : GDataSet<GGinsmbxDataSet.SeznamDataTable>
    {
        public SeznamDataTable Seznam { get { return Table; } }

        public class SeznamDataTable : GDataTable<SeznamRow> { }

        /// <summary>Mailbox uzlu ixs_su (střediska ixs_tre) s heslem platným do dat_exp.</summary>
        public class SeznamRow : GDataRow
        {
            /// <summary>
            /// Rows are created by their table through DataRowBuilder, not with new in caller code.
            /// </summary>
            protected internal SeznamRow(DataRowBuilder builder) : base(builder) { }

            public GString mailbox { get { return Str(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
            public GString ixs_su { get { return Str(); } set { Set(value); } }
            public GString ixs_tre { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// typ_mbx and typ_aut are stored as GInt16, not as the TypMailboxu or
            /// TypAutentifikaceMailboxu enums.
            /// </summary>
            public GInt16 typ_mbx { get { return I16(); } set { Set(value); } }
            public GInt16 typ_aut { get { return I16(); } set { Set(value); } }
            public GString jmeno { get { return Str(); } set { Set(value); } }
            /// <summary>
            /// heslo and otisk are ordinary GString columns of the row, so anyone holding the row
            /// can read them.
            /// </summary>
            public GString heslo { get { return Str(); } set { Set(value); } }
            public GString otisk { get { return Str(); } set { Set(value); } }
            public GDateTime dat_exp { get { return DT(); } set { Set(value); } }
            /// <summary>
            /// priz_find_dbx is the flag that NajdiMailboxPrizFindDbx looks for, stored as a
            /// GInt16.
            /// </summary>
            public GInt16 priz_find_dbx { get { return I16(); } set { Set(value); } }
            public GString typ_isds { get { return Str(); } set { Set(value); } }
        }
    }
}
