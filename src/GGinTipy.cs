/*
 * Loads tip texts through the IGGinTipy app logic, keeps them in the user process context as
 * GUsedTip wrappers, and hands them out one per DalsiTip call. NactiTipy or NactiTipyStartuModulu
 * must run first, because both copy their result into the context group that Tipy reads back. In
 * random order each tip is marked used when returned, and all tips are freed again once none are
 * left. In sequential order a position is kept instead. The order mode and the position are user
 * settings, read once into string fields and written through on every set.
 */
using System;
using System.Reflection;

using Telvovio.General;
using Telvovio.General.ApplicationInterface;
using Telvovio.General.ApplicationClient;

using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
	public class GGinTipy : GAppLogicClient
	{

		private IGGinTipy m_oAppLogic;

		/// <summary>
		/// This field and m_sPosledniIndex hold raw setting text cached after the first read; null
		/// means the setting has not been read yet.
		/// </summary>
		private string m_sNahodne;

		private string m_sPosledniIndex;

		private const string m_sNahodneUserSettingKey = "000000N0A261";

		private const string m_sPosledniIndexUserSettingKey = "000000N0A27W";

		private static Assembly ThisAssembly
		{
			get { return typeof(GGinTipy).Assembly; }
		}

		public GGinTipy(GUserProcess userProcess) : base(userProcess)
		{
			this.m_oAppLogic = (IGGinTipy)base.UserProcess.CreateObject(typeof(IGGinTipy));
		}

		/// <summary>
		/// Načte tipy a vrátí jejich seznam.
		/// </summary>
		/// <param name="udatip"></param>
		/// <returns></returns>
		public GString[] NactiTipy(params GString[] udatip)
		{
			// The same array goes back to the caller after being wrapped into the context.
			GString[] result = this.m_oAppLogic.NactiTipy(udatip);
			this.UlozTipyDoKontextu(result);
			return result;
		}

		/// <summary>
		/// Načte tipy startu modulu a vrátí jejich seznam.
		/// </summary>
		/// <returns></returns>
		public GString[] NactiTipyStartuModulu()
		{
			GString[] result = m_oAppLogic.NactiTipyStartuModulu();
			this.UlozTipyDoKontextu(result);
			return result;
		}

		/// <summary>
		/// Z načteného seznamu vrátí náhodný a nebo další tip.
		/// </summary>
		/// <returns></returns>
		public GString DalsiTip()
		{
			// tipy ještě nebyly načteny
			if (Tipy == null)
			{
				throw new GException(23200023, ThisAssembly);
			}

			// náhodné
			if (NahodnePoradi)
			{
				// Counts the tips not yet returned in the current random round.
				int volne = 0;
				foreach (GUsedTip tip in Tipy)
				{
					if (!tip.Used)
						volne++;
				}

				// After the reset volne equals the tip count, so it stays 0 only for an empty
				// list, which then returns GString.Null below.
				if (volne == 0)
				{
					// Nezůstal žádný volný tip. Nastavím je všechny na volné.
					foreach (GUsedTip tip in Tipy)
					{
						tip.Used = false;
						volne++;
					}
				}

				if (volne == 0)
				{
					return GString.Null;
				}
				else
				{
					Random rnd = new Random(DateTime.Now.Millisecond);
					// cislo falls in 0..volne-1 and selects the n-th unused tip.
					int cislo = rnd.Next(volne);
					foreach (GUsedTip tip in Tipy)
					{
						if (!tip.Used)
						{
							// Counts down over unused tips only. With volne 3 and cislo 1, the
							// first unused tip lowers cislo to 0, and the second unused tip is
							// returned and marked used.
							if (cislo-- <= 0)
							{
								tip.Used = true;
								return tip.Text;
							}
						}
					}
				}

				throw new GException(23200024, ThisAssembly);
			}
			else
			{
				if (Tipy.Length == 0)
				{
					return GString.Null;
				}
					// Po řadě.
				else
				{
					// The post-increment stores the next position at once. With 5 tips and a
					// stored 4, tip 4 is returned and the stored 5 wraps to 0. A stored value
					// outside the list, for example after a shorter load, returns tip 0 and stores
					// 1.
					int vratit = PosledniIdx++;
					if (vratit < 0 || vratit >= Tipy.Length)
					{
						vratit = 0;
						PosledniIdx = 1;
					}
					if (PosledniIdx >= Tipy.Length)
					{
						PosledniIdx = 0;
					}

					return Tipy[vratit].Text;
				}
			}
		}

		/// <summary>
		/// Read from the context group on each use, so a new load is seen; stays null until
		/// NactiTipy or NactiTipyStartuModulu has stored tips.
		/// </summary>
		private GUsedTip[] Tipy
		{
			get
			{
				return (GUsedTip[])UserProcess.Context.GetParam("UzivatelskeTipy", "m_oTipy");
			}
		}

		private int PosledniIdx
		{
			get
			{
				if (m_sPosledniIndex == null)
				{
					m_sPosledniIndex = UserProcess.UserSettings.GetUserSetting(m_sPosledniIndexUserSettingKey);
				}
				return GCommon.Parse(m_sPosledniIndex, 0);
			}
			set
			{
				m_sPosledniIndex = value.ToString();
				UserProcess.UserSettings.SetUserSetting(m_sPosledniIndexUserSettingKey, m_sPosledniIndex);
			}
		}


		public bool NahodnePoradi
		{
			get
			{
				if (m_sNahodne == null)
					m_sNahodne = UserProcess.UserSettings.GetUserSetting(m_sNahodneUserSettingKey);
				// Only a stored text that trims and lowercases to true selects random order; the
				// setter stores true or false in lowercase.
				return m_sNahodne.ToLower().Trim() == "true";
			}
			set
			{
				m_sNahodne = value.ToString().ToLower();
				UserProcess.UserSettings.SetUserSetting(m_sNahodneUserSettingKey, m_sNahodne);
			}
		}

		private void UlozTipyDoKontextu(GString[] tipy)
		{
			// Each load builds new wrappers, so every tip starts unused.
			GUsedTip[] nove = new GUsedTip[tipy.Length];
			int i = 0;
			foreach (GString s in tipy)
			{
				nove[i++] = new GUsedTip(s);
			}
			UserProcess.Context.AddGroup("UzivatelskeTipy");
			UserProcess.Context.SetAddParam("UzivatelskeTipy", "m_oTipy", nove);
		}
	}

	/// <summary>
	/// Pairs a tip text with the flag that random order uses to avoid repeats within a round.
	/// </summary>
	class GUsedTip
	{
		private bool m_bUsed;

		public bool Used
		{
			get { return m_bUsed; }
			set { m_bUsed = value; }
		}

		private GString m_gsText;

		public GString Text
		{
			get { return m_gsText; }
			set { m_gsText = value; }
		}

		public GUsedTip(GString text)
		{
			m_gsText = text;
		}

	}
}
