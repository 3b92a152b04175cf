/*
 * Thin client wrapper: the constructor asks the user process for an IGGingzip implementation, and
 * Run forwards each call to it.
 */
using System;
using BasicInterfaces;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Client instance třídy pro gingzip.
    /// </summary>
    public class GGingzip : GAppLogicClient
    {
        private IGGingzip m_oAppLogic;

        #region Konstruktor
        public GGingzip(GUserProcess userProcess)
            : base(userProcess)
        {
            m_oAppLogic = (IGGingzip)UserProcess.CreateObject(typeof(IGGingzip));
        }
        #endregion //Konstruktor


        #region Metody pro read
        public bool Run(String a_faze, ref String a_vysledek)
        {
            // Both the bool result and any new a_vysledek come from the app-logic object; ref lets
            // it read and replace the caller's string.
            return m_oAppLogic.Run(a_faze, ref a_vysledek);
        }
        #endregion //Metody pro read

        #region Metody pro write
        #endregion //Metody pro write
    }
}
