/*
 * Gives client code access to database parameter listings, details and changes by forwarding each
 * call to an IGDbParams implementation obtained from the user process. The constructor creates
 * that implementation once and every method reuses it, so the client keeps no other state. Most
 * read methods receive a typed dataset and return only its single named table, so callers never
 * see the enclosing dataset.
 */
using Telvovio.Gin.Interface;


using Telvovio.General;
using Telvovio.General.ApplicationClient;
using System.Data;


namespace Telvovio.Gin.Client
{
    public class GDbParams : GAppLogicClient
    {
        /// <summary>
        /// Set only in the constructor and used by every method, so it exists before any method can
        /// run.
        /// </summary>
        private readonly IGDbParams m_oAppLogic;

        public GDbParams(GUserProcess userProcess)
            : base(userProcess)
        {
            // CreateObject receives the interface type, and its result is cast to IGDbParams; a
            // result of another type makes the cast throw here, at construction, rather than at
            // the first call.
            m_oAppLogic = (IGDbParams)UserProcess.CreateObject(typeof(IGDbParams));
        }

        /// <summary>
        /// Vrací seznam nastavených databázových parametrů
        /// </summary>
        public SeznamNastavenychDbParametruDataset.SeznamNastavenychDbParametruDataTable SeznamNastavenychDbParametru(bool debugMode, string faze)
        {
            // Passes debugMode and faze through unchanged and keeps only the
            // SeznamNastavenychDbParametru table of the returned dataset.
            return m_oAppLogic.SeznamNastavenychDbParametru(debugMode, faze).SeznamNastavenychDbParametru;
        }

        /// <summary>
        /// This overload calls a separate parameterless remote method instead of supplying defaults
        /// for debugMode and faze.
        /// </summary>
        public SeznamNastavenychDbParametruDataset.SeznamNastavenychDbParametruDataTable SeznamNastavenychDbParametru()
        {
            return m_oAppLogic.SeznamNastavenychDbParametru().SeznamNastavenychDbParametru;
        }


        /// <summary>
        /// Vrací hlavičku 
        /// </summary>
        public DetailDbParametruHlavickaDataset.DetailDbParametruHlavickaDataTable DetailDbParametruHlavicka(bool debugMode, string parametr)
        {
            return m_oAppLogic.DetailDbParametruHlavicka(debugMode, parametr).DetailDbParametruHlavicka;
        }

        /// <summary>
        /// Vrací detailní hodnoty/value
        /// </summary>
        public DetailDbParametruHodnotyDataset.DetailDbParametruHodnotyDataTable DetailDbParametruHodnoty(bool debugMode, string parametr)
        {
            return m_oAppLogic.DetailDbParametruHodnoty(debugMode, parametr).DetailDbParametruHodnoty;
        }

        /// <summary>
        /// Vrací detailní hodnoty/value dynamic
        /// </summary>
        public DetailDbParametruHodnotyDataset.DetailDbParametruHodnotyDataTable DetailDbParametruHodnotyDynamic(bool debugMode, string parametr)
        {
            // Uses a different remote call than DetailDbParametruHodnoty but returns the same
            // table type, so callers can handle both results alike.
            return m_oAppLogic.DetailDbParametruHodnotyDynamic(debugMode, parametr).DetailDbParametruHodnoty;
        }

        /// <summary>
        /// Vrací fáze parametru
        /// </summary>
        public DetailDbParametruFazeDataset.DetailDbParametruFazeDataTable DetailDbParametruFaze(bool debugMode, string parametr)
        {
            return m_oAppLogic.DetailDbParametruFaze(debugMode, parametr).DetailDbParametruFaze;
        }

        /// <summary>
        /// Vrací úroveň/level
        /// </summary>
        public DetailDbParametruUrovneDataset.DetailDbParametruUrovneDataTable DetailDbParametruUrovne(bool debugMode, string parametr)
        {
            return m_oAppLogic.DetailDbParametruUrovne(debugMode, parametr).DetailDbParametruUrovne;
        }

        /// <summary>
        /// Vrací popisy parametru hlavičky/descr
        /// </summary>
        public DetailDbParametruPopisyDataset.DetailDbParametruPopisyDataTable DetailDbParametruPopisy(bool debugMode, string parametr)
        {
            return m_oAppLogic.DetailDbParametruPopisy(debugMode, parametr).DetailDbParametruPopisy;
        }

        /// <summary>
        /// Vrací popisy hodnot/value_desc
        /// </summary>
        public DetailDbParametruPopisyHodnotDataset.DetailDbParametruPopisyHodnotDataTable DetailDbParametruPopisyHodnot(string parametr, string hodnota)
        {
            // Unlike the other detail reads, this one takes no debugMode flag and is keyed by both
            // parametr and hodnota.
            return m_oAppLogic.DetailDbParametruPopisyHodnot(parametr, hodnota).DetailDbParametruPopisyHodnot;
        }

        /// <summary>
        /// Změní úroveň parametru na zadanou
        /// </summary>
        public GString UrovenParametruGintcfg(GString parametr, GInt32 log_por_cislo)
        {
            // The GString result comes straight from the remote call, and this client does not
            // inspect it.
            return m_oAppLogic.UrovenParametruGintcfg(parametr,log_por_cislo);
        }

        /// <summary>
        /// Změní hodnotu parametru
        /// </summary>
        public GString UpdateParametr(GString parametr, GInt32 log_por_cislo, GString config, GString config_txt)
        {
            return m_oAppLogic.UpdateParametr(parametr, log_por_cislo, config, config_txt);
        }

        /// <summary>
        /// Vrací přehled všech nastavených DB parametrů
        /// </summary>
        public DataTable PrehledVsechDBParametru()
        {
            // Returns an untyped DataTable as received, unlike the other read methods, which
            // unwrap a typed table.
            return m_oAppLogic.PrehledVsechDBParametru();
        }
    }
}
