/*
 * Declares reading saved filter-panel masks, plus the DTO that carries one mask to the caller. The
 * DTO is filled from a list row and turned into a JSON object by the helpers. It also checks that
 * a name is present.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Newtonsoft.Json.Linq;
using Telvovio.General;
using Telvovio.Ginis.DbModel;

namespace Telvovio.Gin.Interface
{
    /// <summary>Uložené masky pro panel filtrů.</summary>
    public interface IGFilterStorage
    {
        /// <summary>Aktivní masky funkce přihlášeného uživatele, s tématem z parametrů, je-li zadáno.</summary>
        IEnumerable<GSeznamMasekDto> GetFilters(GSeznamMasekDto parametry);
    }

    /// <summary>Maska panelu filtrů: hlavička a podmínky jako objekt JSON.</summary>
    public class GSeznamMasekDto : IValidatableObject
    {
        public GString ixs_mas { get; set; }
        public GString gfilterpanel_name { get; set; }
        public GString tema { get; set; }
        public TypMaskyEnum typ_masky { get; set; }
        public GString typ_masky_txt { get; set; }
        public GString gfilterpanel_poznamka { get; set; }
        public GDateTime gfilterpanel_dat_zmena { get; set; }
        public GString gfilterpanel_zmenu_prov { get; set; }
        public GString gfilterpanel_zmenu_prov_txt { get; set; }
        public GGincaktEnum gfilterpanel_aktivita { get; set; }
        public object dataInFilter { get; set; }

        /// <summary>
        /// Copies the list row and renames nazev to gfilterpanel_name. typ_masky_txt,
        /// gfilterpanel_zmenu_prov_txt and dataInFilter are not set here and keep their previous
        /// values.
        /// </summary>
        public void FromSeznamMasekRow(SeznamMasekDataSet.SeznamMasekRow row)
        {
            ixs_mas = row.ixs_mas;
            gfilterpanel_name = row.nazev;
            tema = row.tema;
            // The row value is converted to short first and then cast to TypMaskyEnum without a
            // range check.
            typ_masky = (TypMaskyEnum)(short)row.typ_masky;
            gfilterpanel_poznamka = row.poznamka;
            gfilterpanel_dat_zmena = row.dat_zmena;
            gfilterpanel_zmenu_prov = row.zmenu_prov;
            gfilterpanel_aktivita = (GGincaktEnum)row.aktivita;
        }

        /// <summary>Maska musí mít název.</summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Fails for a null reference and for any name whose IsNullOrWhiteSpace is true. The
            // result's message and member name are both gfilterpanel_name.
            if (gfilterpanel_name == null || gfilterpanel_name.IsNullOrWhiteSpace)
                yield return new ValidationResult("gfilterpanel_name", new[] { "gfilterpanel_name" });
        }
    }

    /// <summary>Typ hodnoty podmínky podle definic typů z panelu filtrů.</summary>
    public enum GMaskaValueType
    {
        /// <summary>
        /// Unknown is zero, so a Type that was never set reads as Unknown.
        /// </summary>
        Unknown,
        String,
        Short,
        Int,
        Long,
        Decimal,
        Boolean,
        Date,
        DateTime,
        Array
    }

    /// <summary>Definice typu hodnoty podmínky (Key je cesta JSON).</summary>
    public class GMaskaTypeDefinitionDto
    {
        public string Key { get; set; }
        public GMaskaValueType Type { get; set; }
    }

    public static class GFilterStorageUtils
    {
        /// <summary>
        /// Select is lazy: each DTO is converted when the result is enumerated, and converted again
        /// on every later enumeration.
        /// </summary>
        public static IEnumerable<object> PrevedDtockaNaObjecty(IEnumerable<GSeznamMasekDto> dtos)
        {
            return dtos.Select(PrevedDtoNaObjekt);
        }

        /// <summary>Maska jako objekt JSON s vlastnostmi DTO.</summary>
        public static object PrevedDtoNaObjekt(GSeznamMasekDto dto)
        {
            // JObject.FromObject serializes the public properties, so dataInFilter appears under
            // its own name with whatever object it holds.
            return JObject.FromObject(dto);
        }
    }
}
