/*
 * Lists, adds, removes and checks certificate assignments per ixsTre. Every write and check names
 * the pair ixsTre and ixsCer, and the list returns rows that hold just that pair.
 */
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Certifikáty uživatelských stanic (středisek).</summary>
    public interface IGGinvtrc
    {
        /// <summary>
        /// Returns the table directly; the SeznamCertifikatuStrediska wrapper only renames its base
        /// Table as CertifikatyStrediska.
        /// </summary>
        SeznamCertifikatuStrediska.CertifikatyStrediskaDataTable SeznamCertifikatuStrediska(GString ixsTre);

        void ZaevidujCertifikatProStredisko(GString ixsTre, GString ixsCer);

        void OdstranitCertifikatStrediska(GString ixsTre, GString ixsCer);

        /// <summary>
        /// Lets a caller check for a pair before calling ZaevidujCertifikatProStredisko or
        /// OdstranitCertifikatStrediska.
        /// </summary>
        bool ExistujeCertifikatStrediska(GString ixsTre, GString ixsCer);
    }

    public class SeznamCertifikatuStrediska : GDataSet<SeznamCertifikatuStrediska.CertifikatyStrediskaDataTable>
    {
        public CertifikatyStrediskaDataTable CertifikatyStrediska
        {
            get { return Table; }
        }

        public class CertifikatyStrediskaDataTable : GDataTable<CertifikatyStrediskaRow>
        {
        }

        public class CertifikatyStrediskaRow : GDataRow
        {
            protected internal CertifikatyStrediskaRow(DataRowBuilder builder) : base(builder) { }

            public GString ixs_tre { get { return Str(); } set { Set(value); } }
            public GString ixs_cer { get { return Str(); } set { Set(value); } }
        }
    }
}
