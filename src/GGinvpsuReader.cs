using System;
using System.Data;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;
using System.ComponentModel;
using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
    [GDataReader.DataSource(typeof(IGGinvpsuReader), typeof(GGinvpsuDto), typeof(ColSeznamDoplnkuSpisoveZnacky))]
    [GDataReader.Field("ixs_su", IsKey = true)]
    [GDataReader.Field("cj_ext")]
    [GDataReader.Field("k_v")]
    [GDataReader.Field("aktivita")]
    [GDataReader.Field("dat_zmena")]
    [GDataReader.Filter("ixs_su")]
    [GDataReader.Filter("cj_ext")]
    [GDataReader.Filter("k_v")]
    [GDataReader.Filter("aktivita", DefaultValue = 100)]
    [GDataReader.Filter("dat_zmena")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("GALClientGenerator482", "482.15.0.0")]  
    public class GGinvpsuReader : GDataReader, GeneratedBy.GALClientGenerator482
    {
        private IGGinvpsuReader m_Reader = null;
        protected virtual IGGinvpsuReader Reader
        {
            get
            {
                if (m_Reader == null)
                {
                    m_Reader = (IGGinvpsuReader)UserProcess.CreateObject(typeof(IGGinvpsuReader));
                }
                return m_Reader;
            }
            set
            {
                m_Reader = value;
            }
        }        
        
        /// <summary>
        /// Jeden záznam dat.
        /// </summary>
        public GGinvpsuDto Data = new GGinvpsuDto();
        
        public GGinvpsuReader(GUserProcess userProcess)
            : base(userProcess)
        {}

        public override object GetDto()
        {
            return Data;
        }

        [Field(IsKey = true)]
        public GString IxsSu
        {
            get
            {
                return GString.Parse(Data.ixs_su, 12, true);
            }
        }
        
        [Field]
        public GString CjExt
        {
            get
            {
                return GString.Parse(Data.cj_ext, 10, true);
            }
        }
        
        [Field]
        public GInt16 KV
        {
            get
            {
                return GInt16.Parse(Data.k_v, true);
            }
        }
        
        [Field]
        public GInt16 Aktivita
        {
            get
            {
                return GInt16.Parse(Data.aktivita, true);
            }
        }
        
        [Field]
        public GDateTime DatZmena
        {
            get
            {
                return GDateTime.Parse(Data.dat_zmena, true);
            }
        }
        
        protected override void InternalClear()
        {
            Data = new GGinvpsuDto();
        }
        
        private GBaseFilter<GString> m_FilterIxsSu = new GBaseFilter<GString>();
        
        [Filter(FilterColumn = "ixs_su")]
        public GBaseFilter<GString> FilterIxsSu
        {
            get
            {
                return m_FilterIxsSu;
            }
            set
            {
                m_FilterIxsSu = GAppLogicClient.CheckNullFilter<GString>(value);
            }
        }
        
        private GBaseFilter<GString> m_FilterCjExt = new GBaseFilter<GString>();
        
        [Filter(FilterColumn = "cj_ext")]
        public GBaseFilter<GString> FilterCjExt
        {
            get
            {
                return m_FilterCjExt;
            }
            set
            {
                m_FilterCjExt = GAppLogicClient.CheckNullFilter<GString>(value);
            }
        }
        
        private GBaseFilter<GInt16> m_FilterKV = new GBaseFilter<GInt16>();
        
        [Filter(FilterColumn = "k_v")]
        public GBaseFilter<GInt16> FilterKV
        {
            get
            {
                return m_FilterKV;
            }
            set
            {
                m_FilterKV = GAppLogicClient.CheckNullFilter<GInt16>(value);
            }
        }
        
        /// <summary>
        /// Aktivita (ne)používá se
        /// </summary>
        private GBaseFilter<GInt16> m_FilterAktivita = new GBaseFilter<GInt16>(100);
        
        /// <summary>
        /// Aktivita (ne)používá se
        /// </summary>
        [Filter(FilterColumn = "aktivita")]
        public GBaseFilter<GInt16> FilterAktivita
        {
            get
            {
                return m_FilterAktivita;
            }
            set
            {
                m_FilterAktivita = GAppLogicClient.CheckNullFilter<GInt16>(value);
            }
        }
        
        private GBaseFilter<GDateTime> m_FilterDatZmena = new GBaseFilter<GDateTime>();
        
        [Filter(FilterColumn = "dat_zmena")]
        public GBaseFilter<GDateTime> FilterDatZmena
        {
            get
            {
                return m_FilterDatZmena;
            }
            set
            {
                m_FilterDatZmena = GAppLogicClient.CheckNullFilter<GDateTime>(value);
            }
        }
        
        protected virtual GFilter<ColSeznamDoplnkuSpisoveZnacky>[] GetFilters()
        {
            return new GFilter<ColSeznamDoplnkuSpisoveZnacky>[]
            {
                new GFilter<ColSeznamDoplnkuSpisoveZnacky, GString>(ColSeznamDoplnkuSpisoveZnacky.SeznamDStextIxsSu, FilterIxsSu),
                new GFilter<ColSeznamDoplnkuSpisoveZnacky, GString>(ColSeznamDoplnkuSpisoveZnacky.SeznamDStextCjExt, FilterCjExt),
                new GFilter<ColSeznamDoplnkuSpisoveZnacky, GInt16>(ColSeznamDoplnkuSpisoveZnacky.SeznamDStextKV, FilterKV),
                new GFilter<ColSeznamDoplnkuSpisoveZnacky, GInt16>(ColSeznamDoplnkuSpisoveZnacky.SeznamDStextAktivita, FilterAktivita),
                new GFilter<ColSeznamDoplnkuSpisoveZnacky, GDateTime>(ColSeznamDoplnkuSpisoveZnacky.SeznamDStextDatZmena, FilterDatZmena)
            };
        }

        public override IGAppLogicDataRequest CreateRequest()
        {
            return new GAppLogicDataRequest<GFilter<ColSeznamDoplnkuSpisoveZnacky>>()
            {
                Filters = GetFilters()
            };
        }
        
        protected override DataTable ReadDbData()
        {
            return this.ReadDbDataFiltered(GetFilters()).ToDataTable();
        }
        public DataTable ReadData(params GFilter<ColSeznamDoplnkuSpisoveZnacky>[] filters)
        {
            return this.ReadDbDataFiltered(GFilter<ColSeznamDoplnkuSpisoveZnacky>.JoinFilters(GetFilters(),
                filters)).ToDataTable();
        }

        protected virtual GServiceListResponse<GGinvpsuDto> ReadDbDataFiltered(params GFilter<ColSeznamDoplnkuSpisoveZnacky>[] filters)
        {
            try
            {
                OnDbReadStart();
                return Reader.List(
                    (GServiceListRequest<ColSeznamDoplnkuSpisoveZnacky>)filters.Shrink());
            }
            finally
            {
                OnDbReadEnd();
            }
        }
        
        public override IGAppLogicData ReadData(IGAppLogicDataRequest c)
        {
            return ReadData((GAppLogicDataRequest<GFilter<ColSeznamDoplnkuSpisoveZnacky>>)c);
        }
        public virtual GAppLogicData<GGinvpsuDto> ReadData(GAppLogicDataRequest<GFilter<ColSeznamDoplnkuSpisoveZnacky>> c)
        {
            return new GAppLogicData<GGinvpsuDto>(c, ReadDbDataFiltered(c.Filters));
        }

        protected override void InternalSetData(IGDto dto)
        {
            InternalSetData((GGinvpsuDto)dto);
        }

        protected virtual void InternalSetData(GGinvpsuDto dto)
        {
            Data.ixs_su = dto.ixs_su.Trimmed;
            Data.cj_ext = dto.cj_ext.Trimmed;
            Data.k_v = dto.k_v;
            Data.aktivita = dto.aktivita;
            Data.dat_zmena = dto.dat_zmena;
        }
        
        public void CopyFrom(GGinvpsuReader from)
        {
            Data = from.Data;
        }

        
        public bool SetValidData(GString ixs_su, GString cj_ext, GInt16 k_v, GInt16 aktivita, GDateTime dat_zmena)
        {
            if (ixs_su == null || ixs_su.IsNull)
            {
                Clear();
                return false;
            }
            Data.ixs_su = ixs_su;
            Data.cj_ext = cj_ext;
            Data.k_v = k_v;
            Data.aktivita = aktivita;
            Data.dat_zmena = dat_zmena;
            
            m_bDataValid = true;
            return true;
        }
        
        public bool SetValidData(GString ixs_su)
        {
            if (ixs_su == null || ixs_su.IsNull)
            {
                Clear();
                return false;
            }
            //kontrola existujících dat
            if (DataValid && ixs_su.Equals(Data.ixs_su))
            {
                return true;
            }
            
            GServiceListResponse<GGinvpsuDto> dto = this.ReadDbDataFiltered(
                new GFilter<ColSeznamDoplnkuSpisoveZnacky>(ColSeznamDoplnkuSpisoveZnacky.SeznamDStextIxsSu, ixs_su)
            );
            
            return base.SetValidData(dto);
        }

        public override void SetValidDataFromKeys(string[] keys)
        {
            SetValidData(GString.Parse(keys[0]));
        }

        public override object Verify(object o)
        {
            return Verify((GGinvpsuDto)o);
        }
        
        public virtual GGinvpsuDto Verify(GGinvpsuDto o)
        {
            SetValidData(o.ixs_su);
            return Data;
        }
    }

    public class GGinsare : GAppLogicClient
    {
        private IGGinsare m_oAppLogic;

        public GGinsare(GUserProcess userProcess)
            : base(userProcess)
        {
            m_oAppLogic = (IGGinsare)UserProcess.CreateObject(typeof(IGGinsare));
        }

        public GGinsareDataSet.SeznamDataTable Seznam(params GFilter<FilterGinsare>[] filters)
        {
            return m_oAppLogic.Seznam(filters);
        }

        public void Uloz(GGinsareDataSet.SeznamRow row)
        {
            m_oAppLogic.Uloz(row);
        }
    }
}
