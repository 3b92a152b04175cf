// Stand-in for the framework's economic parameters of a session: the sentence set and the journal.
namespace Telvovio.General.ApplicationClient
{
    /// <summary>Věta ekonomické konfigurace.</summary>
    public class GEkoCfuItem
    {
        public short Poradi { get; set; }

        public GString Nazev { get; set; }

        /// <summary>Databázový název věty.</summary>
        public GString DbNazev { get; set; }
    }

    /// <summary>Ekonomické parametry relace.</summary>
    public class GEkoParams
    {
        /// <summary>Věty seřazené podle pořadí.</summary>
        public GEkoCfuItem[] SortedEkoCfuSet { get; set; }

        /// <summary>Deník relace.</summary>
        public GString IxpDen { get; set; }
    }
}
