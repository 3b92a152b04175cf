using System;
using System.Data;
using Telvovio.General;
using Telvovio.Gin.Interface;
using Telvovio.General.ApplicationInterface;
using Telvovio.General.ApplicationClient;
using Telvovio.Support.DataMessage;

namespace Telvovio.Gin.Client
{
	/// <summary>
	/// Uzivatelske masky.
	/// </summary>
	public abstract class GGinMaskyA : GGinsmas
	{
		/// <summary>
		/// Konstruktor tridy GGinMaskyA.
		/// </summary>
		/// <param name="userProcess">Uziv. proces.</param>
		public GGinMaskyA(GUserProcess userProcess):base(userProcess){}
		/// <summary>
		/// Seznam operatoru pro filtry uziv. masek.
		/// </summary>
		/// <returns>Sekvence operatoru pro filtry Uziv. masek.</returns>
		public DataTable SeznamOperatoru()
		{
			// Builds a two-column lookup table: "oper" holds the integer value of each
			// OperatorEnum member, "nazev_oper" its display name.
			DataTable table = new DataTable("oper");
			DataColumn column = new DataColumn("oper",typeof(int) );
			table.Columns.Add(column);
			table.Columns.Add("nazev_oper");
			// Holds the previous display name so that consecutive members sharing one name produce
			// a single row; only adjacent duplicates are collapsed, a repeat further down the enum
			// is still added.
			string last="";
			foreach(OperatorEnum op in Enum.GetValues(typeof(OperatorEnum)))
			{
				string nazev = GALUtils.OperatorEnum2String(op);
				// Members whose name converts to an empty string are left out of the list, but
				// they still reset the last name.
				if(nazev.Length > 0 && nazev != last)
					table.Rows.Add(new object[]{(int)op,nazev});
				// Updated even for skipped members, so an unnamed member between two equal names
				// lets the second one through.
				last=nazev;
			}	
			return table;
		}
		/// <summary>
		/// Zalozi novy filtr nebo upravi existujici filtr v tabulce GINFLT.
		/// </summary>
		/// <param name="ixsMas">Identifikace masky.</param>
		/// <param name="filtryTable">Tabulka obsahujici filtry pro uloz.</param>
		public abstract void UlozFiltryMaskyTable(GString ixsMas, DataTable filtryTable);
		/// <summary>
		/// Nacti pole filtru pro zadany techdata sloupec.(vnitrni sekvence ignoruje vstup z filtraci lizy)
		/// </summary>
		/// <returns>Nahrana pole filtru.</returns>
		public abstract GMaskFilter[] NactiFiltry();
		/// <summary>
		/// Zalozi novy filtr nebo upravi existujici filtr v tabulce GINFTR.
		/// </summary>
		/// <param name="ixsMas">Identifikace masky.</param>
		/// <param name="filtry">Filtry zakladane ulozeni.</param>
		public abstract void UlozFiltry(GString ixsMas, GMaskFilter[] filtry);
		/// <summary>
		/// Vraci tabulku filtru uziv. masek.
		/// </summary>
		/// <returns>Tabulka filtru.</returns>
		public abstract DataTable NactiFiltryMaskyTable();
		/// <summary>
		/// Smaze filtry uziv. masky.
		/// </summary>
		/// <param name="ixs_mas">Masky filtru.</param>
		public abstract void SmazFiltryMasky(GString ixs_mas);
		/// <summary>
		/// Pole sloupcu databaze pro zadany techdata sloupec.
		/// </summary>
		/// <returns>Nalezene sloupce pro techdata sloupec.</returns>
		public abstract DataTable SeznamSloupcu();

		//! Overeni aktivity vazby masky pro vlastnika.
		/*! 
		<param name="ixs_mas">Identifikace masky.</param>
		<param name="vlastnik">Identifikace vlastnika.</param>
		<returns>Aktivita vazby masky pro vlastnika.</returns>
		*/
		public abstract GInt16 VratAktivitaVazbyMaskyNaVlastnika(GString ixs_mas, GString vlastnik);
		//! Nastaveni vlastnika masky.
		/*! 
		<param name="ixs_mas">Identifikace masky.</param>
		<param name="vlastnik">Identifikace noveho vlastnika.</param>
		*/
		public abstract void NastavVlastnikaMasky(GString ixs_mas, GString vlastnik);

		/// <summary>
		/// Vytvoreni pole filtru masek ze zadane tabulky.
		/// </summary>
		/// <param name="table">Zadana tabulka.</param>
		/// <returns>Prevedene filtry masek.</returns>
		public abstract GMaskFilter[] VytvorPoleFiltruMasekZTable(DataTable table);
	}
}
