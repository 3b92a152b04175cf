using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using System.Drawing;
using System.IO;

namespace Telvovio.Gin.Client
{
	/// <summary>
	/// Client-side wrapper for files and images stored on the server, addressed by file name and
	/// phase.
	/// </summary>
	public class GGinsfil : GAppLogicClient
	{
		private IGGinsfil m_oAppLogic;

        public GGinsfil(GUserProcess userProcess)
			: base(userProcess)
		{
			m_oAppLogic = (IGGinsfil)UserProcess.CreateObject(typeof(IGGinsfil));
		}

        /// <summary>Načte obrázek uložený v tabulce GINSFIL</summary>
        public Image LoadImageFromGinsfil(string FileName)
        {
            var data = LoadBlobFromGinsfil(FileName);
            // A missing or empty blob yields null instead of an image, so callers must handle
            // null.
            if (data == null || data.Length == 0)
            {
                return null;
            }
            // The stream is not disposed here because the image reads from it after creation and
            // needs it kept open.
            var ms = new MemoryStream(data);
            return Image.FromStream(ms);
        }

        /// <summary>Načte binární data uložená v tabulce GINSFIL</summary>
        public byte[] LoadBlobFromGinsfil(string FileName)
        {
            // The two trailing arguments are always passed as null from this client.
            return m_oAppLogic.LoadBlobFromGinsfil(FileName, null, null);
        }
        
        /// <summary>
        /// Provede seznam rovin, pro které existuje soubor se zadaným jménem
        /// </summary>
        public GString[] SeznamFaziKSouboru(string fileName)
        {
            return m_oAppLogic.SeznamFaziKSouboru(fileName);
        }

        /// <summary>
        /// Uloží soubor do zadané roviny
        /// Pokud je již v této rovině soubor uložen, provede jeho přepsání
        /// </summary>
        public void UlozSoubor(GString faze, string fileName, bool aktualizovat, Stream file)
        {
            m_oAppLogic.UlozSoubor(faze, fileName, aktualizovat, file);
        }

        /// <summary>
        /// Uloží soubor do zadané roviny
        /// Pokud je již v této rovině soubor uložen, provede jeho přepsání
        /// </summary>
        public void UlozSoubor2(GString faze, string fileName, bool aktualizovat, Stream file, GString pth, GString poznamka, GInt16 typSouboru)
        {
            m_oAppLogic.UlozSoubor2(faze, fileName, aktualizovat, file, pth, poznamka, typSouboru);
        }

        /// <summary>
        /// Vrátí poslední použitou cestu pro soubor v dané fázi
        /// </summary>
        public GString PosledniPouzitaCesta(GString faze, string fileName)
        {
            return m_oAppLogic.PosledniPouzitaCesta(faze, fileName);
        }

    }
}
