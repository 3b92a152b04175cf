/*
 * Tests GPopisy, which creates, edits, deactivates, deletes and looks up description rows. Each
 * row is identified by the GInt32 number that VytvoreniPopisu returns. Every fact starts from an
 * empty server, and ExistujePopis_ASmazani expects the first row created to be number 1.
 */
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>Descriptions (GPopisy).</summary>
    public class PopisyTests
    {
        private readonly Prostredi p = new Prostredi();

        [Fact]
        public void VytvoreniSeznamEditaceAZruseni()
        {
            GPopisy popisy = new GPopisy(p.Proces);
            GInt32 prvni = popisy.VytvoreniPopisu("DEN1", "FUN1", "Žádost", new GInt16(100));
            GInt32 druhy = popisy.VytvoreniPopisu("DEN1", "FUN2", "Stížnost", new GInt16(100));
            // Rewrites the ixp_den, the function and the text of the second description.
            popisy.EditacePopisu(druhy, "DEN2", "FUN2", "Odvolání", new GInt16(100));
            // Zrus does not delete the row: it sets aktivita to 900, so only the edited second
            // description passes the aktivita 100 filter.
            popisy.Zrus(prvni);

            PopisyDataSet.PopisyDataTable aktivni = popisy.SeznamPopisu(new GFilter<FilterPopisy>(FilterPopisy.aktivita, new GInt16(100))).Popisy;
            Assert.Equal(new[] { "Odvolání" }, aktivni.Select(r => (string)r.popis));
            Assert.Equal("DEN2", (string)aktivni[0].ixp_den);
            Assert.Equal((short)900, (short)popisy.SeznamPopisu(new GFilter<FilterPopisy>(FilterPopisy.radek, prvni)).Popisy[0].aktivita);
        }

        [Fact]
        public void UpravaCastiDat_PrazdneHodnotyNemeni()
        {
            GPopisy popisy = new GPopisy(p.Proces);
            GInt32 radek = popisy.VytvoreniPopisu("DEN1", "FUN1", "Žádost", new GInt16(100));
            // The null arguments leave their columns unchanged, so aktivita stays 100 while the
            // count is set to 5. ZaznamenejPouziti then raises the count to 6 and moves
            // dat_pristupu past the date given here.
            popisy.UpravaCastiDat(radek, GInt16.Null, GDateTime.Null, new System.DateTime(2026, 1, 2), new GInt32(5));
            popisy.ZaznamenejPouziti(radek);
            PopisyDataSet.PopisyRow r = popisy.SeznamPopisu().Popisy[0];
            Assert.Equal(new object[] { (short)100, 6 }, new object[] { r.aktivita.Value, r.cetnost.Value });
            Assert.True(r.dat_pristupu.Value > new System.DateTime(2026, 1, 2));
        }

        [Fact]
        public void ExistujePopis_ASmazani()
        {
            GPopisy popisy = new GPopisy(p.Proces);
            popisy.VytvoreniPopisu("DEN1", "FUN1", "Žádost", new GInt16(100));
            GInt32 radek = popisy.VytvoreniPopisu("DEN1", "FUN2", "Žádost", new GInt16(100));
            // The lookup by text, ixp_den and function returns the row number, or null as soon as
            // any one of them differs.
            Assert.Equal(radek, popisy.ExistujePopis("Žádost", "DEN1", "FUN2"));
            Assert.True(popisy.ExistujePopis("Žádost", "DEN2", "FUN2").IsNull);
            // Unlike Zrus, SmazaniPopisu removes the row, so the lookup by its number fails while
            // row 1 remains.
            popisy.SmazaniPopisu(radek);
            Assert.False(popisy.ExistujePopis(radek));
            Assert.True(popisy.ExistujePopis(new GInt32(1)));
        }
    }
}
