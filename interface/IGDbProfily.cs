/*
 * Declares lookups of database profiles. One returns the profiles of a phase in a typed
 * single-table dataset, and the other returns the values of one profile as a Hashtable.
 */
using System.Collections;
using System.Data;
using Telvovio.General;

namespace Telvovio.Gin.Interface
{
    /// <summary>Databázové profily: pojmenované sady hodnot parametrů pro fázi.</summary>
    public interface IGDbProfily
    {
        /// <summary>
        /// faze is a GString here, and each returned row carries profil, faze and nazev.
        /// </summary>
        SeznamDbProfiluFazeDataset SeznamDbProfiluFaze(GString faze);

        /// <summary>Hodnoty profilu: parametr, hodnota.</summary>
        Hashtable NactiProfil(GString profil);
    }

    public class SeznamDbProfiluFazeDataset : GDataSet<SeznamDbProfiluFazeDataset.SeznamDbProfiluFazeDataTable>
    {
        public SeznamDbProfiluFazeDataTable SeznamDbProfiluFaze { get { return Table; } }

        public class SeznamDbProfiluFazeDataTable : GDataTable<SeznamDbProfiluFazeRow> { }

        public class SeznamDbProfiluFazeRow : GDataRow
        {
            protected internal SeznamDbProfiluFazeRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// profil is the value NactiProfil takes to load that profile's parameter values.
            /// </summary>
            public GString profil { get { return Str(); } set { Set(value); } }
            public GString faze { get { return Str(); } set { Set(value); } }
            public GString nazev { get { return Str(); } set { Set(value); } }
        }
    }
}
