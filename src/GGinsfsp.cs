/*
 * Client wrapper that inherits the client base and also implements IGGinsfsp itself, so it can
 * stand wherever that interface is expected while delegating every member to the service created
 * in its constructor. Records can be listed by filter, inserted one at a time with or without the
 * extra mimetypeArch value, or inserted as a whole table.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    public class GGinsfsp : GAppLogicClient, IGGinsfsp
    {
        private IGGinsfsp m_oAppLogic;

        public GGinsfsp(GUserProcess userProcess)
            : base(userProcess)
        {
            m_oAppLogic = (IGGinsfsp)UserProcess.CreateObject(typeof(IGGinsfsp));
        }

        public GGinsfspDataSet.GinsfspDataTable SeznamFormatu(params GFilter<ColGinsfsp>[] filters)
        {
            return m_oAppLogic.SeznamFormatu(filters);
        }

        public void VlozitZaznam(GInt16 pronom_id, GString puid, GString nazev, GString verze, GString mimetype, GString koncovky, GInt16 aktivita)
        {
            m_oAppLogic.VlozitZaznam(pronom_id, puid, nazev, verze, mimetype, koncovky, aktivita);
        }

        public void VlozitZaznam(GInt16 pronom_id, GString puid, GString nazev, GString verze, GString mimetype, GString mimetypeArch, GString koncovky, GInt16 aktivita)
        {
            m_oAppLogic.VlozitZaznam(pronom_id, puid, nazev, verze, mimetype, mimetypeArch, koncovky, aktivita);
        }

        public void VlozitZaznamy(GGinsfspDataSet.GinsfspDataTable zaznamy)
        {
            m_oAppLogic.VlozitZaznamy(zaznamy);
        }

    } // class GGinsfsp
} // namespace Telvovio.Gin.Client
