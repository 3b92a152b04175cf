/*
 * Converts saved Gin filter masks between stored filter rows and a nested JSON object, in both
 * directions. GetFilters and RemoveFilter fetch mask DTOs and rebuild each one through
 * NactiMaskFiltryApridej, which places every stored filter's value at its dotted path inside
 * dataInFilter. SetFilter goes through ParsujFilter, which works on a copy of the JSON: it strips
 * the mask's own properties and the type definitions, flattens the rest into leaf paths in
 * ListTokenu, and turns each leaf into a typed filter with PridejFiltr. ParsujFilter then saves or
 * creates the mask and reads it back the same way GetFilters does. ListTokenu is instance state
 * that every ParsujFilter call reuses, so one instance should not run two parses at the same time.
 */
using Telvovio.Gin.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Support.DataMessage;
using System;
using System.Collections.Generic;
using System.Linq;
using Telvovio.Ginis.DbModel;
using Telvovio.General.ApplicationInterface;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Klient pro načítání filtrů pro gin
    /// </summary>
    public class GFilterStorageServiceClient
    {
        /// <summary>
        /// Filled by Rozeber as leaf path/value pairs; ParsujFilter clears it before each parse.
        /// </summary>
        private readonly List<KeyValuePair<string, JToken>> ListTokenu = new List<KeyValuePair<string, JToken>>();

        /// <summary>
        /// Metoda která bude zaplněná filtry. Z tohoto bodu budou vyplňované pro gin filtry.
        /// </summary>
        /// <param name="parametry"></param>
        /// <param name="userProcess"></param>
        /// <returns></returns>
        public object[] GetFilters(GSeznamMasekDto parametry, GUserProcess userProcess = null)
        {
            // Without an explicit process the ambient GUserProcess.Current is used, so the null
            // check in NactiMaskFiltryApridej only matters if Current itself is null.
            userProcess = userProcess ?? GUserProcess.Current;
            // The storage service returns the mask list, and each entry is replaced by a freshly
            // loaded DTO whose dataInFilter holds that mask's filters; the converted objects are
            // then materialised into the array.
            return GFilterStorageUtils.PrevedDtockaNaObjecty(userProcess.CreateObject<IGFilterStorage>().GetFilters(parametry).Select(dto => NactiMaskFiltryApridej(dto, userProcess))).ToArray();
        }

        /// <summary>
        /// Metoda pro parsovani filtru s JSON
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="userProcess"></param>
        /// <returns></returns>
        public object SetFilter(JObject filter, GUserProcess userProcess = null)
        {
            return ParsujFilter(filter, userProcess);
        }


        /// <summary>
        /// Metoda pro odstraneni filtru
        /// </summary>
        /// <param name="userProcess"></param>
        /// <param name="parametry"></param>
        /// <returns></returns>
        public object[] RemoveFilter(GSeznamMasekDto filter, GUserProcess userProcess = null)
        {
            return OdstranFilter(filter, userProcess);
        }

        /// <summary>
        /// Builds the output DTO for one mask from its ixs_mas alone. The header fields come from
        /// the server logic, the filters are assembled into one nested JObject, and only the two
        /// *_txt fields can fall back to the input DTO.
        /// </summary>
        GSeznamMasekDto NactiMaskFiltryApridej(GSeznamMasekDto vstupniDto, GUserProcess userProcess)
        {
            if (userProcess == null)
                throw new GArgumentNullException(32100001, "userProcess");

            var logikaServeru = new GGinMasky<GFilter<FilGinvmas>>(userProcess);

            // Both loads use the same ixs_mas. The filter list comes from the returned masky,
            // while the header values are read later from logikaServeru's properties, so
            // NactiDetailMasky has to run before the initializer below.
            var masky = logikaServeru.NactiFiltryMasky(vstupniDto.ixs_mas);
            logikaServeru.NactiDetailMasky(vstupniDto.ixs_mas);//načte hlavní masku - název, typ atd.

            JObject Final = new JObject();

            // Each filter writes its value into Final at its own dotted path, so filters that
            // share a prefix end up in one shared nested object, and a later filter with the same
            // full path overwrites the earlier value.
            foreach (var filtr in masky.Filtry)
            {
                VytvorJObject(filtr, Final);
            }

            GSeznamMasekDto oVyst = new GSeznamMasekDto
            {
                gfilterpanel_aktivita = (GGincaktEnum)logikaServeru.Aktivita,
                gfilterpanel_dat_zmena = logikaServeru.DatZmena,
                ixs_mas = logikaServeru.IxsMas,
                gfilterpanel_name = logikaServeru.Nazev,
                gfilterpanel_poznamka = logikaServeru.Poznamka,
                tema = logikaServeru.Tema,
                typ_masky = GGinInterfaceUtils.GetTypMaskyEnum(logikaServeru.TypMasky.ToString()),
                gfilterpanel_zmenu_prov = logikaServeru.ZmenuProv,
                dataInFilter = Final
            };

            // The initializer does not set this text, so it is taken from the input DTO when the
            // new one has none; an empty input value is not copied.
            if (oVyst.gfilterpanel_zmenu_prov_txt == null || oVyst.gfilterpanel_zmenu_prov_txt.IsNullOrEmpty)
            {
                if (vstupniDto.gfilterpanel_zmenu_prov_txt != null && !vstupniDto.gfilterpanel_zmenu_prov_txt.IsNullOrEmpty)
                {
                    oVyst.gfilterpanel_zmenu_prov_txt = vstupniDto.gfilterpanel_zmenu_prov_txt;
                }
            }

            // Same fallback as above, for the mask-type text.
            if (oVyst.typ_masky_txt == null || oVyst.typ_masky_txt.IsNullOrEmpty)
            {
                if (vstupniDto.typ_masky_txt != null && !vstupniDto.typ_masky_txt.IsNullOrEmpty)
                {
                    oVyst.typ_masky_txt = vstupniDto.typ_masky_txt;
                }
            }

            return oVyst;
        }

        /// <summary>
        /// Turns one stored filter into a JSON literal according to the value type that
        /// TypHodnotyAHodnotaDoDatabaze reports, then hands it to VytvorJObjectZCestyAHodnoty. A
        /// type that no case names adds nothing to Final.
        /// </summary>
        void VytvorJObject(GMaskFilter maskFilter, JObject Final)
        {
            GInt16 typHodnoty;
            GString hodnota;
            GinMaskyFunction.TypHodnotyAHodnotaDoDatabaze(maskFilter, out typHodnoty, out hodnota);

            switch (((GGincthmEnum)typHodnoty).Value)
            {
                case GGincthmEnum.Enum.Short:
                    // Each numeric or date case parses the stored text into its typed value and
                    // serialises it again with Json.NET, so the literal carries that type's
                    // serialised form rather than the raw stored text.
                    GInt16 valueShort = GInt16.Parse(maskFilter.Value);
                    VytvorJObjectZCestyAHodnoty(maskFilter, JsonConvert.SerializeObject(valueShort), Final);
                    break;
                case GGincthmEnum.Enum.Int:
                    GInt32 valueInt = GInt32.Parse(maskFilter.Value);
                    VytvorJObjectZCestyAHodnoty(maskFilter, JsonConvert.SerializeObject(valueInt), Final);
                    break;
                case GGincthmEnum.Enum.BigInt:
                    GDecimal valueBigInt = GDecimal.Parse(maskFilter.Value);
                    VytvorJObjectZCestyAHodnoty(maskFilter, JsonConvert.SerializeObject(valueBigInt), Final);
                    break;
                case GGincthmEnum.Enum.Date:
                    GDate valueDate = GDate.Parse(maskFilter.Value);
                    VytvorJObjectZCestyAHodnoty(maskFilter, JsonConvert.SerializeObject(valueDate), Final);
                    break;
                case GGincthmEnum.Enum.DateTime:
                    GDateTime valueTime = GDateTime.Parse(maskFilter.Value);
                    VytvorJObjectZCestyAHodnoty(maskFilter, JsonConvert.SerializeObject(valueTime), Final);
                    break;
                case GGincthmEnum.Enum.Text:
                    // For the In operator the stored text is itself a JSON array, for example
                    // ["a","b"]. It is parsed and re-serialised, so text that is not a valid array
                    // fails here.
                    if (maskFilter.Operator == OperatorEnum.In)
                    {
                        string hodnota2 = JsonConvert.SerializeObject(JArray.Parse(maskFilter.Value.ToString()));
                        VytvorJObjectZCestyAHodnoty(maskFilter, hodnota2, Final);
                        break;
                    }
                    else
                    {
                        GString test = GString.Parse(maskFilter.Value);
                        IGDbType value;
                        // Only the exact text "true" becomes a boolean; any other text, including
                        // "false", is serialised as a JSON string.
                        if (test == "true") { value = GBoolean.Parse(test); }
                        else { value = test; }
                        VytvorJObjectZCestyAHodnoty(maskFilter, JsonConvert.SerializeObject(value), Final);
                        break;
                    }
            }
        }

        /// <summary>
        /// Wraps the serialised value according to the filter's operator and places it into Final
        /// at the path given by FilterId.
        /// </summary>
        void VytvorJObjectZCestyAHodnoty(GMaskFilter maskFilter, GString Value, JObject Final)
        {
            GString Key = maskFilter.FilterId;
            OperatorEnum Operator = maskFilter.Operator;
            // FilterId is a dotted path such as "a.b" or "a.c[1]". Its parts drive both the choice
            // below and the placement done by FindAndSetByPath.
            List<GString> parts = Key.Split('.').ToList();
            JToken vysledek;
            // When the last part addresses an array element, the value is stored bare and the
            // operator is not written, whatever it is.
            if (parts.Last().Value.Contains('[') && parts.Last().Value.Contains(']'))
            {
                vysledek = JToken.Parse(Value);
            }
            else
            {
                // None, Contains and In are written as bare values. On the way back, PridejFiltr
                // picks Contains for bare strings and In for bare arrays.
                switch (Operator)
                {
                    case OperatorEnum.None:
                    case OperatorEnum.Contains:
                    case OperatorEnum.In:
                        vysledek = JToken.Parse(Value);
                        break;
                    default:
                        {
                            GString operatorString = GALUtils.OperatorEnum2Shortcut(Operator);
                            // Any other operator becomes an object such as {o:'<shortcut>', v:5},
                            // the {o, v} shape that Rozeber keeps whole and PridejFiltr unpacks.
                            // Value must already be valid JSON, and VytvorJObject provides it in
                            // that form.
                            vysledek = JObject.Parse("{o:'" + operatorString + "', v:" + Value + "}");
                        }
                        break;
                }
            }
            // Example: FilterId "a.b" with value 5 and operator None turns an empty Final into
            // {"a":{"b":5}}.
            FindAndSetByPath(Final, parts, vysledek);
        }

        /// <summary>
        /// Creates whatever part of the path is missing, then replaces the leaf with jVal. It walks
        /// from the leaf upward, wrapping the chain in a new object for each missing level, until
        /// it reaches the first level that already exists; the chain is attached there, or at the
        /// root if no level exists.
        /// </summary>
        void FindAndSetByPath(JObject Final, List<GString> parts, JToken jVal)
        {
            // parts2 shrinks by one part per missing level, so it always holds the path of the
            // level being tested. parts itself is reversed in place for the walk and restored
            // before the final lookup.
            var parts2 = parts.ToList();
            JContainer newToken = null;
            parts.Reverse();
            // Trace for parts a, b, c with Final {"a":{}}: "a.b.c" and "a.b" are missing, which
            // builds the chain {b:{c:null}}. "a" exists, so property b is added to it and the loop
            // stops.
            foreach (GString part in parts)
            {
                GString Path = PoskladejCestuZPartu(parts2);
                var nalezenyToken = Final.SelectToken(Path);
                if (nalezenyToken == null)
                {
                    // Dropping the last part makes parts2 the parent path, both for the next,
                    // higher iteration and for Path2 below.
                    parts2.RemoveAt(parts2.Count - 1);
                    if (part.Value.Contains('[') && part.Value.Contains(']'))
                    {
                        var arrParts = part.Split('[').ToList();
                        GString arrKey = arrParts.First();
                        // For "c[1]" the split gives arrKey "c" and index 1; the text between '['
                        // and ']' must parse as an integer.
                        int i = int.Parse(arrParts[1].Value.Replace("]", ""));
                        GString Path2 = PoskladejCestuZPartu(parts2);
                        // The array is looked up under the parent path; at the root the path is
                        // just arrKey.
                        var tokenizek = Final.SelectToken(Path2 + (Path2 == "" ? "" : ".") + arrKey) as JArray;
                        if (tokenizek == null)
                        {
                            JArray newArray = new JArray();
                            // JArray.Insert accepts no index larger than the array's current
                            // count, so a new array can only take index 0.
                            newArray.Insert(i, newToken);
                            newToken = new JObject { { arrKey, newArray } };
                            continue;
                        }
                        else
                        {
                            // An existing array takes the chain at index i, shifting any later
                            // elements, and nothing is left to attach further up.
                            tokenizek.Insert(i, newToken);
                            newToken = null;
                            break;
                        }
                    }
                    // A missing object level wraps the chain built so far. At the leaf, newToken
                    // is still null, so the chain starts as {leaf: null} until the final Replace.
                    newToken = new JObject { { part, newToken } };
                    continue;
                }
                else
                {
                    // The first existing level ends the walk. If a chain was built, its single top
                    // property is added here, but only when this level is a JSON object.
                    if (newToken != null)
                    {
                        if (part.Value.Contains('[') && part.Value.Contains(']'))
                        {
                            if (nalezenyToken.Type == JTokenType.Object) { ((nalezenyToken as JObject)).Add(newToken.First); }
                        }
                        else
                        {
                            if (nalezenyToken.Type == JTokenType.Object) { ((nalezenyToken as JObject)).Add(newToken.First); }
                        }
                        newToken = null;
                    }

                    break;
                }

            }

            // No level of the path existed, so the whole chain goes directly under the root.
            if (newToken != null)
            {
                Final.Add(newToken.First);
            }
            // Reversing again restores the list's order, and the full path is rebuilt for the
            // final lookup.
            parts.Reverse();
            GString path = PoskladejCestuZPartu(parts);
            // A path that already existed completely skips every creation step above and simply
            // gets the new value here.
            Final.SelectToken(path).Replace(jVal);
        }

        /// <summary>
        /// Joins the parts with dots, so a and c[1] become "a.c[1]". An empty list gives the empty
        /// string, which the Path2 lookup treats as the root.
        /// </summary>
        GString PoskladejCestuZPartu(List<GString> parts)
        {
            GString Vysledek = "";
            foreach (var part in parts)
            {
                Vysledek += (Vysledek == "" ? "" : ".") + part;
            }

            return Vysledek;
        }

        /// <summary>
        /// Lazily yields one DTO per row, or nothing for a null table. Every enumeration of the
        /// result creates new DTOs from the rows again.
        /// </summary>
        IEnumerable<GSeznamMasekDto> PrevedNaDto(SeznamMasekDataSet.SeznamMasekDataTable l_oData)
        {
            if (l_oData != null)
            {
                foreach (SeznamMasekDataSet.SeznamMasekRow l_oRow in l_oData.Rows)
                {
                    var dto = new GSeznamMasekDto();
                    dto.FromSeznamMasekRow(l_oRow);
                    yield return dto;
                }
            }
        }

        /// <summary>
        /// Saves a JSON mask and returns it as reloaded from storage. The mask properties and the
        /// type definitions must be removed from the copy before Rozeber runs; otherwise they would
        /// be flattened into filters too.
        /// </summary>
        public object ParsujFilter(JObject filter, GUserProcess userProcess = null)
        {
            if (userProcess == null)
            {
                userProcess = GUserProcess.Current;
            }
            // Made a copy of to leave original unchanged
            var filterCopy = new JObject(filter);
            //zjistení hlavních proměných pro masku
            GSeznamMasekDto sezMaskDto = new GSeznamMasekDto();
            ParseMainPropertyFromFilter(filterCopy, sezMaskDto);

            //získá definice typů
            var filterTypeDefinitions = ParseAndRemoveTypeDefinitions(filterCopy);

            //zvaliduje maskuDTO aby se nam nestalo že se vyplní default co dole nacpeme
            GDtoValidator.Validate(sezMaskDto);

            //implementace// pokud se bude jednat o jinou masku,so musime inicializovat ji do nove masky
            var filtry = new GMaskFilters<GFilter<Enum>>(key: "HledaniDlePoznamky");

            //Plní List tak aby mohlo být použita ve Foreach namísto Rekurzivní funkce
            ListTokenu.Clear();
            // Afterwards ListTokenu holds one entry per leaf, keyed by its JSON path such as "a.b"
            // or "c[0]". These keys become the filter ids that FindAndSetByPath later splits
            // again.
            Rozeber(filterCopy);

            foreach (var item in ListTokenu)
            {
                if (item.Value.Type != JTokenType.Null) //Null tokens are not converted into filters.
                {
                    // The empty scope means type definitions are matched on the leaf path alone.
                    PridejFiltr(filtry, item.Key, item.Value, filterTypeDefinitions, string.Empty);
                }
            }

            //Plní Masku
            GGinMasky<GFilter<Enum>> logikaServeru = new GGinMasky<GFilter<Enum>>(userProcess);

            var sessionInfo = userProcess.SessionInfo;

            var ixsFun = (string)(sessionInfo.IxsFun);

            // A missing note is stored as an empty string before it is passed to OpravMasku or
            // ZalozNovouMasku.
            if (sezMaskDto.gfilterpanel_poznamka == null || sezMaskDto.gfilterpanel_poznamka.IsNullOrEmpty)
            {
                sezMaskDto.gfilterpanel_poznamka = "";
            }

            GString ixs_mask = null;
            // An incoming mask id is updated in place through OpravMasku, and that id is kept as
            // the mask to save into.
            if (sezMaskDto.ixs_mas != null)
            {
                logikaServeru.NactiDetailMasky(sezMaskDto.ixs_mas);
                ixs_mask = sezMaskDto.ixs_mas;
                logikaServeru.OpravMasku(ixs_mask, sezMaskDto.gfilterpanel_name, sezMaskDto.tema, sezMaskDto.typ_masky, sezMaskDto.gfilterpanel_poznamka, 100);
            }

            // ixs_mask is still null only when the JSON carried no ixs_mas. A new mask is then
            // created with ixsFun as ixsVlastnika, after which NastavVlastnikaMasky is called with
            // the session's IxsSu.
            if (ixs_mask == null)
            {
                // nenačetla se maska, založíme novou
                ixs_mask = logikaServeru.ZalozNovouMasku(ixsMas: GString.Null, ixsVlastnika: ixsFun, nazev: sezMaskDto.gfilterpanel_name, tema: sezMaskDto.tema, typMasky: sezMaskDto.typ_masky, poznamka: sezMaskDto.gfilterpanel_poznamka);
                logikaServeru.NastavVlastnikaMasky(ixs_mas: ixs_mask, vlastnik: sessionInfo.IxsSu);
            }

            // The filters built from the leaves are stored under the existing or the new id.
            logikaServeru.UlozFiltryMasky(ixs_mask, filtry);

            var seznamMask = new List<GFilter<ColGinsmas>>()
            {
                new GFilter<ColGinsmas>(ColGinsmas.IXS_MAS, OperatorEnum.None, ixs_mask)
            };

            var logikaServeruMasky = new GGinMasky<GFilter<ColGinsmas>>(userProcess);

            // The saved mask is read back by listing masks filtered on IXS_MAS equal to its id.
            var maskaDataSet = logikaServeruMasky.SeznamVsechMasek(seznamMask.ToArray());

            var seznamMasek = PrevedNaDto(maskaDataSet);

            // If the listing finds no row, a DTO holding only the id is used. That is enough for
            // NactiMaskFiltryApridej, which loads everything else from the id; only its *_txt
            // fallbacks then have nothing to copy.
            var data = seznamMasek.Any() ? seznamMasek.First() : new GSeznamMasekDto { ixs_mas = ixs_mask };
            // The returned object is the saved mask rebuilt from storage, not the input JSON.
            return GFilterStorageUtils.PrevedDtoNaObjekt(NactiMaskFiltryApridej(data, userProcess));
        }

        /// <summary>
        /// Metoda ktera podle hodnoty z tokenu konvertuje na vhodny GDbType
        /// </summary>
        /// <param name="kolekce"></param>
        /// <param name="key"></param>
        /// <param name="token"></param>
        void PridejFiltr(GMaskFilters<GFilter<Enum>> kolekce, string key, JToken token, IEnumerable<GMaskaTypeDefinitionDto> typeDefinitions, string scope, OperatorEnum Operatorek = OperatorEnum.None)
        {
            // The definition of a key types the value inside its {o, v} object, not the object itself.
            var keyWithScope = string.IsNullOrWhiteSpace(scope) ? key : scope + "." + key;
            // An {o, v} object is unpacked below, and its v value is then looked up under the same
            // key. With the empty scope from ParsujFilter, keyWithScope equals key, and the first
            // matching definition wins.
            GMaskaTypeDefinitionDto definition = token.Type == JTokenType.Object ? null : typeDefinitions?.FirstOrDefault(i => i.Key == keyWithScope);
            // A definition forces the type whatever the JSON token type is; for example, a string
            // token "12" with an Int definition becomes GInt32 12.
            if (definition != null)
            {
                var operatorek = Operatorek;
                IGDbType obj = null;
                switch (definition.Type)
                {
                    case GMaskaValueType.String:
                        obj = new GString(token.ToString());
                        // A typed string defaults to Contains, the same as an untyped string
                        // further down.
                        if (operatorek == OperatorEnum.None) operatorek = OperatorEnum.Contains;
                        break;
                    case GMaskaValueType.Short:
                        obj = GInt16.Parse(token.ToString());
                        break;
                    case GMaskaValueType.Int:
                        obj = GInt32.Parse(token.ToString());
                        break;
                    case GMaskaValueType.Long:
                        obj = GInt64.Parse(token.ToString());
                        break;
                    case GMaskaValueType.Decimal:
                        obj = GDecimal.Parse(token.ToString());
                        break;
                    case GMaskaValueType.Boolean:
                        obj = GBoolean.Parse(token.ToString());
                        break;
                    case GMaskaValueType.Date:
                        obj = GDate.Parse(token.ToString());
                        break;
                    case GMaskaValueType.DateTime:
                        obj = GDateTime.Parse(token.ToString());
                        break;
                    // The array case adds its filter here with In as the default and returns.
                    case GMaskaValueType.Array:
                        // pole ve databázi je uloženo jako čárkami oddělený text
                        if (token.Children().Any())
                        {
                            if (operatorek == OperatorEnum.None)
                                Operatorek = OperatorEnum.In;
                            // Parse list items to mark them without quotes (') 
                            GString value = JsonConvert.SerializeObject(token);
                            // The array is stored as its JSON text, for example ["a","b"], which
                            // VytvorJObject parses back as an array when the operator is In.
                            kolekce.PridejFiltr(key, Operatorek, value);
                        }
                        // An empty array adds no filter.
                        return;
                    // Unknown leaves obj null, so the token falls through to the handling by JSON
                    // type below.
                    case GMaskaValueType.Unknown:
                        break;
                }
                if (obj != null)
                {
                    kolekce.PridejFiltr(key, operatorek, obj);
                    return;
                }
            }

            // An object with both o and v is unpacked: o becomes the operator and v is handled by
            // a recursive call with the same key. An object that lacks either adds nothing.
            if (token.Type == JTokenType.Object)
            {
                if (token["v"] != null && token["o"] != null)
                {
                    OperatorEnum @operator = GALUtils.OperatorShortcut2Enum(token["o"].ToString());
                    PridejFiltr(kolekce, key, token["v"], typeDefinitions, scope, @operator);
                }
                return;
            }

            else if (token.Type == JTokenType.Boolean)
            {
                GString value = JsonConvert.SerializeObject(token);
                // Only true adds a filter, stored as the text "true", and false adds none;
                // VytvorJObject likewise turns only "true" back into a boolean.
                if (value == "true")
                {
                    kolekce.PridejFiltr(key, Operatorek, value);
                }
            }
            else if (token.Type == JTokenType.Date)
            {
                GDateTime value = GDateTime.Parse(token.ToString());
                kolekce.PridejFiltr(key, Operatorek, value);
            }
            else if (token.Type == JTokenType.Integer)
            {
                // Integers are parsed from the token text as GInt32, and floats below as GDecimal.
                GInt32 value = GInt32.Parse(token.ToString());
                kolekce.PridejFiltr(key, Operatorek, value);
            }
            else if (token.Type == JTokenType.Float)
            {
                GDecimal value = GDecimal.Parse(token.ToString());
                kolekce.PridejFiltr(key, Operatorek, value);
            }
            else if (token.Type == JTokenType.Array)
            {
                // Rozeber adds a property's array element by element, so an array reaches this
                // point as the v of an {o, v} object or as an array nested in another array. A
                // non-empty one defaults to In and is stored as JSON text.
                if (token.Children().Count() > 0)
                {
                    if (Operatorek == OperatorEnum.None)
                        Operatorek = OperatorEnum.In;
                    // Parse list items to mark them without quotes (') 

                    GString value = JsonConvert.SerializeObject(token);
                    kolekce.PridejFiltr(key, Operatorek, value);
                }
            }
            else
            {
                GString value = token.ToString();
                // Strings and all remaining token types are stored as text, defaulting to
                // Contains.
                if (Operatorek == OperatorEnum.None) Operatorek = OperatorEnum.Contains;
                kolekce.PridejFiltr(key, Operatorek, value);
            }
        }

        /// <summary>
        /// Copies the mask's own top-level properties into the DTO, then removes all ten from jObj
        /// whether or not they were present, so none of them reaches Rozeber as a filter. typ_masky
        /// is Ostatni when absent or null.
        /// </summary>
        void ParseMainPropertyFromFilter(JObject jObj, GSeznamMasekDto sezMaskDto)
        {
            //zjistení hlavních proměných pro masku
            sezMaskDto.typ_masky = TypMaskyEnum.Ostatni;
            // Each property is read only when it exists and is not JSON null; SelectToken with a
            // plain name looks only at the top level.
            if (jObj.SelectToken("ixs_mas") != null && jObj.SelectToken("ixs_mas").Type != JTokenType.Null)
            {
                JToken value = jObj.SelectToken("ixs_mas");
                sezMaskDto.ixs_mas = (string)value;
            }
            if (jObj.SelectToken("gfilterpanel_name") != null && jObj.SelectToken("gfilterpanel_name").Type != JTokenType.Null)
            {
                JToken value = jObj.SelectToken("gfilterpanel_name");
                sezMaskDto.gfilterpanel_name = (string)value;
            }
            if (jObj.SelectToken("tema") != null && jObj.SelectToken("tema").Type != JTokenType.Null)
            {
                JToken value = jObj.SelectToken("tema");
                sezMaskDto.tema = (string)value;
            }
            if (jObj.SelectToken("typ_masky") != null && jObj.SelectToken("typ_masky").Type != JTokenType.Null)
            {
                JToken value = jObj.SelectToken("typ_masky");
                sezMaskDto.typ_masky = GGinInterfaceUtils.GetTypMaskyEnum((string)value);
            }
            if (jObj.SelectToken("typ_masky_txt") != null && jObj.SelectToken("typ_masky_txt").Type != JTokenType.Null)
            {
                JToken value = jObj.SelectToken("typ_masky_txt");
                sezMaskDto.typ_masky_txt = (string)value;
            }
            if (jObj.SelectToken("gfilterpanel_poznamka") != null && jObj.SelectToken("gfilterpanel_poznamka").Type != JTokenType.Null)
            {
                JToken value = jObj.SelectToken("gfilterpanel_poznamka");
                sezMaskDto.gfilterpanel_poznamka = (string)value;
            }
            if (jObj.SelectToken("gfilterpanel_dat_zmena") != null && jObj.SelectToken("gfilterpanel_dat_zmena").Type != JTokenType.Null)
            {
                JToken value = jObj.SelectToken("gfilterpanel_dat_zmena");
                // This uses Json.NET's explicit DateTime conversion and the aktivita field below
                // uses a short cast, so a value that cannot be converted throws.
                sezMaskDto.gfilterpanel_dat_zmena = (DateTime)value;
            }
            if (jObj.SelectToken("gfilterpanel_zmenu_prov") != null && jObj.SelectToken("gfilterpanel_zmenu_prov").Type != JTokenType.Null)
            {
                JToken value = jObj.SelectToken("gfilterpanel_zmenu_prov");
                sezMaskDto.gfilterpanel_zmenu_prov = (string)value;
            }
            if (jObj.SelectToken("gfilterpanel_zmenu_prov_txt") != null && jObj.SelectToken("gfilterpanel_zmenu_prov_txt").Type != JTokenType.Null)
            {
                JToken value = jObj.SelectToken("gfilterpanel_zmenu_prov_txt");
                sezMaskDto.gfilterpanel_zmenu_prov_txt = (string)value;
            }
            if (jObj.SelectToken("gfilterpanel_aktivita") != null && jObj.SelectToken("gfilterpanel_aktivita").Type != JTokenType.Null)
            {
                JToken value = jObj.SelectToken("gfilterpanel_aktivita");
                sezMaskDto.gfilterpanel_aktivita = (GGincaktEnum)(short)value;
            }

            //nemuze byt v recusrzim prochazeni foreachem protoze po sparsovani smaze z JObjectu tuto hodnotu
            //Remove byl sice od zacatku, ale protoze prvek mohl chybet bylo pokud někdo poslal
            //maskový filtr bez těchto fildu - ale 2021 už posílá vždy
            jObj.Remove("ixs_mas");
            jObj.Remove("gfilterpanel_name");
            jObj.Remove("tema");
            jObj.Remove("typ_masky");
            jObj.Remove("typ_masky_txt");
            jObj.Remove("gfilterpanel_poznamka");
            jObj.Remove("gfilterpanel_dat_zmena");
            jObj.Remove("gfilterpanel_zmenu_prov");
            jObj.Remove("gfilterpanel_zmenu_prov_txt");
            jObj.Remove("gfilterpanel_aktivita");
        }

        void Rozeber(JObject token)
        {
            // Nested objects are flattened, except {o, v} operator objects, which stay one leaf;
            // keys are full JSON paths such as "a.b" or "c[1]", which FindAndSetByPath later expands again.
            foreach (var item in token)
            {
                // An object that lacks o or v is another nesting level and is recursed into; an
                // object with both is kept as one operator leaf.
                if (item.Value.Type == JTokenType.Object && (item.Value["o"] == null || item.Value["v"] == null))
                {
                    Rozeber(item.Value as JObject);
                }
                else
                {
                    // Array elements are added one by one under paths such as "c[0]". Object
                    // elements are flattened further, so their leaves get paths like "c[0].d".
                    if (item.Value.Type == JTokenType.Array)
                    {
                        foreach (var itema in item.Value)
                        {
                            if (itema.Type == JTokenType.Object)
                            {
                                Rozeber(itema as JObject);
                            }
                            else
                            {
                                ListTokenu.Add(new KeyValuePair<string, JToken>(itema.Path, itema));
                            }
                        }
                    }
                    else
                    {
                        // Scalars, nulls and {o, v} objects are added under their full path from
                        // the root of filterCopy.
                        ListTokenu.Add(new KeyValuePair<string, JToken>(item.Value.Path, item.Value));
                    }
                }
            }
        }

        /// <summary>
        /// Reads the "_filterTypeDefinitions" array, removes it from data and returns it
        /// deserialised. When the property is absent or JSON null, an empty array is returned.
        /// </summary>
        public GMaskaTypeDefinitionDto[] ParseAndRemoveTypeDefinitions(JObject data)
        {
            const string token = "_filterTypeDefinitions";
            var definice = data.SelectToken(token);
            // A JSON null property is left in data; Rozeber later lists it as a null leaf, and
            // ParsujFilter skips it.
            if (definice != null && definice.Type != JTokenType.Null)
            {
                data.Remove(token);
                var json = definice.ToString();
                if (!string.IsNullOrWhiteSpace(json))
                {
                    // The value must be an array of definition objects that Json.NET can bind;
                    // PridejFiltr uses their Key and Type.
                    return JsonConvert.DeserializeObject<GMaskaTypeDefinitionDto[]>(json);
                }
            }
            return Array.Empty<GMaskaTypeDefinitionDto>();
        }

        /// <summary>
        /// When the DTO carries a mask id, that mask's activity is set to 500. The list is then
        /// fetched again with the same DTO as parameters; without an id, only the list is returned.
        /// </summary>
        public object[] OdstranFilter(GSeznamMasekDto filter, GUserProcess userProcess = null)
        {
            if (userProcess == null)
            {
                userProcess = GUserProcess.Current;
            }
            if (filter.ixs_mas != null)
            {
                GGinMasky<GFilter<FilGinvmas>> logikaServeru = new GGinMasky<GFilter<FilGinvmas>>(userProcess);

                logikaServeru.NastavAktivituMasky(filter.ixs_mas, 500);
            }
            return GetFilters(filter, userProcess);
        }
    }
}
