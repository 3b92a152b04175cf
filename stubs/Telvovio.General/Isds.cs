// Stand-in for the data-box (ISDS) library's types: plain data holders, nothing contacts the data-box system.
using System;

namespace Telvovio.Ids2.Interface.Common
{
    /// <summary>Způsob přihlášení k ISDS.</summary>
    public enum IsdsAuthenticatonType
    {
        Heslo = 0,
        Certifikat = 1
    }

    /// <summary>Webová služba ISDS podle konce její adresy.</summary>
    public enum TypWsIsds
    {
        dz,
        dx,
        df
    }
}

namespace Telvovio.Support.DataMessage
{
    /// <summary>Období stavu datové schránky.</summary>
    public class tdbPeriod
    {
        public DateTime PeriodFrom { get; set; }

        public DateTime PeriodTo { get; set; }

        public int DbState { get; set; }
    }

    /// <summary>Pole období stavu datové schránky.</summary>
    public class tdbPeriodsArray
    {
        public tdbPeriod[] Period { get; set; }
    }
}
