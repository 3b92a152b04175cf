using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using System.Collections.Generic;
using System.Data;

namespace Telvovio.Gin.Client
{
	/// <summary>
	/// Slouží k výběru IAS pro konkrétní fázi
	/// </summary>
	public class GVazbaIASFaze : GAppLogicClient
	{
		/// <summary>
		/// Slouží pro ukládání definice
		/// </summary>
		private IGDefiniceNastaveniIAS mDbObjekt;
		
		/// <summary>
		/// Seznam všech IAS, které můžou být nastavené v uchovávané fázi
		/// </summary>
		private List<GInt16> mPrirazeneIAS;
		
		/// <summary>
		/// Slouží pro ukládání definice
		/// </summary>
		private IGDefiniceNastaveniIAS DbObjekt 
		{
			get 
			{
				// The created object is never stored in mDbObjekt, so each access creates a new
				// instance.
				if (mDbObjekt == null)
				{
					return (IGDefiniceNastaveniIAS)UserProcess.CreateObject(typeof(IGDefiniceNastaveniIAS));
				}
				return mDbObjekt;
			} 
		}

		/// <summary>
		/// Seznam všech IAS, které můžou být nastavené v uchovávané fázi
		/// </summary>
		public List<GInt16> PrirazeneIASKFazi 
		{
			get 
			{
				// Loaded once on first access and then cached for the life of this object.
				if (mPrirazeneIAS == null)
				{
					mPrirazeneIAS = new List<GInt16>();
					foreach (DataRow dtrw in DbObjekt.PrirazeneIAS().Rows)
					{
						// Only the first column of each row is read and parsed as the assistant
						// type.
						mPrirazeneIAS.Add(GInt16.Parse(dtrw[0]));
					}
				}
				return mPrirazeneIAS;
			} 
		}

		/// <summary>
		/// Slouží k výběru IAS pro konkrétní fázi
		/// </summary>
		/// <param name="up">userProcess</param>
		public GVazbaIASFaze(GUserProcess up):base(up)
		{ }
	}
}
