/*
 * Wraps a server-side account service for client code and adds local logic for building login
 * names and random passwords. Most methods pass their arguments straight to the service created in
 * each constructor, while NactiSeznamUctu also tidies the display text of every returned row. Both
 * GenerujLogin overloads build a candidate and, when the service reports it taken, overwrite its
 * tail with an increasing counter until the service reports it unique. Random characters come from
 * one shared cryptographic generator through GenerujString and NahodnyIndex.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Data;
using System.Security.Cryptography;

namespace Telvovio.Gin.Client
{

    public class GExtPrihlUcet : GAppLogicClient
    {
        #region // Private data members

        /// <summary>
        /// Set by the three-argument constructor and exposed through the IxsExu and PorCislo
        /// properties.
        /// </summary>
        protected GString m_sIxsExu = new GString(12, true);
        protected GInt32 m_nPorCislo = new GInt32();

        #endregion // Private data members

        private IGExtPrihlUcet m_oExtPrihlUcet;
        /// <summary>
        /// Created once for the type and shared by all instances; NahodnyIndex is its only reader.
        /// </summary>
        private static readonly RandomNumberGenerator m_oRandom = RandomNumberGenerator.Create();

        public GString IxsExu
        {
            get
            {
                return m_sIxsExu;
            }
            set
            {
                m_sIxsExu = value;
            }
        }
        #region // Public properties

        public GInt32 PorCislo
        {
            get
            {
                return m_nPorCislo;
            }
            set
            {
                m_nPorCislo = value;
            }
        }

        #endregion // Public properties

        #region // Constructors

        public GExtPrihlUcet(GUserProcess userProcess) : base(userProcess)
        {
            // The service is obtained in both constructors before any method can run, and every
            // forwarding method depends on it being set.
            m_oExtPrihlUcet = (IGExtPrihlUcet)UserProcess.CreateObject(typeof(IGExtPrihlUcet));
        }

        public GExtPrihlUcet(GUserProcess userProcess, GString ixsExu, GInt32 porCislo) : base(userProcess)
        {
            m_oExtPrihlUcet = (IGExtPrihlUcet)UserProcess.CreateObject(typeof(IGExtPrihlUcet));
            m_sIxsExu = ixsExu;
            m_nPorCislo = porCislo;
        }

        #endregion // Constructors

        public SeznamExtUctuDataSet.SeznamExtUctuDataTable NactiSeznamUctu(params GFilter<FiltrExtPrihlUcty>[] filters)
        {
            SeznamExtUctuDataSet.SeznamExtUctuDataTable tab = m_oExtPrihlUcet.NactiSeznamUctu(filters);
            foreach (SeznamExtUctuDataSet.SeznamExtUctuRow sez in tab.Rows)
            {
                // Collapses every run of spaces in the display text to one space.
                sez.ixs_esu_zobr = (GString)Regex.Replace(sez.ixs_esu_zobr.ToString(), " {2,}", " ");
            }
            return tab;
        }

        public GinsexuDataSet.GinsexuRow NactiDetailGinsexu(GString ixsExu)
        {
            return m_oExtPrihlUcet.NactiDetailGinsexu(ixsExu);
        }

        public GindexuDataSet.GindexuDataTable NactiSeznamGindexu(GString ixsExu, bool pouzeAktualni = false)
        {
            return m_oExtPrihlUcet.NactiSeznamGindexu(ixsExu, pouzeAktualni);
        }

        public GinvexuDataSet.GinvexuDataTable NactiSeznamGinvexu(GString ixsExu)
        {
            return m_oExtPrihlUcet.NactiSeznamEsu(ixsExu);
        }

        public void EvidenceUctu(bool novyZaznam, GString ixsExu, GString ixsEsu, GString kontolni_otazka, GString kontolni_odpoved, GString mail, GString tel, GDateTime dat_vznik, GString poznamka, GInt16 aktivita, GInt16 verifExu, GindexuDataSet.GindexuDataTable gindexuTable, GinvexuDataSet.GinvexuDataTable ginvexuTable)
        {
            m_oExtPrihlUcet.EvidenceUctu(novyZaznam, ixsExu, ixsEsu, kontolni_otazka, kontolni_odpoved, mail, tel, dat_vznik, poznamka, aktivita, verifExu, gindexuTable, ginvexuTable);
        }

        public void StornoUctu(GString ixsExu)
        {
            m_oExtPrihlUcet.StornoUctu(ixsExu);
        }

        public void ObnovitUcet(GString ixsExu)
        {
            m_oExtPrihlUcet.ObnovitUcet(ixsExu);
        }

        public void VerifikaceUctu(GString ixsExu)
        {
            m_oExtPrihlUcet.VerifikaceUctu(ixsExu);
        }

        public bool LoginJeUnikatni(GString login, GString ixsExu, GInt16 porCislo)
        {
            return m_oExtPrihlUcet.LoginJeUnikatni(login, ixsExu, porCislo);
        }

        public GString GetIdEuDleEsu(GString ixp, GString ixsEsu)
        {
            return m_oExtPrihlUcet.GetIdEuDleEsu(ixp, ixsEsu);
        }

        public bool LoginJeUnikatni(GString login)
        {
            return m_oExtPrihlUcet.LoginJeUnikatni(login);
        }

        /// <summary>
        /// Generuje GIN ucet (login). Bere schema pravidlo <prefixLogin>+<prijmeni>+<jmeno> a toto pravidlo orezava na
        /// velikost SystemniParametry.DelkaLoginu. Pokud login neexistuje, vraci ho. Pokud login existuje, prida na konec replacovany string.
        /// </summary>
        /// <param name="jmeno">Jmeno cloveka</param>
        /// <param name="prijmeni">Prijmeni cloveka. Pokud je prijmeni prazdne, bere se esuTxt</param>
        /// <param name="esuTxt">Kvuli pripadnemu 'blbodomacimu' jmenu ve jmene, prijmeni, etc.</param>
        /// <param name="delka">Maximalni delka vyslednho ucte</param>
        /// <param name="prefix">prefix uctu</param>
        /// <returns>unikatni login</returns>
        public GString GenerujLogin(string jmeno, string prijmeni, string esuTxt, int delka, string prefix)
        {
            // The surname is replaced by esuTxt only when it is empty, so esuTxt then supplies the
            // surname part of the login.
            if (prijmeni.Length == 0) prijmeni = esuTxt;
            jmeno = jmeno.Trim().ToLower();
            prijmeni = prijmeni.Trim().ToLower();
            // Lowercasing and stripping diacritics before the letter filter keeps accented letters
            // as their base letters instead of dropping them, e.g. "Šťastný" becomes "šťastný" and
            // then "stastny".
            jmeno = RemoveDiacritics(jmeno);
            prijmeni = RemoveDiacritics(prijmeni);
            // Every character outside a to z is removed, including digits, spaces and hyphens, so
            // "jan karel" becomes "jankarel".
            jmeno = Regex.Replace(jmeno, "[^a-z]", "");
            prijmeni = Regex.Replace(prijmeni, "[^a-z]", "");
            string login = prefix + prijmeni + jmeno;
            // Too-long candidates are cut to delka and shorter ones are padded with "0" up to
            // delka; prefix "x", surname "novak" and first name "jan" with delka 10 give
            // "xnovakjan" and then "xnovakjan0".
            if (login.Length > delka)
                login = login.Substring(0, delka);
            else
            {
                while (login.Length < delka) login += "0";
            }
            // The numeric counter replaces the last characters, so the result keeps delka. For
            // example, "xnovakja" becomes "xnovakj0".
            if (!LoginJeUnikatni(login))
            {
                // Each attempt removes as many trailing characters as the counter has digits and
                // appends the counter, so "xnovakjan0" is tried as "xnovakjan0", "xnovakjan1" and
                // so on, and at 10 as "xnovakja10". The length stays unchanged, and the accepted
                // value is rebuilt from the final counter after the loop.
                int nCounter = 0;
                while (!LoginJeUnikatni(login.Remove(login.Length - nCounter.ToString().Length) + nCounter.ToString())) nCounter++;
                login = login.Remove(login.Length - nCounter.ToString().Length) + nCounter.ToString();
            }
            return login;
        }

        /// <summary>
        /// Generuje GIN ucet (login). Bere schema pravidlo <prefix>+<nahodny retezec> a toto pravidlo orezava na
        /// velikost SystemniParametry.DelkaLoginu. Pokud login neexistuje, vraci ho. Pokud login existuje, prida na konec replacovany string.
        /// </summary>
        /// <param name="delka">Maximalni delka vyslednho ucte</param>
        /// <param name="prefix">prefix uctu</param>
        /// <returns>unikatni login</returns>
        public GString GenerujLogin(int delka, string prefix)
        {
            // Random characters fill only the gap between the prefix and delka; for example,
            // prefix "ext" with delka 8 gets 5 random characters. A prefix already at least delka
            // long is used as it is, without shortening.
            string login = prefix;
            if (prefix.Length < delka)
            {
                // The set holds 60 characters: it omits lowercase l and uppercase I.
                string povoleneZnaky = "abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNOPQRSTUVWXYZ0123456789";
                login += GenerujString(delka - prefix.Length, povoleneZnaky);
            }
            // Collisions are handled as in the other overload, with the counter overwriting the
            // last random characters.
            if (!LoginJeUnikatni(login))
            {
                int nCounter = 0;
                while (!LoginJeUnikatni(login.Remove(login.Length - nCounter.ToString().Length) + nCounter.ToString())) nCounter++;
                login = login.Remove(login.Length - nCounter.ToString().Length) + nCounter.ToString();
            }
            return login;
        }

        /// <summary>
        /// Generuje nahodny retezec
        /// </summary>
        /// <param name="delka">Maximalni delka vyslednho retezce</param>
        /// <returns>nahodny heslo</returns>
        public GString GenerujHeslo(int delka)
        {
            // The result has exactly delka characters drawn from the same 60-character set, and is
            // empty when delka is zero or negative.
            string povoleneZnaky = "abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNOPQRSTUVWXYZ0123456789";
            return GenerujString(delka, povoleneZnaky);

        }

        public bool EsuMaVztahKUctu(GString ixsExu, GString ixsEsu)
        {
            return m_oExtPrihlUcet.EsuMaVztahKUctu(ixsExu, ixsEsu);
        }

        public void GinsexuEvidence(bool novyZaznam, GString ixsExu, GString ixsEsu, GString kontrolniOtazka, GString kontrolniOdpoved, GString mail, GString tel
                                  , GDateTime datVznik, GString poznamka, GInt16 aktivita, GInt16 verifExu)
        {
            m_oExtPrihlUcet.GinsexuEvidence(novyZaznam, ixsExu, ixsEsu, kontrolniOtazka, kontrolniOdpoved, mail, tel, datVznik, poznamka, aktivita, verifExu);
        }

        public void GindexuEvidence(GindexuDataSet.GindexuDataTable gindexuTable)
        {
            m_oExtPrihlUcet.GindexuEvidence(gindexuTable);
        }

        public void GinsexuAktEsu(GString ixsExu, GString ixsEsuStare, GString ixsEsuNove)
        {
            m_oExtPrihlUcet.GinsexuAktEsu(ixsExu, ixsEsuStare, ixsEsuNove);
        }

        public void GinvexuAktEsu(GString ixsExu, GString ixsEsuStare, GString ixsEsuNove)
        {
            m_oExtPrihlUcet.GinvexuAktEsu(ixsExu, ixsEsuStare, ixsEsuNove);
        }

        /// <summary>
        /// Generuje nahodny retezec pro predane parametry.
        /// </summary>
        /// <param name="delka">Pozadovana delka retezce</param>
        /// <param name="povoleneZnaky">Znaky, ze kterych se vytvari retezec</param>
        /// <returns></returns>
        private string GenerujString(int delka, string povoleneZnaky)
        {
            // Each character is chosen by its own call to NahodnyIndex, so povoleneZnaky must not
            // be empty.
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < delka; i++)
            {
                str.Append(povoleneZnaky[NahodnyIndex(povoleneZnaky.Length)]);
            }
            return str.ToString();
        }

        /// <summary>
        /// Vraci kryptograficky nahodny index v rozsahu 0 az max - 1.
        /// </summary>
        private static int NahodnyIndex(int max)
        {
            // Uses rejection sampling. limit is the largest multiple of max not above
            // uint.MaxValue, and draws at or above it are repeated so that every remainder is
            // equally likely. For max 60, uint.MaxValue % 60 is 15, so limit is 4294967280 and the
            // 16 highest values are redrawn. A max of 0 makes the modulo throw
            // DivideByZeroException.
            uint rozsah = (uint)max;
            uint limit = uint.MaxValue - uint.MaxValue % rozsah;
            byte[] buffer = new byte[4];
            uint hodnota;
            do
            {
                m_oRandom.GetBytes(buffer);
                hodnota = BitConverter.ToUInt32(buffer, 0);
            }
            while (hodnota >= limit);
            return (int)(hodnota % rozsah);
        }

        private string RemoveDiacritics(string s)
        {
            // FormD splits an accented letter into its base letter and combining marks. The loop
            // keeps everything except NonSpacingMark characters, so "é" becomes "e".
            s = s.Normalize(NormalizationForm.FormD);
            var sb = new StringBuilder();

            for (int i = 0; i < s.Length; i++)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(s[i]) != UnicodeCategory.NonSpacingMark)
                    sb.Append(s[i]);
            }

            return sb.ToString();
        }

    }
}
