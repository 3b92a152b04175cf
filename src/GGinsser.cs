/*
 * A client wrapper that forwards each call unchanged to an IGGinsser app-logic object, created
 * through the user process, and keeps no state between calls.
 */
namespace Telvovio.Gin.Client
{
    using Telvovio.Gin.Interface;
    using Telvovio.General;
    using Telvovio.General.ApplicationClient;
    
    public class GGinsser : GAppLogicClient
    {
        private IGGinsser m_oAppLogic;

        public GGinsser(GUserProcess userProcess) : 
                base(userProcess)
        {
            this.m_oAppLogic = ((IGGinsser)(base.UserProcess.CreateObject(typeof(IGGinsser))));
        }

        /// <summary>
        /// Returns the new value the app logic produces from the given metadata; nothing is cached
        /// here.
        /// </summary>
        public GString GenerujNoveIxs(GString autor, GString popis, GString fileName, GInt16 verze, GInt16 subVerze)
        {
            return this.m_oAppLogic.GenerujNoveIxs(autor, popis, fileName, verze, subVerze);
        }

        public SeznamVydanychIxsSerDataSet SeznamVydanychIxsSer(params GFilter<FilGinsserEnum>[] filters)
        {
            return this.m_oAppLogic.SeznamVydanychIxsSer(filters);
        }

        /// <summary>
        /// Takes the same metadata as GenerujNoveIxs plus an explicit ixsSer, which is passed
        /// through as given.
        /// </summary>
        public void VlozZaznam(GString ixsSer, GString autor, GString popis, GString fileName, GInt16 verze, GInt16 subVerze)
        {
            this.m_oAppLogic.VlozZaznam(ixsSer, autor, popis, fileName, verze, subVerze);
        }

        /// <summary>
        /// Returns a single typed row rather than the whole dataset.
        /// </summary>
        public DetailIxsSerDataSet.DetailIxsSerRow NactiDetailIxsSer(GString ixsSer)
        {
            return this.m_oAppLogic.NactiDetailIxsSer(ixsSer);
        }

        /// <summary>
        /// Takes the same argument list as VlozZaznam; only the app-logic method it calls differs.
        /// </summary>
        public void OpravZaznam(GString ixsSer, GString autor, GString popis, GString fileName, GInt16 verze, GInt16 subVerze)
        {
            this.m_oAppLogic.OpravZaznam(ixsSer, autor, popis, fileName, verze, subVerze);
        }
    }
}
