/*
 * Declares reads of referent data keyed by ixsRef, plus login checks and lookups.
 * ReadGinsrefDetail returns 34 values through ref parameters. IxsReferentaSLoginem and
 * LoginReferenta map between a login and an ixsRef in opposite directions. FunkceReferenta returns
 * the identifiers of the functions the referent belongs to.
 */
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Referenti.</summary>
    public interface IGGinsref
    {
        /// <summary>
        /// All 34 values are ref, so each must be assigned before the call. Both loginName and
        /// loginNameExt come back, so callers must keep the two apart.
        /// </summary>
        void ReadGinsrefDetail(GString ixsRef, ref GString lic, ref GInt16 aktivita, ref GInt16 arw, ref GString poznamka, ref GDateTime datOd, ref GDateTime datDo, ref GDateTime datZmena, ref GString zmenuProv, ref GString ixsSu, ref GString zkratka, ref GString nazev, ref GString jmeno, ref GString prijmeni, ref GString titPred, ref GString titZa, ref GString oc, ref GString rc, ref GInt16 pritomnost, ref GString loginName, ref GString csNazev, ref GDateTime datMpd, ref GString mail, ref GString tel, ref GString telPrivat, ref GString telMobil, ref GString ixsEsu, ref GInt16 zInt, ref GInt16 typAut, ref GInt16 pocDniExp, ref GDateTime datExp, ref GInt16 prizExt, ref GInt16 prizInt, ref GInt16 prizF, ref GString loginNameExt);

        /// <summary>Login a heslo souhlasí s uloženými u referenta.</summary>
        bool TestLoginPassword(GString login, GString password);

        /// <summary>
        /// Goes from a login to an ixsRef; LoginReferenta goes the other way.
        /// </summary>
        GString IxsReferentaSLoginem(GString login);

        GString NazevReferenta(GString ixsRef);

        GString LoginReferenta(GString ixsRef);

        /// <summary>Funkce, ve kterých referent je.</summary>
        GString[] FunkceReferenta(GString ixsRef);
    }
}
