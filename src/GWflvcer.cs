using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using Telvovio.Gin.Interface.GWflvcerDataSet;
using System.Collections.Generic;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Client for binding certificates to users.
    /// </summary>
    public class GWflvcer: GAppLogicClient
    {
        private IGWflvcer AppLogic { get; set; }

        public GWflvcer(GUserProcess userProcess) : base(userProcess)
        {
            this.AppLogic = (IGWflvcer)this.UserProcess.CreateObject(typeof(IGWflvcer));
        }

        /// <summary>
        /// zkontroluje, zda existuje aplikační certifikat navázaný do patřičné role
        /// </summary>
        public bool ExistujeNavazanyCertifikat(GString ixs, out SeznamNavazanychCertifikatuDataTable navazaneCertifikaty, params GFilter<FilterWflvcer>[] filters)
        {
            // Returns whether any bound certificate exists and gives the full list through the out
            // parameter.
            return AppLogic.ExistujeNavazanyCertifikat(ixs, out navazaneCertifikaty, filters);
        }

        /// <summary>
        /// Přidá vazbu certifikátu na uživatele
        /// </summary>
        /// <param name="ixsCer">vkládaný certifikát</param>
        /// <param name="ixs">ixs uživatele</param>
        /// <param name="poznamka">uživatelská poznámka</param>
        /// <param name="datOd">platnost certifikátu od</param>
        /// <param name="datDo">platnost certifikátu do</param>
        /// <param name="aktivita">aktivita vazby certifikát k referentovi 0-aktivní</param>
        public void PridatVazbuCertifikatuNaOsobu(GString ixsCer, GString ixs, GString poznamka, GDateTime datOd, GDateTime datDo, GInt16 aktivita)
        {
            // By the parameter doc, aktivita 0 means an active binding.
            AppLogic.PridatVazbuCertifikatuNaOsobu(ixsCer, ixs, poznamka, datOd, datDo, aktivita);
        }

        /// <summary>
        /// zkontroluje, zda existuje platný aplikační certifikát navázaný do patřičné role
        /// </summary>
        public bool ExistujePlatnyNavazanyCertifikat(GString ixs, out List<SeznamNavazanychCertifikatuRow> platneCertifikaty, params GFilter<FilterWflvcer>[] filters)
        {
            // Unlike ExistujeNavazanyCertifikat, this returns only valid certificates, as a list
            // of rows.
            return AppLogic.ExistujePlatnyNavazanyCertifikat(ixs, out platneCertifikaty, filters);
        }

        /// <summary>
        /// Vloží ixb k vazbě certifikátu
        /// </summary>
        public void VlozitIxbKVazbe(GString ixb, GString ixsCer, GString ixs)
        {
            AppLogic.VlozitIxbKVazbe(ixb, ixsCer, ixs);
        }

        /// <summary>
        /// Seznam navázaných certifikátů
        /// </summary>
        /// <param name="ixs">ixs</param>
        /// <param name="filters">filtry</param>
        public SeznamNavazanychCertifikatuDataTable SeznamNavazanychCertifikatu(GString ixs, params GFilter<FilterWflvcer>[] filters)
        {
            return AppLogic.SeznamNavazanychCertifikatu(ixs, filters);
        }
    }
}
