using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;

using Telvovio.General;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{

  /// <summary>
  /// Seznam filtru masky.
  /// </summary>
  public class GMaskFilters<TFilter> : IGObject where TFilter : class, IGFilter, new()
	{
		/// <summary>
		/// Assembly handed to GException so the error codes raised here are resolved against the
		/// assembly that defines this class.
		/// </summary>
		private static Assembly ThisAssembly
		{
			get
			{
				return typeof (GMaskFilters<TFilter>).Assembly;
			}
		}
		/// <summary>
		/// Counter shared by every add method; each call bumps it once, so entries added by one
		/// call share a number distinct from later calls.
		/// </summary>
		private int m_nGroupNumber = 0;

    /// <summary>
    /// Pole vsech zadanych filtru.
    /// </summary>
    public GMaskFilter[] Filtry
    {
      get
      {
        // Returns a copy, so callers cannot add or remove entries through this array.
        return m_oFiltry.ToArray();
      }
    }


	  /// <summary>
		/// Vraci filtr na zaklade identifikatoru.
		/// </summary>
    public GMaskFilter this[string key]
		{
			get
			{
				if ((key == null) || (key == string.Empty))
					throw new GArgumentNullException(23200009);

				// First match wins; if the same key was added twice, later entries are never
				// returned here.
				foreach(GMaskFilter mf in m_oFiltry)
				{
					if (mf.FilterId == key)
						return mf;
				}
			
				return null;
			}
		}
	
    /// <summary>
    /// Vraci filtr na zadane pozici v poli.
    /// </summary>
    public GMaskFilter this[int index]
		{
			get
			{
				return m_oFiltry[index];
			}
		}
	
		/// <summary>
    /// Vnitrni uloziste seznamu filtru.
		/// </summary>
    private List<GMaskFilter> m_oFiltry = new List<GMaskFilter>();
	  

		/// <summary>
		/// Konstruktor.
		/// </summary>
		public GMaskFilters()
		{
		}

		
		/// <summary>
		/// Konstruktor.
		/// </summary>
		public GMaskFilters(string key, params TFilter[] filters)
		{
			PridejFiltry(key, filters);
		}


    /// <summary>
    /// Konstruktor.
    /// </summary>
    public GMaskFilters(params GMaskFilter[] filters)
		{
			PridejFiltry(filters);
		}

	
		/// <summary>
		/// Konstruktor.
		/// </summary>
		public GMaskFilters(string key, TFilter[] filters, params TFilter[] additionalFilters)
		{
			PridejFiltry(key, filters);
			PridejFiltry(key, additionalFilters);
		}
	

    /// <summary>
    /// Konstruktor.
    /// </summary>
    public GMaskFilters(string key, TFilter[] filters, params GMaskFilter[] additionalFilters)
		{
			PridejFiltry(key, filters);
			PridejFiltry(additionalFilters);
		}
		

		/// <summary>
    /// Hledani hodnoty filtru na zaklade jeho idetifikatoru.
		/// </summary>
		/// <param name="klic">Unikatni identifikator filtru.</param>
    /// <returns>Hodnota filtru.</returns>
		public IGDbType HodnotaFiltru(string klic)
		{
			if ((klic == null) || (klic == string.Empty))
				throw new GArgumentNullException(23200010);

			foreach(GMaskFilter mf in m_oFiltry)
			{
				if (mf.FilterId == klic)
					return mf.Value;
			}
			
			return null;
		}


    /// <summary>
    /// Hledani filtru na zaklade jeho idetifikatoru.
    /// </summary>
    /// <param name="klic">Unikatni identifikator filtru.</param>
    public GMaskFilter NajdiFiltr(string klic)
	  {
		  if ((klic == null) || (klic == string.Empty))
			  throw new GArgumentNullException(23200011);

		  foreach(GMaskFilter mf in m_oFiltry)
		  {
			  if (mf.FilterId == klic)
				  return mf;
		  }
			
		  return null;
	  }


		/// <summary>
		/// Pomocny zaklad pro metody HodnotaPoleFiltru a HodnotaPoleFiltruGString.
		/// </summary>
		protected ArrayList HodnotaPoleFiltruBase(string klicPole)
		{
			if ((klicPole == null) || (klicPole == string.Empty))
				throw new GArgumentNullException(23200012);

			int i = 0;
			IGDbType oHodnota = null;
			ArrayList oHodnoty = new ArrayList();
		
			// Reads key0, key1, key2... and stops at the first missing number, so a gap ends the
			// series. With "x0", "x1", "x3" stored, only two values come back.
			while ((oHodnota = HodnotaFiltru(klicPole + i.ToString())) != null)
			{
				i++;
				oHodnoty.Add(oHodnota);
			}
			
			return oHodnoty;
		}


    /// <summary>
    /// Hodnota filtru se jmenem cislovanym od 0.
    /// </summary>
    /// <returns>Hodnota filtru.</returns>
    public IGDbType[] HodnotaPoleFiltru(string klicPole)
		{
			return (IGDbType[])HodnotaPoleFiltruBase(klicPole).ToArray(typeof(IGDbType));
		}


		/// <summary>
		/// Hodnota filtru se jmenem cislovanym od 0.
		/// </summary>
		/// <returns>Hodnota filtru.</returns>
		public GString[] HodnotaPoleFiltruGString(string klicPole)
		{
			// ToArray throws InvalidCastException if any value in the series is not a GString.
			return (GString[])HodnotaPoleFiltruBase(klicPole).ToArray(typeof(GString));
		}


		/// <summary>
		/// Vraci dynamicke filtry
		/// </summary>
		public TFilter[] DynamickeFiltry(string key)
		{
			if ((key == null) || (key == string.Empty))
				throw new GArgumentNullException(23200013);

			List<TFilter> oListFiltru = new List<TFilter>();
		    List<int> listGroup = new List<int>();

			try
			{
				foreach(GMaskFilter mf in m_oFiltry)
				{	
					// Matches any id that starts with the key, so an unrelated id sharing the
					// prefix reaches int.Parse below and fails.
					if (mf.FilterId.IndexOf(key) == 0)
					{
						// The part after the prefix must be an integer; "Col12" with key "Col"
						// gives id 12. Anything else throws FormatException, rewrapped as
						// GException below.
						int filtrId = int.Parse(mf.FilterId.Substring(key.Length));
						// Entries merge into one filter only when both id and group match, so a
						// multi-value filter stored by PridejFiltr(string, TFilter) is rebuilt
						// whole.
						TFilter filtr = NajdiFiltr(oListFiltru, listGroup, filtrId, mf.Group);

						if (filtr == null)
						{
						    filtr = new TFilter();
							filtr.AddFilterValue(new GOperatorValue<IGDbType>(mf.Operator, mf.Value));
							// Case sensitivity and id come from the first entry of a group; later
							// entries only add operator/value pairs.
							filtr.CaseSensitive = mf.CaseSensitive;
							filtr.FilterId = filtrId;
						    listGroup.Add(mf.Group);
							oListFiltru.Add(filtr);
						}
						else
						{
							filtr.AddFilterValue(new GOperatorValue<IGDbType>(mf.Operator, mf.Value));
						}
					}
				}
			}
			catch (FormatException e)
			{
				throw new GException(23200014, 23200014, ThisAssembly, e);
			}

			return oListFiltru.ToArray();
		}

		/// <summary>
		/// Vraci dynamicke filtry slozene z daneho enumu
		/// </summary>
		public TFilter[] DynamickeFiltry<FilterEnum>()
		{
			List<TFilter> oListFiltru = new List<TFilter>();
			List<int> listGroup = new List<int>();

			try
			{
				foreach (GMaskFilter mf in m_oFiltry)
				{
					// Every stored entry must name a member of FilterEnum; one that does not
					// throws and fails the whole call, not just that entry. FilterEnum must be an
					// enum type.
					int filtrId = (int)Enum.Parse(typeof(FilterEnum), mf.FilterId);
					TFilter filtr = NajdiFiltr(oListFiltru, listGroup, filtrId, mf.Group);

					if (filtr == null)
					{
						filtr = new TFilter();
						filtr.AddFilterValue(new GOperatorValue<IGDbType>(mf.Operator, mf.Value));
						filtr.CaseSensitive = mf.CaseSensitive;
						filtr.FilterId = filtrId;
						listGroup.Add(mf.Group);
						oListFiltru.Add(filtr);
					}
					else
					{
						filtr.AddFilterValue(new GOperatorValue<IGDbType>(mf.Operator, mf.Value));
					}
				}
			}
			catch (ArgumentException e)
			{
				throw new GException(23200027, 23200014, ThisAssembly, e);
			}

			return oListFiltru.ToArray();
		}

		/// <summary>
    /// Promaze seznam filtru.
		/// </summary>
    public void SmazFiltry()
		{
			m_oFiltry.Clear();
		}
		
		
		/// <summary>
    /// Prida filtry do seznamu.
		/// </summary>
		public void PridejFiltry(string key, params TFilter[] filters)
		{
			if ((key == null) || (key == string.Empty))
				throw new GArgumentNullException(23200015);
			
			foreach(TFilter mf in filters)
				PridejFiltr(key, mf);
		}
		
		
		/// <summary>
    /// Prida filtry do seznamu.
		/// </summary>
    public void PridejFiltry(params GMaskFilter[] filters)
		{
			m_oFiltry.AddRange(filters);
		}
		
		
		/// <summary>
    /// Prida filtr s rovnosti.
		/// </summary>
    /// <param name="klic">Unikatni identifikator filtru.</param>
    /// <param name="hodnota">Hodnota filtru.</param>
		public void PridejFiltr(string klic, IGDbType hodnota)
		{
			if ((hodnota == null) || (klic == null) || (klic == string.Empty))
				throw new GArgumentNullException(23200016);

			m_oFiltry.Add(new GMaskFilter(klic, hodnota));
			GroupNumber++;
		}


    /// <summary>
    /// Prida filtr se zadanym operatorem.
    /// </summary>
    /// <param name="klic">Unikatni identifikator filtru.</param>
    /// <param name="oper">Hodnota operatoru.</param>
    /// <param name="hodnota">Hodnota filtru.</param>
    public void PridejFiltr(string klic, OperatorEnum oper, IGDbType hodnota)
    {
      if ((hodnota == null) || (klic == null) || (klic == string.Empty))
        throw new GArgumentNullException(23200017);

      m_oFiltry.Add(new GMaskFilter(klic, oper, hodnota));
      GroupNumber++;
    }
		
		
		/// <summary>
    /// Prida filtr do seznamu filtru.
		/// </summary>
    /// <param name="key">Unikatni identifikator filtru.</param>
    /// <param name="filterColumn">Filtr.</param>
		public void PridejFiltr(string key, TFilter filterColumn)
		{
			if ((filterColumn == null) || (key == null) || (key == string.Empty))
				throw new GArgumentNullException(23200018);

			foreach(GOperatorValue<IGDbType> ov in filterColumn.OperatorValueList)
			{
				GMaskFilter mf = new GMaskFilter(key + filterColumn.FilterId.ToString(), ov.Operator, ov.Value);
				mf.CaseSensitive = filterColumn.CaseSensitive;
				// Only filters with more than one value get the current group number; single-value
				// entries keep whatever Group GMaskFilter assigns by default.
				if (filterColumn.OperatorValueList.Length > 1)
				{
					mf.Group = GroupNumber;
				}

				m_oFiltry.Add(mf);
			}

			// Incremented after the loop so all values of this filter share one group, and the
			// next filter gets a new one.
			GroupNumber++;
		}


		/// <summary>
		/// Prida pole filtru do seznamu filtru.
		/// </summary>
		/// <param name="id">Unikatni identifikator filtru.</param>
		/// <param name="array">Filtrovane hodnoty.</param>
		public void PridejPole(string id, params IGDbType[] array)
		{
			if (id == null)
				throw new GArgumentNullException(23200019);
			
			// A null array adds nothing and leaves GroupNumber unchanged; an empty array still
			// increments it.
			if (array == null)
				return;

			int index = 0;

			foreach(IGDbType value in array)
			{
				// Numbers from 0 so HodnotaPoleFiltru can read the series back in order.
				m_oFiltry.Add(new GMaskFilter(id + index.ToString(), value));
				index++;
			}

			GroupNumber++;
		}

		private TFilter NajdiFiltr(List<TFilter> filters, List<int> filtersGroups, int id, int group)
		{
			for (int index = 0; index < filters.Count; index++)
			{
				// A negative group never matches, so every such entry becomes a separate filter
				// even when ids repeat.
				if (filters[index].FilterId == id && group >= 0 && filtersGroups[index] == group)
				{
					return filters[index];
				}
			}
			return null;
		}


		/// <summary>
    /// Cislo skupiny, které se pøiøazuje jednotlivým filtrùm do pole.
		/// </summary>
		protected int GroupNumber
		{
			get
			{
				return m_nGroupNumber;
			}
			set
			{
				m_nGroupNumber = value;
			}
		}
	}
}
