/*
 * Tests for GGinVlastnosti, which attaches properties, profiles and structures to documents; for
 * GGinvtvl, which links properties to document types; and for the catalogue name lookups. Each
 * test seeds server tables through a Prostredi instance, builds the component on its Proces, then
 * reads back what was stored. xUnit creates a new class instance for each test, so the fields
 * below start fresh every time and seeded rows never leak between tests.
 */
using System;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Xunit;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>Document properties (GGinVlastnosti) and their links to document types (GGinvtvl).</summary>
    public class VlastnostiTests
    {
        private readonly Prostredi p = new Prostredi();
        /// <summary>
        /// Occurrence index 1, passed wherever a lookup must name which instance of a property is
        /// meant.
        /// </summary>
        private readonly GInt16 jedna = new GInt16(1);

        [Fact]
        public void KtereVlastnostiAKolik_VcetneArchivu()
        {
            GGinVlastnosti v = new GGinVlastnosti(p.Proces);
            VlastnostiDataSet ds = new VlastnostiDataSet();
            // Two POZN rows come in through the dataset overload and one TEXT row through the
            // single-property overload, so DOK1 ends up with three rows.
            ds.Vlastnosti.AddRow(null, null, null, "POZN", null, null, "a", "a");
            ds.Vlastnosti.AddRow(null, null, null, "POZN", null, null, "b", "b");
            v.PridejVlastnostiKDokumentu("DOK1", ds);
            v.PridejVlastnostKDokumentu("DOK1", "TEXT", "x", "x");
            // Seeded straight into the archive table rather than added through the component, so
            // DOK2 has no live properties.
            p.Server.AddRow("ARCH_GINDVLA", new { ixx = "DOK2", ixs_vla = "POZN" });

            Assert.Equal(2, (int)v.PocetVlastnostiUDokumentu("DOK1", "POZN"));
            Assert.Equal(3, v.SeznamVlastnosti("DOK1", false, null, true).Rows.Count);
            Assert.Equal(new[] { "a", "b" }, v.SeznamVlastnosti("DOK1", false, "POZN", true).Select(r => (string)r.hovla));
            // With two POZN rows, occurrence 2 exists and 3 does not. DOK2 is reported as having
            // properties only when the second argument is true, which includes the archive row.
            Assert.Equal(new[] { true, false, false, true }, new[] { v.ExistujeVlastnostUDokumentu("DOK1", null, null, "POZN", new GInt16(2)),
                v.ExistujeVlastnostUDokumentu("DOK1", null, null, "POZN", new GInt16(3)), v.ExistujiVlastnostiPro("DOK2", false), v.ExistujiVlastnostiPro("DOK2", true) });
        }

        [Fact]
        public void ProfilyStrukturyAVlastnostiTypuDokumentu()
        {
            p.Server.AddRow("GINVTVL", new { ixs_typ = "SMLOUVA", ixs_vla = "CASTKA", poradi = 1 });
            p.Server.AddRow("GINVTVL", new { ixs_typ = "SMLOUVA", ixs_vla = "DATUM", poradi = 2 });
            p.Server.AddRow("GINVTVL", new { ixs_typ = "DOPIS", ixs_vla = "DATUM", poradi = 1 });
            GGinVlastnosti v = new GGinVlastnosti(p.Proces);

            // The returned short is not the stored poradi: the second call passes 10 and returns
            // 2, while the listing below shows poradi 10.
            Assert.Equal((short)1, (short)v.PridejProfilKDokumentu("DOK1", "PRO1"));
            Assert.Equal((short)2, (short)v.PridejProfilKDokumentu("DOK1", "PRO1", new GInt32(10)));
            Assert.Equal((short)1, (short)v.PridejStrukturuKDokumentu("DOK1", "STV1"));
            // Creates rows for the properties linked to SMLOUVA. The repeat call returns false and
            // adds nothing, so the listing still has five rows.
            Assert.True(v.ZalozVlastnostiDleTypuDokumentu("DOK1", "SMLOUVA"));
            Assert.False(v.ZalozVlastnostiDleTypuDokumentu("DOK1", "SMLOUVA"));
            var radky = v.SeznamVlastnosti("DOK1", false, null, false);
            Assert.Equal(new[] { "PRO1", "PRO1", null, null, null }, radky.Select(r => (string)r.ixs_pro));
            // The structure row gets 11, one past the highest profile order of 10. CASTKA and
            // DATUM keep orders 1 and 2 from their GINVTVL rows.
            Assert.Equal(new[] { 1, 10, 11, 1, 2 }, radky.Select(r => (int)r.poradi));

            var vazby = new GGinvtvl(p.Proces).Seznam(new GFilter<FilGinvtvl>(FilGinvtvl.ixs_vla, new GString("DATUM"))).SeznamVazebVlaNaTypDok;
            // Filtering on DATUM returns both types that use it, in the order they were seeded.
            Assert.Equal(new[] { "SMLOUVA", "DOPIS" }, vazby.Select(r => (string)r.ixs_typ));
        }

        [Fact]
        public void HodnotyKazdehoTypu_SePrectouZpet()
        {
            GGinVlastnosti v = new GGinVlastnosti(p.Proces);
            v.PridejVlastnostKDokumentu("DOK1", "TEXT", "abc", "Abc", new GInt32(1));
            v.PridejVlastnostKDokumentu("DOK1", "CISLO", new GInt32(70000), GInt16.Null);
            v.PridejVlastnostKDokumentu("DOK1", "KRATKE", new GInt16(-5), GInt16.Null, new GInt32(2));
            v.PridejVlastnostKDokumentu("DOK1", "CASTKA", new GDecimal(12.5m), GInt16.Null);
            v.PridejVlastnostKDokumentu("DOK1", "DATUM", new GDate(new DateTime(2026, 3, 1)), GInt16.Null);
            v.PridejVlastnostKDokumentu("DOK1", "CAS", new GDateTime(new DateTime(2026, 3, 1, 8, 30, 15)), GInt16.Null);
            // This overload takes a value, a GInt16, two strings and an order, and the ESU read
            // below returns them as separate out values.
            v.PridejVlastnostKDokumentu("DOK1", "ESU", "ESU000000001", new GInt16(2), "L1", "Novák", GInt16.Null);

            GString s, txt, esu, lic; GInt16 i16; GInt32 i32, zast; GDecimal dec; GDate dat; GDateTime cas;
            v.HodnotaVlastnosti("DOK1", null, null, "TEXT", jedna, out s, out txt);
            v.HodnotaVlastnosti("DOK1", null, null, "CISLO", jedna, out i32, out txt);
            v.HodnotaVlastnosti("DOK1", null, null, "KRATKE", jedna, out i16, out txt);
            v.HodnotaVlastnosti("DOK1", null, null, "CASTKA", jedna, out dec, out txt);
            v.HodnotaVlastnosti("DOK1", null, null, "CAS", jedna, out cas, out txt);
            v.HodnotaVlastnosti("DOK1", null, null, "DATUM", jedna, out dat, out txt);
            v.HodnotaVlastnosti("DOK1", null, null, "ESU", jedna, out esu, out zast, out lic, out txt);
            // The GInt16 given when the ESU row was written comes back as a GInt32 of 2. txt is
            // overwritten by every read, so only the text from the last read, the ESU one, is
            // checked.
            Assert.Equal(new object[] { "abc", 70000, (short)-5, 12.5m, new DateTime(2026, 3, 1, 8, 30, 15), new DateTime(2026, 3, 1), "ESU000000001", 2, "L1", "Novák" },
                new object[] { s.Value, i32.Value, i16.Value, dec.Value, cas.Value, dat.Value, esu.Value, zast.Value, lic.Value, txt.Value });

            // Converts a GDateTime into its hovla string form. Reading that string back as a date
            // keeps the day and drops the time.
            v.PretypujGTypeNaHovla(new GDateTime(new DateTime(2025, 12, 31, 23, 59, 0)), out s, out txt);
            Assert.Equal(new DateTime(2025, 12, 31, 23, 59, 0), v.PretypujHovlaNaDateTime(s).Value);
            Assert.Equal(new DateTime(2025, 12, 31), v.PretypujHovlaNaDate(s).Value);
        }

        [Fact]
        public void UpravaKopieASmazani()
        {
            GGinVlastnosti v = new GGinVlastnosti(p.Proces);
            v.PridejProfilKDokumentu("DOK1", "PRO1");
            v.PridejStrukturuKDokumentu("DOK1", "STV1");
            v.PridejVlastnostKDokumentu("DOK1", "CISLO", new GInt16(1), GInt16.Null);
            v.PridejVlastnostKDokumentu("DOK1", "ESU", "ESU000000001", new GInt16(1), "L1", "Novák", GInt16.Null);
            v.OpravVlastnostUDokumentu("DOK1", null, null, "CISLO", jedna, new GInt16(7));
            v.OpravVlastnostUDokumentu("DOK1", null, null, "ESU", jedna, "ESU000000002", new GInt16(3), "L2", "Dvořák");
            // The copy runs after both edits and before the deletions, so DOK2 gets the edited
            // values and all four rows.
            v.KopirujVlastnostiDokumentu("DOK1", "DOK2");
            v.SmazaniProfiluUDokumentu("DOK1", "PRO1", jedna);
            v.SmazaniStrukturyUDokumentu("DOK1", null, "STV1", jedna);
            v.SmazaniVlastnostiUDokumentu("DOK1", null, null, "CISLO", jedna);

            GInt16 cislo; GString txt, esu, lic; GInt32 zast;
            v.HodnotaVlastnosti("DOK2", null, null, "CISLO", jedna, out cislo, out txt);
            v.HodnotaVlastnosti("DOK2", null, null, "ESU", jedna, out esu, out zast, out lic, out txt);
            Assert.Equal(new object[] { (short)7, "ESU000000002", 3, "Dvořák" }, new object[] { cislo.Value, esu.Value, zast.Value, txt.Value });
            // Profile, structure, CISLO and ESU rows on DOK2 remain after the DOK1 deletions, so
            // the copy does not share rows with its source.
            Assert.Equal(4, v.SeznamVlastnosti("DOK2", false, null, false).Rows.Count);
            Assert.Equal(new[] { "ESU" }, v.SeznamVlastnosti("DOK1", false, null, false).Select(r => (string)r.ixs_vla));
        }

        [Fact]
        public void NazvyZKatalogu()
        {
            p.Server.AddRow("GINSPRO", new { ixs_pro = "PRO1", nazev = "Smlouvy" });
            p.Server.AddRow("GINSSTV", new { ixs_stv = "STV1", kod_stv = "ADR", nazev = "Adresa" });
            GGinVlastnosti v = new GGinVlastnosti(p.Proces);
            // The boolean picks the table: true reads the GINSPRO name, false reads the GINSSTV
            // name. GetIxsStvDleKodu maps kod_stv ADR back to STV1.
            Assert.Equal(new[] { "Smlouvy", "Adresa", "STV1" },
                new string[] { v.GetNazevProfilStruktura("PRO1", true), v.GetNazevProfilStruktura("STV1", false), v.GetIxsStvDleKodu("ADR") });
        }
    }
}
