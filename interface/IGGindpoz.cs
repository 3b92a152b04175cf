using System;
using System.Collections.Generic;

namespace Telvovio.Gin.Interface
{
    /// <summary>Poznámky k objektu (sxs a typ objektu), číslované přes sxs.</summary>
    public interface IGGindpoz
    {
        /// <summary>Nejvyšší por_cislo poznámek objektu, 0 bez poznámek; fromBySxs počítá přes všechny typy objektu se sxs.</summary>
        int LastPorCislo(string sxs, short typObj, bool fromBySxs);

        void Add(string sxs, short typObj, bool isPrivate, string text);

        IEnumerable<GGindpozDto> List(string sxs, short typObj, bool activeOnly);

        /// <summary>Jedna poznámka, null když není.</summary>
        GGindpozDto One(string sxs, short typObj, int porCislo);

        void Edit(string sxs, short typObj, int porCislo, bool isPrivate, string text);

        int Delete(string sxs, short typObj, int porCislo);

        void ChangeColor(string sxs, short typObj, int porCislo, string color);
    }

    /// <summary>Uložená poznámka; verejna 0 je soukromá, aktivita 100 platná.</summary>
    public class GGindpozDto
    {
        public string sxs { get; set; }
        public short typ_obj { get; set; }
        public int por_cislo { get; set; }
        public string ixs_fun { get; set; }
        public string ixs_fun_txt { get; set; }
        public short verejna { get; set; }
        public short aktivita { get; set; }
        public string poznamka { get; set; }
        public string uzo { get; set; }
        public DateTime? dat_mpd { get; set; }
        public DateTime? dat_zmena { get; set; }
        public string zmenu_prov_txt { get; set; }
    }

    /// <summary>Poznámka pro uživatelské rozhraní; Permissions jsou bity 1 úprava a 2 smazání.</summary>
    public class GGindpozNoteDto
    {
        public string Id { get; set; }
        public string sxs { get; set; }
        public short typObj { get; set; }
        public int porCislo { get; set; }
        public string author { get; set; }
        public string editor { get; set; }
        public string category { get; set; }
        public string text { get; set; }
        public string uzo { get; set; }
        public DateTime? dateCreated { get; set; }
        public DateTime? dateModified { get; set; }
        public bool isActive { get; set; }
        public bool isOwn { get; set; }
        public int Permissions { get; set; }
    }
}
