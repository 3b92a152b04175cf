/*
 * Tests for tips (GGinTipy), messages for the user (GGinsmsg) and control results
 * (GControlsSystemClientLogic). Tips are loaded by category and phase and handed out one at a
 * time. Their position and the random-order flag carry over to new instances. Messages are chosen
 * by phase, URL and what the user has confirmed. Accepting a control result records the accepting
 * clerk and adds a history entry.
 */
using System;
using System.Linq;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Xunit;
using static Telvovio.Gin.Interface.GControlsSystemCommon;

namespace Telvovio.Gin.Client.Tests
{
    /// <summary>Tips, messages for the user and control results.</summary>
    public class TipyZpravyKontrolyTests
    {
        private readonly Prostredi p = new Prostredi();

        public TipyZpravyKontrolyTests()
        {
            // Category A has one tip for SPIS and one with no phase. Category B has one tip for
            // ARCH.
            foreach (var (udatip, faze, tip) in new[] { ("A", "SPIS", "a1"), ("A", null, "a2"), ("B", "ARCH", "b1") })
                p.Server.AddRow("GINSTIP", new { udatip, faze, tip });
        }

        [Fact]
        public void DalsiTip_PoRadePamatujePozici()
        {
            GGinTipy tipy = new GGinTipy(p.Proces);
            // Both A tips load, including the one whose phase is null.
            Assert.Equal(new[] { "a1", "a2" }, tipy.NactiTipy("A").Select(t => (string)t));
            Assert.Equal(new[] { "a1", "a2", "a1" }, new[] { tipy.DalsiTip(), tipy.DalsiTip(), tipy.DalsiTip() }.Select(t => (string)t));
            // The three calls above end on a1. A new instance is expected to continue with a2, so
            // the position is stored outside the instance.
            Assert.Equal("a2", (string)new GGinTipy(p.Proces).DalsiTip());
        }

        [Fact]
        public void DalsiTip_NahodneKazdyJednou()
        {
            GGinTipy tipy = new GGinTipy(p.Proces) { NahodnePoradi = true };
            tipy.NactiTipy("A", "B");
            // In random order, three calls over three tips still give each tip exactly once.
            Assert.Equal(new[] { "a1", "a2", "b1" }, Enumerable.Range(0, 3).Select(i => (string)tipy.DalsiTip()).OrderBy(t => t));
            // The random-order setting also carries over to a new instance.
            Assert.True(new GGinTipy(p.Proces).NahodnePoradi);
        }

        [Fact]
        public void DalsiTip_ZNoveNactenych()
        {
            GGinTipy tipy = new GGinTipy(p.Proces);
            tipy.NactiTipy("A");
            tipy.DalsiTip();
            p.Proces.ApplicationInfo.Faze = "ARCH";
            // With the phase switched to ARCH, the start-of-module tips replace the loaded ones,
            // so the next tip is b1.
            tipy.NactiTipyStartuModulu();
            Assert.Equal("b1", (string)tipy.DalsiTip());
        }

        [Fact]
        public void Zpravy_PotvrzeneSeNezobrazi()
        {
            p.Server.AddRow("GINSMSG", new { id_msg = 1, faze = "SPIS", zprava = "Odstávka" });
            p.Server.AddRow("GINSMSG", new { id_msg = 2, zprava = "Všem" });
            p.Server.AddRow("GINSMSG", new { id_msg = 3, url = "/spis", zprava = "Stránka" });
            p.Server.AddRow("GINSMSG", new { id_msg = 4, faze = "ARCH", zprava = "Archiv" });
            GGinsmsg zpravy = new GGinsmsg(p.Proces);
            Func<SeznamZpravDataSet, int[]> id = ds => ds.SeznamZprav.Select(z => (int)z.id_msg).ToArray();
            // Message 1 matches the phase, message 2 has neither phase nor URL, and message 3
            // matches the URL. Message 4 is for ARCH and is left out.
            Assert.Equal(new[] { 1, 2, 3 }, id(zpravy.SeznamZpravKZobrazeni("REF000000001", "SPIS", "/spis", false)));
            zpravy.PotvrdPrecteniZprav("REF000000001", 1, 2);
            // The overload without a URL drops message 3, and messages 1 and 2 are now confirmed,
            // so nothing is left.
            Assert.Empty(id(zpravy.SeznamZpravKZobrazeni("REF000000001", "SPIS", false)));
            // With true, confirmed messages are shown again.
            Assert.Equal(new[] { 1, 2 }, id(zpravy.SeznamZpravKZobrazeni("REF000000001", "SPIS", true)));
            // Confirmations are kept per clerk, so REF000000002 still sees both messages.
            Assert.Equal(new[] { 1, 2 }, id(zpravy.SeznamZpravKZobrazeni("REF000000002", "SPIS", false)));
        }

        [Fact]
        public void Kontroly_PrijetiVHistorii()
        {
            p.Server.AddRow("GINDKON", new { por_cis_dkon = 1, kontrola = "LHUTY", vysledek = "3 po lhůtě", prijato = false });
            p.Server.AddRow("GINDKON", new { por_cis_dkon = 2, kontrola = "SPISY", vysledek = "v pořádku", prijato = false });
            GControlsSystemClientLogic kontroly = new GControlsSystemClientLogic(p.Proces);
            GFilter<GControlsResultsFilter> lhuty = new GFilter<GControlsResultsFilter>(GControlsResultsFilter.Kontrola, new GString("LHUTY"));
            Assert.Equal(1, kontroly.GetControlsResultsCount(lhuty));
            Assert.Equal("3 po lhůtě", (string)kontroly.GetControlsResults(lhuty)[0].vysledek);
            GControlsSystemDataSet.ControlsResultsRow vysledek = kontroly.GetControlsResult(1);
            vysledek.poznamka = "Prověřeno";
            // Accepting stores the note and marks the result as accepted by the session's clerk
            // IxsRef.
            kontroly.AcceptControlsResults(vysledek);
            Assert.Equal((true, "REF000000001"), (kontroly.GetControlsResult(1).prijato.Value, (string)kontroly.GetControlsResult(1).prijal));
            var historie = kontroly.GetControlsHistory(new GFilter<GControlsResultsFilter>(GControlsResultsFilter.PorCisDkon, new GInt32(1))).Single();
            Assert.Equal(("Prověřeno", true), ((string)historie.poznamka, historie.prijato.Value));
            // Only the SPISY result is still not accepted.
            Assert.Equal(1, kontroly.GetControlsResultsCount(new GFilter<GControlsResultsFilter>(GControlsResultsFilter.Prijato, new GBoolean(false))));
        }
    }
}
