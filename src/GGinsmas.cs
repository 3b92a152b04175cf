using Telvovio.General;
using Telvovio.Gin.Interface;
using Telvovio.General.ApplicationInterface;
using Telvovio.General.ApplicationClient;
using System.Collections.Generic;
using static Telvovio.Gin.Interface.SeznamMasekDataSet;

namespace Telvovio.Gin.Client {
    /// <summary>
    /// Trida, ktera zastresuje praci s maskami
    /// </summary>
    public class GGinsmas : GAppLogicClient {
        //atributy
        private IGGinsmas m_oAppLogic;
        /// <summary>
        /// Widths passed to GString are the column lengths used for the mask record; the identifier
        /// is 12 characters wide.
        /// </summary>
        private GString m_oIxsMas = new GString(12, true);
        private GString m_oNazev = new GString(100, true);
        private GString m_oTema = new GString(15, true);
        private GInt16 m_oTypMasky = new GInt16();
        private GString m_oPoznamka = new GString(254, true);
        private GDateTime m_oDatZmena = new GDateTime();
        private GString m_oZmenuProv = new GString(12, true);
        private GInt16 m_oAktivita = new GInt16();
        public bool m_bInitialized;


        /// <summary>
        /// Privatni assembly. Potrebne pri generovani vyjimky
        /// </summary>
        private static System.Reflection.Assembly ThisAssembly
        {
            get { return typeof(GGinsmas).Assembly; }
        }

        //public propery
        public GString IxsMas {
            // Getters hand out clones and setters copy into the held instance, so callers never
            // share the field objects with this class.
            get { return Clone(m_oIxsMas); }
        }
        public GString Nazev {
            get { return Clone(m_oNazev); }
            set { CopyGValue(m_oNazev, value); }
        }
        public GString Tema {
            get { return Clone(m_oTema); }
            set { CopyGValue(m_oTema, value); }
        }
        public GInt16 TypMasky {
            get { return Clone(m_oTypMasky); }
            set { CopyGValue(m_oTypMasky, value); }
        }
        public GString Poznamka {
            get { return Clone(m_oPoznamka); }
            set { CopyGValue(m_oPoznamka, value); }
        }
        public GDateTime DatZmena {
            get { return Clone(m_oDatZmena); }
        }
        public GString ZmenuProv {
            get { return Clone(m_oZmenuProv); }
        }
        public GInt16 Aktivita {
            get { return Clone(m_oAktivita); }
            set { CopyGValue(m_oAktivita, value); }
        }

        //konstruktory, destruktory
        /// <summary>
        /// Konstruktor tridy GGinsmas
        /// </summary>
        /// <param name="userProcess">IN - userProcess</param>
        public GGinsmas(GUserProcess userProcess)
            : base(userProcess) {
            // The server-side logic object is created once per client and reused for every call.
            m_oAppLogic = (IGGinsmas)UserProcess.CreateObject(typeof(IGGinsmas));
            SetDefaults();
        }

        //public metody

        /// <summary>
        /// Tato metoda inicializuje hodnoty objektu GGinsmas na defaultni
        /// </summary>
        public void SetDefaults() {
            m_oNazev.IsNull = true;
            m_oIxsMas.IsNull = true;
            m_oTema.IsNull = true;
            // Defaults: type 0 and activity 100; every text and date field starts as null.
            m_oTypMasky.Value = 0;
            m_oPoznamka.IsNull = true;
            m_oDatZmena.IsNull = true;
            m_oZmenuProv.IsNull = true;
            // Activity 100 is the value the filters below treat as an active, not deleted mask.
            m_oAktivita.Value = 100;
            // Cleared so that the parameterless AktivitaMasky throws until a detail has been
            // loaded.
            m_bInitialized = false;
        }
        /// <summary>
        /// Seznam vsech uziv. masek.
        /// </summary>
        /// <returns>Tabulku se sloupci podle typu (<see cref="ColGinsmas"/> ). </returns>
        public SeznamMasekDataTable SeznamVsechMasek(params GFilter<ColGinsmas>[] filters) {
            return m_oAppLogic.SeznamMasek(filters).SeznamMasek;
        }
        /// <summary>
        /// Seznam uzivatelskych masek.
        /// </summary>
        /// <returns>Tabulku se sloupci podle typu (<see cref="ColGinsmas"/> ). </returns
        public SeznamMasekDataTable SeznamUzivatelskychMasek(params GFilter<ColGinsmas>[] filters) {
            // Appends "Typ_masky != 20" to the caller's filters, so user masks are everything
            // except type 20.
            return m_oAppLogic.SeznamMasek(
                JoinFilters(filters, 
                        new GFilter<ColGinsmas>(ColGinsmas.Typ_masky, OperatorEnum.Nerovné, new GInt16(20)))).
                    SeznamMasek;
        }
        /// <summary>
        /// Seznam pevnych (systemovych) masek.
        /// </summary>
        /// <returns>Tabulku se sloupci podle typu (<see cref="ColGinsmas"/> ). </returns>
        public SeznamMasekDataTable SeznamPevnychMasek(params GFilter<ColGinsmas>[] filters) {
            // The opposite filter of the user list: only masks with Typ_masky equal to 20.
            return m_oAppLogic.SeznamMasek(
                JoinFilters(filters,
                        new GFilter<ColGinsmas>(ColGinsmas.Typ_masky, OperatorEnum.Rovné, new GInt16(20)))).
                    SeznamMasek;
        }
        /// <summary>
        /// Nacte detail masky a ulozi jej do atributu objektu GGinsmas.
        /// </summary>
        /// <param name="ixsMas">Identifikator masky</param>
        public void NactiDetailMasky(GString ixsMas) {
            // Copied into the held instance, like values passed to the property setters.
            CopyGValue(m_oIxsMas, ixsMas);
            // An identifier starting with "*" is not read from the server; only its activity is
            // set to 100. An empty identifier makes Substring throw.
            if(m_oIxsMas.ToString().Substring(0,1) != "*") {
                m_oAppLogic.NactiDetailMasky(ixsMas, ref m_oNazev, ref m_oTema, ref m_oTypMasky, ref m_oPoznamka, ref m_oDatZmena, ref m_oZmenuProv, ref m_oAktivita);
            } else {
                // Replaces the field with a new instance, so earlier clones are unaffected.
                m_oAktivita = new GInt16(100);
            } // if
            m_bInitialized = true;
        }
        /// <summary>
        /// Zapise detail masky do reps. Zalozi novy z z aktualnich hodnot atributu objektu GGinsmas, nebo opravi existujici, podle long_ixs_mas
        /// </summary>
        public void ZapisDetailMasky() {
            bool existuje = false;
            // The record counts as existing when the identifier is set and the server returns a
            // non-null activity; then it is updated, otherwise created.
            if(!IxsMas.IsNull && !AktivitaMasky(IxsMas).IsNull) {
                existuje = true;
            }
            if(existuje) {
                m_oAppLogic.OpravMasku(IxsMas, Nazev, Tema, TypMasky, Poznamka, Aktivita);
            } else {
                // The server may assign another identifier; the one it returns is kept.
                CopyGValue(m_oIxsMas, m_oAppLogic.ZalozNovouMasku(IxsMas, Nazev, Tema, TypMasky, Poznamka));
            } // if
        }


        /// <summary>
        /// Overi zda je masky schvalena pro zadaneho vlastnika.
        /// </summary>
        /// <param name="ixsMas">Identifikace masky.</param>
        /// <returns>Aktivita uziv. masky pro vlastnika.</returns>
        public GInt16 AktivitaMasky(GString ixsMas) {
            return m_oAppLogic.AktivitaMasky(ixsMas);
        }
        /// <summary>
        /// Overi zda je masky schvalena pro zadaneho vlastnika.
        /// </summary>
        /// <returns>Aktivita uziv. masky pro vlastnika.</returns>
        public GInt16 AktivitaMasky() {
            // Throws until NactiDetailMasky has run; SetDefaults clears the flag again.
            if(!m_bInitialized) {
                throw new GException(ExceptionEnum.GMaskaIsNotInitialized, ThisAssembly);
            } // if
            return m_oAppLogic.AktivitaMasky(IxsMas);
        }
        /// <summary>
        /// Zalozi novy zaznam masky v databazi.
        /// </summary>
        /// <param name="ixsMas">Identifikator masky.</param>
        /// <param name="nazev">Nazev masky.</param>
        /// <param name="tema">Identifikator tematu masky (reps tabulka GINSMTE).</param>
        /// <param name="typMasky">Typ masky.</param>
        /// <param name="poznamka">Poznamka k masce.</param>
        /// <returns>Realne pouzity identifikator masky. Pokud se zadanym identifikatorem masky byl jiz nekdy v historii zalozen zaznam maskz, pak je tento identif. prepsan novym</returns>
        public GString ZalozNovouMasku(GString ixsMas, GString nazev, GString tema, TypMaskyEnum typMasky, GString poznamka) {
            // The enum value is passed to the server as a 16-bit integer.
            return m_oAppLogic.ZalozNovouMasku(ixsMas, nazev, tema, new GInt16((short)typMasky), poznamka);
        }
        /// <summary>
        /// Zmeni aktivitu uziv. masky.
        /// </summary>
        /// <param name="ixsMas">Identifikace masky.</param>
        /// <param name="aktivita">Nove nastavena aktivita.</param>
        public void NastavAktivituMasky(GString ixsMas, GInt16 aktivita) {
            m_oAppLogic.NastavAktivituMasky(ixsMas, aktivita);
        }
        /// <summary>
        /// Metoda, ktera opravuje editovatelna data.
        /// </summary>
        /// <param name="ixsMas">Identifikace masky.</param>
        /// <param name="nazev">Nazev masky.</param>
        /// <param name="tema">Identifikace tematu masky.</param>
        /// <param name="typMasky">Typ masky.</param>
        /// <param name="poznamka">Poznamka masky.</param>
        /// <param name="aktivita">Aktivita masky.</param>
        public void OpravMasku(GString ixsMas, GString nazev, GString tema, TypMaskyEnum typMasky, GString poznamka, GInt16 aktivita) {
            m_oAppLogic.OpravMasku(ixsMas, nazev, tema, new GInt16((short)typMasky), poznamka, aktivita);
        }          
        /// <summary>
        /// Metoda pro generovani noveho identifikatoru masky.
        /// </summary>
        /// <returns>Vygenerovany jednoznacny identifikator masky.</returns>
        public GString GenerujIxsMas() {
            return m_oAppLogic.GenerujIxsMas();
        }
        /// <summary>
        /// Dohleda pomoci serverove specifickych metod, zda existuje v Gin.smas maska zadaneho jmena a zadaneho tematu.
        /// </summary>
        /// <param name="tema">Hledane tema</param>
        /// <param name="nazev">Hledany nazev</param>
        public bool ExistujeMaskaDleNazvu(GString tema, GString nazev)
        {
            // Three lookups run in turn, each only if the previous one found nothing: system masks
            // of type 0, then group masks of type 5 for the session's IxsSu, then function masks
            // of type 10 for the session's IxsFun.
            bool lx_jeji_nazev_je_zadany = false;
            
            // All three searches require the same topic, the same name and activity 100.
            List<GFilter<ColGinsmas>> filters = new List<GFilter<ColGinsmas>>();

            filters.Add(new GFilter<ColGinsmas>(ColGinsmas.IxsTema, OperatorEnum.Rovné, tema));
            filters.Add(new GFilter<ColGinsmas>(ColGinsmas.Aktivita, OperatorEnum.Rovné, new GInt16(100)));  // Aktivita = 100 ... Aktivní (nesmazaná) maska
            filters.Add(new GFilter<ColGinsmas>(ColGinsmas.Nazev, OperatorEnum.Rovné, nazev));
            filters.Add(new GFilter<ColGinsmas>(ColGinsmas.Typ_masky, OperatorEnum.Rovné, new GInt16(0))); // Typ_masky = 0 ...PevnaSystem


            SeznamMasekDataTable dt = SeznamVsechMasek(filters.ToArray());

            // A null result table counts as no match rather than an error.
            if (dt != null)
            {
                lx_jeji_nazev_je_zadany = (dt.Rows.Count > 0);
            }

            // hledani nazvu u masky Skupiny
            if (!lx_jeji_nazev_je_zadany)
            {
                // The list is cleared because each search needs a different filter set.
                filters.Clear();

                filters.Add(new GFilter<ColGinsmas>(ColGinsmas.IxsTema, OperatorEnum.Rovné, tema));
                filters.Add(new GFilter<ColGinsmas>(ColGinsmas.Aktivita, OperatorEnum.Rovné, new GInt16(100)));  // Aktivita = 100 ... Aktivní (nesmazaná) maska
                filters.Add(new GFilter<ColGinsmas>(ColGinsmas.Nazev, OperatorEnum.Rovné, nazev));
                filters.Add(new GFilter<ColGinsmas>(ColGinsmas.IxsSu, OperatorEnum.Rovné, new GString(UserProcess.SessionInfo.IxsSu)));
                filters.Add(new GFilter<ColGinsmas>(ColGinsmas.Typ_masky, OperatorEnum.Rovné, new GInt16(5))); // Typ_masky = 5 ...Skupina

                dt = SeznamVsechMasek(filters.ToArray());

                if (dt != null)
                {
                    lx_jeji_nazev_je_zadany = (dt.Rows.Count > 0);
                }
            }

            // hledani nazvu u masky Funkce
            if (!lx_jeji_nazev_je_zadany)
            {
                filters.Clear();

                filters.Add(new GFilter<ColGinsmas>(ColGinsmas.IxsTema, OperatorEnum.Rovné, tema));
                filters.Add(new GFilter<ColGinsmas>(ColGinsmas.Aktivita, OperatorEnum.Rovné, new GInt16(100)));  // Aktivita = 100 ... Aktivní (nesmazaná) maska
                filters.Add(new GFilter<ColGinsmas>(ColGinsmas.Nazev, OperatorEnum.Rovné, nazev));
                filters.Add(new GFilter<ColGinsmas>(ColGinsmas.IxsFun, OperatorEnum.Rovné, new GString(UserProcess.SessionInfo.IxsFun)));
                filters.Add(new GFilter<ColGinsmas>(ColGinsmas.Typ_masky, OperatorEnum.Rovné, new GInt16(10))); // Typ_masky = 10 ...Funkce

                dt = SeznamVsechMasek(filters.ToArray());

                if (dt != null)
                {
                    lx_jeji_nazev_je_zadany = (dt.Rows.Count > 0);
                }
            }
            
            return lx_jeji_nazev_je_zadany;
        }        
    } // class
} // namespaces
