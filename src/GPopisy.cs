using System;

using BasicInterfaces;

using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Client instance třídy pro praci s popisky
    /// </summary>
    public class GPopisy : GAppLogicClient, IGObject
    {
        /// <summary>
        /// Stays null when the two-argument constructor gets false and the derived class does not
        /// assign it. Every method would then fail on the null reference.
        /// </summary>
        protected IGPopisy m_oAppLogic;

        /// <summary>
        /// Deriváty třídy mají možnost vytvořit konkrétní instanci IGPopisy pod svojí kontrolou.
        /// <p>Při jeho implementaci nezapomeňte zavolat jeden z konstruktorů báze GPopisy(GUserProcess, bool) s parametrem false</p>
        /// </summary>
        /// <returns>Konkrétní instance pro implementaci IGPopisy</returns>
        protected virtual IGPopisy CreateIGPopisLogicInstance()
        {
            // Derived classes can override this to supply their own implementation; the base
            // constructor calls it before the derived constructor body runs.
            return (IGPopisy)UserProcess.CreateObject(typeof(IGPopisy));
        }

        /// <summary>
        /// Základní konstruktor - instanci <see cref="Telvovio.Gin.Interface.IGPopisy"/> vytvoří voláním CreateIGPopisLogicInstance().
        /// </summary>
        /// <see cref="Telvovio.Gin.Interface.IGPopisy"/>
        /// <param name="userProcess">Kontext uživatelského procesu.</param>
        public GPopisy(GUserProcess userProcess) : base(userProcess)
        {
            // Virtual call from a constructor, so an override runs before its own class's fields
            // are set.
            m_oAppLogic = CreateIGPopisLogicInstance();
        }
        
        /// <summary>
        /// <p>Konstruktor s volbou, zda se má vytvořit instance <see cref="Telvovio.Gin.Interface.IGPopisy"/>.
        /// Určeno pro deriváty, které si instanci vytvářejí samy.</p>
        /// </summary>
        /// <param name="userProcess">Kontext uživatelského procesu.</param>
        /// <param name="createAppLogic">false - instance AppLogic se nevytváří</param>
        public GPopisy(GUserProcess userProcess, bool createAppLogic) : base(userProcess)
        {
            // When false, the derived class must assign m_oAppLogic itself;
            // CreateIGPopisLogicInstance is not used on this path.
            if (createAppLogic)
            {
                m_oAppLogic = (IGPopisy)UserProcess.CreateObject(typeof(IGPopisy));
            }
        }

        /// <summary>
        /// Instance implementující <see cref="Telvovio.Gin.Interface.IGPopisy"/>
        /// </summary>
        private IGPopisy AppLogic
        {
            get { return m_oAppLogic; }
        }

        /// <summary>
        /// Seznam popisů dle zadaných filtrů
        /// </summary>
        /// <param name="filtry">filtry seznamu</param>
        /// <returns><see cref="PopisyDataSet"/></returns>
        public PopisyDataSet SeznamPopisu(params GFilter<FilterPopisy>[] filtry)
        {
            return AppLogic.SeznamPopisu(filtry);
        }

        /// <summary>
        /// Smazání popisu
        /// </summary>
        /// <param name="radek">Id řádku</param>
        public void SmazaniPopisu(GInt32 radek)
        {
            AppLogic.SmazaniPopisu(radek);
        }

        /// <summary>
        /// Úprava části dat popisu
        /// </summary>
        /// <param name="radek">Id řádku</param>
        /// <param name="aktivita">aktivita</param>
        /// <param name="datumZmeny">Datum změny</param>
        /// <param name="datumPristupu">Datum přístupu</param>
        /// <param name="cetnost">četnost použití</param>
        public void UpravaCastiDat(GInt32 radek, GInt16 aktivita, GDateTime datumZmeny, GDateTime datumPristupu, GInt32 cetnost)
        {
            AppLogic.UpravaCastiDat(radek, aktivita, datumZmeny, datumPristupu, cetnost);
        }

        /// <summary>
        /// Zruší zadaný řádek (aktivita 900)
        /// </summary>
        /// <param name="radek">Id řádku</param>
        public void Zrus(GInt32 radek)
        {
            // Cancelling only sets aktivita to 900; the dates and count are sent as null.
            UpravaCastiDat(radek, new GInt16(900), GDateTime.Null, GDateTime.Null, GInt32.Null);
        }

        /// <summary>
        /// Editace popisu
        /// </summary>
        /// <param name="radek">Id řádku</param>
        /// <param name="ixpDen">Id dne</param>
        /// <param name="ixsFun">Id funkčního místa</param>
        /// <param name="popis">Text popisu</param>
        /// <param name="aktivita">Aktivita záznamu</param>
        public void EditacePopisu(GInt32 radek, GString ixpDen, GString ixsFun, GString popis, GInt16 aktivita)
        {
            AppLogic.EditacePopisu(radek,  ixpDen,  ixsFun,  popis, aktivita);
        }

        /// <summary>
        /// Vytvoření nového popisu
        /// </summary>
        /// <param name="ixpDen">Id dne</param>
        /// <param name="ixsFun">Id funkčního místa</param>
        /// <param name="popis">Text popisu</param>
        /// <param name="aktivita">Aktivita záznamu</param>
        /// <returns>Id nového řádku</returns>
        public GInt32 VytvoreniPopisu(GString ixpDen, GString ixsFun, GString popis, GInt16 aktivita)
        {
            return AppLogic.VytvoreniPopisu(ixpDen, ixsFun, popis, aktivita);
        }

        /// <summary>
        /// Zjistí, zda popis s daným Id existuje
        /// </summary>
        /// <param name="radek">Id řádku</param>
        /// <returns>bool</returns>
        public Boolean ExistujePopis(GInt32 radek)
        {
            // Checks existence by row id; the overload below matches on the content instead.
            return AppLogic.ExistujePopis(radek);
        }

        /// <summary>
        /// Zjistí, zda existuje popis se zadanými hodnotami
        /// </summary>
        /// <param name="popis">Text popisu</param>
        /// <param name="ixpDen">Id dne</param>
        /// <param name="ixsFun">Id funkčního místa</param>
        /// <returns>GInt32</returns>
        public GInt32 ExistujePopis(GString popis, GString ixpDen, GString ixsFun)
        {
            // Returns a GInt32 rather than a bool; its meaning comes from the server.
            return AppLogic.ExistujePopis(popis, ixpDen, ixsFun);
        }

        /// <summary>
        /// Zaznamená použití popisu
        /// </summary>
        /// <param name="radek">Id řádku</param>
        public void ZaznamenejPouziti(GInt32 radek)
        {
            // Records a use on the server; this class keeps no count.
            AppLogic.ZaznamenejPouziti(radek);
        }
    }
}
