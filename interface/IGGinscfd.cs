/*
 * Declares reading the database's system configuration record through one call that fills many ref
 * parameters at once.
 */
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Systémový konfigurační záznam databáze.</summary>
    public interface IGGinscfd
    {
        /// <summary>
        /// Every argument is ref, so callers must pass assigned variables in exactly this order.
        /// Adding or reordering a field changes every implementation and every call site.
        /// </summary>
        void ReadGinscfd(ref GInt16 csDb, ref GInt16 typIns, ref GInt16 prizArchiv, ref GInt16 prizBlob, ref GInt16 stavDb,
            ref GString vzkaz, ref GDateTime datZmena, ref GString zmenuProv, ref GInt16 prizAdm, ref GDateTime datAvi,
            ref GDateTime datDo, ref GString tavi, ref GString tstop, ref GInt16 sEko, ref GInt16 sSsl, ref GInt16 sReg,
            ref GInt16 verzeDb, ref GInt16 subVerzeDb, ref GString pwstat, ref GString tyi, ref GString lic, ref GInt16 jeden,
            ref GString xxdb, ref GString poznamka, ref GString blobsp, ref GString vzkaz16, ref GString vzkaz32,
            ref GString vzkazww, ref GInt16 prizFtx, ref GInt16 prizEle, ref GInt16 prizEps, ref GInt16 typSrv,
            ref GString projekt, ref GInt16 prizD, ref GInt16 prizF, ref GString zmenaa, ref GString typDb,
            ref GString dbName, ref GString serverName, ref GString errMail, ref GInt16 kultura, ref GString statSISAAA);
    }
}
