/*
 * Loads, holds and saves one user's settings for an extended search index; the definition key
 * passed to the constructor chooses which definition applies. Definitions come from a lazily built
 * GDefiniceNastaveniIAS. For each defined item, the stored value is read through
 * UserProcess.UserSettings under a fixed settings key and a name built from the definition key, a
 * group name and the item key, falling back to the definition default. The time span, sort and
 * grid column lists, the prefill flag and the on/off flag are each built on first access and then
 * cached; Reload drops most of these caches. UlozeniDoDB validates, writes the items back under
 * the same names and saves the settings once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telvovio.General.ApplicationClient;
using Telvovio.General;
using Telvovio.Ginis.DbModel;
using Telvovio.Ids2.Interface;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Класс для предоставления данных для вывода информации по отдельно взятому Индекса рсширенного поиска (ИРП)
    /// </summary>
    public class GUzivatelskeNastaveniIAS : GAppLogicClient
    {
        #region Константы

        /// <summary>
        /// Settings key used for every read and write in this class; the name of each parameter is
        /// passed separately.
        /// </summary>
        private static readonly string c_KlicNastaveniIAS = "000000N0ACTW";

        /// <summary>
        /// Group names that become part of stored parameter names. SORT, HIST and GRID are followed
        /// by an underscore and the item key, while PRED and ON stand alone.
        /// </summary>
        private static readonly string c_NazevTrideniIAS = "SORT";
        private static readonly string c_NazevHistorieIAS = "HIST";
        private static readonly string c_NazevGridSloupceIAS = "GRID";
        private static readonly string c_NazevPrednastaveniIAS = "PRED";
        private static readonly string c_NazevZapnutoIAS = "ON";

        #endregion

        #region private members

        // Определение и значения настроек
        private GDefiniceNastaveniIAS mDefiniceNastaveniIAS;

        // Префикс для имен параметров
        private GString mPrefixNazvuParametru;

        // Соновные списки
        private List<GHodnotaNastaveniIAS> mVyberArchivnichDat;
        private List<GHodnotaNastaveniIAS> mVyberTrideni;
        private List<GHodnotaNastaveniIAS> mSloupceGridu;
        /// <summary>
        /// Null means not yet read; the getters load the value from storage on first access and
        /// keep it.
        /// </summary>
        private bool? mAutomatickePredvyplnovani;
        private bool? mZapnuto;

        #endregion

        #region Свойства
        /// <summary>
        /// Определение Настройки индекса Расширенного Поиска
        /// </summary>
        public GDefiniceNastaveniIAS DefiniceNastaveniIAS
        {
            get
            {
                if (mDefiniceNastaveniIAS == null)
                {
                    // Built on first access from the key set in the constructor; later calls reuse
                    // the same definition.
                    mDefiniceNastaveniIAS = new GDefiniceNastaveniIAS(UserProcess, KlicDefiniceNastaveniIAS);
                }
                return mDefiniceNastaveniIAS;
            }

        }

        /// <summary>
        /// Set only in the constructor; it picks the definition and forms the prefix of every
        /// parameter name.
        /// </summary>
        private GInt16 KlicDefiniceNastaveniIAS { get; set; }

        private GString PrefixNazvuParametru
        {
            get
            {
                if (mPrefixNazvuParametru == null)
                {
                    // Example: if the key prints as 5, the prefix is 5_ and the sort item with key
                    // 3 is stored as 5_SORT_3. The prefix is cached, so the key must not change
                    // after first use.
                    mPrefixNazvuParametru = (GString)(KlicDefiniceNastaveniIAS.ToString().Trim() + "_");
                }
                return mPrefixNazvuParametru;
            }
        }
        private string KlicNastaveni
        { get { return c_KlicNastaveniIAS; } }

        #region Проверка соответствия

        /// <summary>
        /// Метод проверки соответсвия выбраной признаки в разделе временного разрешение
        /// </summary>
        /// <param name="klicPolozky">Код признаки</param>
        /// <returns></returns>
        public bool ContainsCasoveRozliseni(GInt16 klicPolozky)
        {
            // True only for an item that has the given key and is also selected; an unselected
            // match counts as absent.
            foreach (GHodnotaNastaveniIAS polozka in SeznamCasovychRozliseni)
            {
                if (polozka.Klic == klicPolozky && polozka.Hodnota)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Метод проверки соответсвия выбраной признаки в разделе временного разрешение
        /// </summary>
        /// <param name="jmenoPolozky">Текст признаки</param>
        /// <returns></returns>
        public bool ContainsCasoveRozliseni(GString jmenoPolozky)
        {
            // Matches on Text instead of the key, with the same selected-only rule.
            foreach (GHodnotaNastaveniIAS polozka in SeznamCasovychRozliseni)
            {
                if (polozka.Text == jmenoPolozky && polozka.Hodnota)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Vrací aktivní priznak v historii nastavení časových rozliseni, jinak hodnotu -1. TeX 89539
        /// </summary>
        public GInt16 AktivniCasoveRozliseni
        {
            get
            {
                // Returns the key of the first selected item in list order, or -1 when no item is
                // selected.
                foreach (GHodnotaNastaveniIAS polozka in SeznamCasovychRozliseni)
                {
                    if (polozka.Hodnota)
                    {
                        return polozka.Klic;
                    }
                }
                return -1;
            }
        }

        #endregion

        #region Временной горизонт

        /// <summary>
        /// Список всех Признаков "Временного разрешения"
        /// </summary>
        public List<GHodnotaNastaveniIAS> SeznamCasovychRozliseni
        {
            get
            {
                if (mVyberArchivnichDat == null)
                {
                    mVyberArchivnichDat = new List<GHodnotaNastaveniIAS>();
                    bool zatim_zadna_polozka = true;
                    // Works as a single choice. The flag starts true when any definition is
                    // required, and then every non-required value is cleared, so only required
                    // items stay on. Otherwise the first item whose stored or default value is
                    // true wins, and later true values are cleared. Example: stored 0, stored 1
                    // and a default of true leave only the second item selected.
                    bool je_vybrana_alespon_jedna_polozka = DefiniceNastaveniIAS.SeznamDefiniceHistorie.Values.Any(d => d.Vyzadovano);
                    GHodnotaNastaveniIAS prvni_polozka = null;
                    
                    foreach (var definice in DefiniceNastaveniIAS.SeznamDefiniceHistorie)
                    {
                        // A stored value other than 1 or 0, including a missing one, falls back to
                        // the definition's default.
                        GString hodnoty = NacteniParametruIAS(c_NazevHistorieIAS + "_" + (definice.Key).ToString().Trim());
                        bool hodnota = hodnoty == "1";
                        if (hodnoty != "1" && hodnoty != "0")
                        {
                            hodnota = definice.Value.Vychozi;
                        }

                        // kontrola, jestli už není alepsoň jedna hodnota vybrána - vyčisttí TRUE
                        if (je_vybrana_alespon_jedna_polozka && hodnota)
                        {
                            hodnota = false;
                        }
                        je_vybrana_alespon_jedna_polozka = je_vybrana_alespon_jedna_polozka || hodnota;
                        // konec kontrola TRUE

                        GHodnotaNastaveniIAS hodnotaNastaveni = new GHodnotaNastaveniIAS(definice.Key, hodnota, definice.Value.Text, definice.Value.Vyzadovano, definice.Value.HlavniIndex, definice.Value.Kod);
                        mVyberArchivnichDat.Add(hodnotaNastaveni);

                        // The first item created is remembered.
                        if (zatim_zadna_polozka)
                        {
                            prvni_polozka = hodnotaNastaveni;
                        }
                        zatim_zadna_polozka = false;
                    }
                    // pokud není vybrána žádná hodnota, zapnu první
                    if (!zatim_zadna_polozka && !je_vybrana_alespon_jedna_polozka)
                    {
                        // prvni_polozka is set whenever at least one item was added; an empty
                        // definition list leaves an empty list with nothing selected.
                        if (prvni_polozka != null)
                        {
                            prvni_polozka.Hodnota = true;
                        }
                    }
                }
                return mVyberArchivnichDat;
            }
            set
            {
                // Assigning a list skips the single-choice rule; assigning null makes the next
                // read rebuild the list from storage.
                mVyberArchivnichDat = value;
            }
        }

        #endregion

        #region Сортировка

        /// <summary>
        /// Метод проверки соответсвия выбраной признаки в разделе сортировки
        /// </summary>
        /// <param name="klicPolozky">Код признаки</param>
        /// <returns></returns>
        public bool ContainsTrideni(GInt16 klicPolozky)
        {
            // Same selected-only key match as for the time span list.
            foreach (GHodnotaNastaveniIAS polozka in SeznamTrideni)
            {
                if (polozka.Klic == klicPolozky && polozka.Hodnota)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Метод проверки соответсвия выбраной признаки в разделе сортировки
        /// </summary>
        /// <param name="jmenoPolozky">Текст признаки</param>
        /// <returns></returns>
        public bool ContainsTrideni(GString jmenoPolozky)
        {
            foreach (GHodnotaNastaveniIAS polozka in SeznamTrideni)
            {
                if (polozka.Text == jmenoPolozky && polozka.Hodnota)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Ключи выбранных признаков сортировки, разделённые символом '|'
        /// </summary>
        public string seznamTrideniDNP
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (GHodnotaNastaveniIAS hodnota in SeznamTrideni)
                {
                    if (hodnota.Hodnota)
                    {
                        // Example: with items 1 and 4 selected the result is 1|4. The trailing
                        // separator is trimmed, and no selection gives an empty string.
                        sb.Append((short)hodnota.Klic).Append("|");
                    }
                }
                if (sb.Length == 0)
                {
                    return "";
                }
                else
                {
                    return sb.ToString().TrimEnd('|');
                }
            }
        }
        /// <summary>
        /// Список ключей выбранных признаков сортировки
        /// </summary>
        public List<GInt16> SeznamTrideni2
        {
            get
            {
                // Same selection as seznamTrideniDNP, but returned as keys in list order.
                List<GInt16> valueList = new List<GInt16>();
                foreach (GHodnotaNastaveniIAS hodnota in SeznamTrideni)
                {
                    if (hodnota.Hodnota)
                    {
                        valueList.Add(hodnota.Klic);
                    }
                }
                return valueList;
            }
        }

        /// <summary>
        /// Список всех признаков сортировки
        /// </summary>
        public List<GHodnotaNastaveniIAS> SeznamTrideni
        {
            get
            {

                if (mVyberTrideni == null)
                {

                    mVyberTrideni = new List<GHodnotaNastaveniIAS>();
                    bool zatim_zadna_polozka = true;
                    // Unlike the time span list, several sort items may stay selected; the flag
                    // only decides whether the first item has to be switched on.
                    bool je_vybrana_alespon_jedna_polozka = DefiniceNastaveniIAS.SeznamDefiniceTrideni.Values.Any(d => d.Vyzadovano);
                    GHodnotaNastaveniIAS prvni_polozka = null;

                    foreach (var definice in DefiniceNastaveniIAS.SeznamDefiniceTrideni)
                    {
                        // Same fallback to the definition default as for the time span items.
                        GString hodnoty = NacteniParametruIAS(c_NazevTrideniIAS + "_" + (definice.Key).ToString().Trim());
                        bool hodnota = hodnoty == "1";
                        if (hodnoty != "1" && hodnoty != "0")
                        {
                            hodnota = definice.Value.Vychozi;
                        }
                        je_vybrana_alespon_jedna_polozka = je_vybrana_alespon_jedna_polozka || hodnota;

                        // The item constructor forces the value to true when the definition is
                        // required, so a required item counts as selected from the start.
                        GHodnotaNastaveniIAS hodnotaNastaveni = new GHodnotaNastaveniIAS(definice.Key, hodnota, definice.Value.Text, definice.Value.Vyzadovano, definice.Value.HlavniIndex, definice.Value.Kod);
                        mVyberTrideni.Add(hodnotaNastaveni);

                        if (zatim_zadna_polozka)
                        {
                            prvni_polozka = hodnotaNastaveni;
                        }
                        zatim_zadna_polozka = false;
                    }

                    // pokud není vybrána žádná hodnota, zapnu první
                    if (!zatim_zadna_polozka && !je_vybrana_alespon_jedna_polozka)
                    {
                        // Switched on only when no item is required and neither stored values nor
                        // defaults selected anything.
                        if (prvni_polozka != null)
                        {
                            prvni_polozka.Hodnota = true;
                        }
                    }
                }

                return mVyberTrideni;
            }

            set
            {
                // Assigning null makes the next read rebuild the list from storage.
                mVyberTrideni = value;
            }
        }

        #endregion

        #region Столбцы грида графа логика

        /// <summary>
        /// Метод проверки соответсвия выбраной графы грида IAS
        /// </summary>
        /// <param name="jmenoSloupecku">Имя графы</param>
        /// <returns></returns>
        public bool ContainsSloupecGridu(GString jmenoSloupecku)
        {
            // While the index is off, no column counts as selected. Reading Zapnuto may load the
            // on/off value from storage.
            if (!Zapnuto)
            {
                return false;
            }
            foreach (GHodnotaNastaveniIAS item in SeznamSloupcuGridu)
            {
                // This overload matches on Kod only, regardless of the item key.
                if (item.Hodnota && item.Kod == jmenoSloupecku)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Метод проверки соответсвия выбраной графы грида IAS
        /// </summary>
        /// <param name="klicSloupce">Кличь графы</param>
        /// <param name="jmenoSloupecku">Имя графы</param>
        /// <returns></returns>
        public bool ContainsSloupecGridu(GInt16 klicSloupce, string jmenoSloupecku = null)
        {
            if (!Zapnuto)
            {
                return false;
            }

            foreach (GHodnotaNastaveniIAS polozka in SeznamSloupcuGridu)
            {
                if (polozka.Hodnota)
                {
                    // hledání ve větě
                    if (jmenoSloupecku != null && polozka.Klic >= (GInt16)GDefiniceNastaveniIAS.c_ZacatekCislovaniVety)
                    {
                        // Items numbered from c_ZacatekCislovaniVety upward are matched by
                        // HlavniIndex and Kod when a name is given.
                        if (polozka.HlavniIndex == klicSloupce && polozka.Kod == jmenoSloupecku)
                        {
                            return true;
                        }
                        // Such an item that does not match is skipped instead of being tested by
                        // key below.
                        continue;
                    }

                    if (polozka.Klic == klicSloupce && polozka.Hodnota)
                    {   // == klicSloupce nestačí, kvůli duplicitam - ty aspoň ratšsin vlastnit mají kód
                        // Without a name, any selected item with the key matches, including items
                        // from the numbered range, because the branch above runs only when a name
                        // is given.
                        if (jmenoSloupecku == null || polozka.Kod == jmenoSloupecku)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Выбранные столбцы грида, разделённые символом '|'
        /// </summary>
        public string SeznamSloupcuGriduDNP
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (GHodnotaNastaveniIAS hodnota in SeznamSloupcuGridu)
                {
                    if (hodnota.Hodnota)
                    {
                        // Items with a main index are written as index:code, the others by key.
                        // Example: key 2 with no main index, and an item with index 7 and code
                        // ABC, give 2|7:ABC.
                        if (hodnota.HlavniIndex != -1)
                        {
                            sb.Append((short)hodnota.HlavniIndex).Append(":").Append((string)hodnota.Kod).Append("|");
                        }
                        else
                        {
                            sb.Append((short)hodnota.Klic).Append("|");
                        }
                    }
                }
                if (sb.Length == 0)
                {
                    return "";
                }
                else
                {
                    return sb.ToString().TrimEnd('|');
                }
            }
        }

        /// <summary>
        /// Список всех столбцов грида
        /// </summary>
        public List<GHodnotaNastaveniIAS> SeznamSloupcuGridu
        {
            get
            {

                if (mSloupceGridu == null)
                {

                    mSloupceGridu = new List<GHodnotaNastaveniIAS>();

                    // Grid columns have no selection rule: each item keeps its stored value or its
                    // default, or is true when required.
                    foreach (var definice in DefiniceNastaveniIAS.SeznamDefiniceSloupcuGriduIAS)
                    {
                        GString hodnoty = NacteniParametruIAS(c_NazevGridSloupceIAS + "_" + (definice.Key).ToString().Trim());
                        bool hodnota = hodnoty == "1";
                        if (hodnoty != "1" && hodnoty != "0")
                        {
                            hodnota = definice.Value.Vychozi;
                        }

                        GHodnotaNastaveniIAS sloupecek = new GHodnotaNastaveniIAS(definice.Key, hodnota, definice.Value.Text, definice.Value.Vyzadovano, definice.Value.HlavniIndex, definice.Value.Kod);
                        mSloupceGridu.Add(sloupecek);
                    }
                }

                return mSloupceGridu;
            }

            set
            {
                // Assigning null makes the next read rebuild the list from storage.
                mSloupceGridu = value;
            }
        }

        #endregion

        #region Другие

        /// <summary>
        /// Автоматическое предзаполнение
        /// </summary>
        public bool AutomatickePredvyplnovani
        {
            get
            {
                // Auto prefill is read from storage once, unless set before, and only when the
                // definition allows it; otherwise the getter returns false without reading.
                if (DefiniceNastaveniIAS.PriznakPredplneni)
                {
                    if (!mAutomatickePredvyplnovani.HasValue)
                    {
                        GString hodnota = NacteniParametruIAS(c_NazevPrednastaveniIAS);
                        mAutomatickePredvyplnovani = !(hodnota.IsNullOrWhiteSpace) && hodnota == "1";
                    }
                    return mAutomatickePredvyplnovani.Value;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                // The setter stores the value even when the definition disallows prefill, but the
                // getter still returns false in that case.
                mAutomatickePredvyplnovani = value;
            }
        }

        /// <summary>
        /// Является ли ИРП вклюней
        /// </summary>
        public bool Zapnuto
        {
            get
            {
                if (!mZapnuto.HasValue)
                {
                    GString hodnota = NacteniParametruIAS(c_NazevZapnutoIAS);
                    // Only a stored 1 turns the index on; a missing, blank or other value means
                    // off. The result is cached and Reload leaves it as is, so a new value comes
                    // in only through the setter.
                    mZapnuto = !(hodnota.IsNullOrWhiteSpace) && hodnota == "1";
                    return mZapnuto.Value;
                }
                return mZapnuto.Value;
            }
            set
            {
                mZapnuto = value;
            }
        }
        #endregion

        #endregion

        #region Конструкторы

        //konstruktor
        public GUzivatelskeNastaveniIAS(GUserProcess up, GInt16 typ_ias) : base(up)
        {
            // Only the definition key is stored; definitions and values are loaded lazily on first
            // access.
            KlicDefiniceNastaveniIAS = typ_ias;
        }
        #endregion

        #region Методы

        /// <summary>
        /// Метод, котрый заставляет пересобирать списки, так как нужно перезагрузить данные, если нажата кнопка Сброса на ТоолБаре.
        /// А также если пришло что-то новое из ИСО, то это можем перезагрузить без перезаходу
        /// </summary>
        public void Reload()
        {
            // The time span, sort and grid column lists and the prefill flag are read again on the
            // next use; the cached on/off state keeps its current value.
            mVyberArchivnichDat = null;
            mVyberTrideni = null;
            mSloupceGridu = null;
            mAutomatickePredvyplnovani = null;
        }
        /// <summary>
        /// Валидация данных
        /// </summary>
        /// <param name="errMSG">Текст ошибки</param>
        /// <returns></returns>
        public bool ValidaceDat(ref GString errMSG)
        {
            // Fails only when sort items exist and none of them is selected; an empty sort list
            // passes. Building SeznamTrideni selects the first item when nothing else is selected
            // and no item is required, so the check mostly matters after the list or item values
            // were changed.
            errMSG = "";
            //проверка, что выбран минимально 1 атрибут портировки
            bool is_trideni = false;
            foreach (GHodnotaNastaveniIAS hodnota in SeznamTrideni)
            {
                if (hodnota.Hodnota)
                {
                    is_trideni = true;
                    break;
                }
            }
            if (SeznamTrideni.Count > 0 && !is_trideni)
            {
                // The error text comes from the resources, and its presence makes the method
                // return false.
                errMSG = GResources.GetResourceText(30250002);
            }

            // Valid exactly when no error message was set.
            return errMSG.IsNullOrWhiteSpace;
        }

        #region Два основных метода для чтения и записи данных в БД, основаные на GUserSettings.cs

        /// <summary>
        /// Метод для загрузки ключа и текста из одной определенной строки БД
        /// </summary>
        /// <param name="nazevParametru">Имя параметра</param>
        /// <returns></returns>
        private GString NacteniParametruIAS(GString nazevParametru)
        {
            // The full name joins the definition prefix and the parameter name, e.g. 5_HIST_2,
            // under the fixed settings key; the result is cast to GString.
            return (GString) UserProcess.UserSettings.GetUserSetting(KlicNastaveni, PrefixNazvuParametru + nazevParametru);
        }

        /// <summary>
        /// Метод для записи ключа и текста в одну определенную строку БД
        /// </summary>
        /// <param name="nazevParametru">Имя параметра</param>
        /// <param name="hodnota">Текст</param>
        private void UlozeniParametruIAS(string nazevParametru, GString hodnota)
        {
            // Null or whitespace values are written as an empty string, which the readers treat as
            // no stored value and replace with the default, or with false for the on/off and
            // prefill flags.
            if (hodnota == null || hodnota.IsNullOrWhiteSpace)
            {
                hodnota = "";
            }
            UserProcess.UserSettings.SetUserSetting(KlicNastaveni, PrefixNazvuParametru + nazevParametru, hodnota);
        }

        public void UlozitStavZapnuto()
        {
            // Writes only the on/off flag and saves at once; UlozeniDoDB does not write this flag.
            UlozeniParametruIAS(c_NazevZapnutoIAS, Zapnuto ? "1" : "0");
            UserProcess.UserSettings.Save();
        }

        /// <summary>
        /// Метод для записи всех данных в БД 
        /// </summary>
        /// <param name="errMsg">Текст ошибки</param>
        public bool UlozeniDoDB(ref GString errMsg)
        {
            // Nothing is written when validation fails; errMsg then holds the message.
            if (!ValidaceDat(ref errMsg))
            {
                return false;
            }
            // Reading the lists here builds any that are not loaded yet, so an untouched list is
            // written back with its stored or default values.
            UlozeniParametruIAS(c_NazevPrednastaveniIAS, AutomatickePredvyplnovani ? "1" : "0");
            // Vyber trideni
            UlozKolekciDoDb(c_NazevTrideniIAS, SeznamTrideni);
            // Casove rozliseni
            UlozKolekciDoDb(c_NazevHistorieIAS, SeznamCasovychRozliseni);
            // Grid column values are written only when the definition enables the grid assistant.
            if (DefiniceNastaveniIAS.AsistentProGrid)
            {
                UlozKolekciDoDb(c_NazevGridSloupceIAS, SeznamSloupcuGridu);
            }
            // All parameters are set first and then saved in one call at the end.
            UserProcess.UserSettings.Save();
            return true;
        }

        /// <summary>
        /// Метод для записи данных из одного списка в БД 
        /// </summary>
        /// <param name="NazevParametru">Имя параметра</param>
        /// <param name="data">список для записи</param>
        private void UlozKolekciDoDb(string NazevParametru, List<GHodnotaNastaveniIAS> data)
        {
            foreach (GHodnotaNastaveniIAS hodnota in data)
            {
                // Names follow the same group_key pattern as the readers, so each value loads back
                // into the same item.
                UlozeniParametruIAS(NazevParametru + "_" + (hodnota.Klic).ToString().Trim(), hodnota.Hodnota ? "1" : "0");
            }
        }
        #endregion
        #endregion

        #region Внутренние классы

        /// <summary>
        /// Структура параметров Параметры ИРП
        /// </summary>
        public class GHodnotaNastaveniIAS
        {
            /// <summary>
            /// Only Hodnota can be changed after construction; key, text, required flag, main index
            /// and code stay fixed.
            /// </summary>
            private GString mText;
            private GInt16 mKlic;
            private bool mHodnota;
            private bool mVyzadovano;
            private GString mKod;

            public GString Text
            {
                get { return mText; }
            }
            public GInt16 Klic
            {
                get { return mKlic; }
            }
            public bool Hodnota
            {
                get { return mHodnota; }
                set { mHodnota = value; }
            }
            public bool Vyzadovano
            {
                get { return mVyzadovano; }
            }

            public GInt16 HlavniIndex { get { return mHlavniIndex; } }
            public GString Kod { get { return mKod; } }

            /// <summary>
            /// -1 means no main index, and SeznamSloupcuGriduDNP then writes the item by its key.
            /// </summary>
            private GInt16 mHlavniIndex = -1;
            public GHodnotaNastaveniIAS(GInt16 klic, bool hodnota, GString text, bool vyzadovano, short hlavniIndex = -1, string kod = "")
            {
                mKlic = klic;
                mHodnota = hodnota;
                mText = text;
                mVyzadovano = vyzadovano;
                // A required item starts selected whatever value was passed in, but the Hodnota
                // setter can still clear it later.
                if (vyzadovano)
                {
                    mHodnota = true;
                }
                mHlavniIndex = hlavniIndex;
                mKod = kod;
            }
        }
        #endregion
    }
}
