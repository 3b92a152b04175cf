/*
 * Client-side wrapper that gets an IGGinsfun application-logic object from the user process and
 * forwards Ginsfun queries to it. The constructor creates that object and then calls SetDefaults,
 * which marks every cached value null. ReadGinsfunDetail fills the cache: it stores the key in
 * m_oIxsFun, lets the logic replace the other fields through out arguments, and sets
 * m_bInitialized. The read-only properties return those cached fields through Clone, so their
 * values reflect whichever of SetDefaults or ReadGinsfunDetail ran last. All other public methods
 * pass their arguments straight to the logic object and touch none of the cached state.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;

using Telvovio.Gin.Interface;

namespace Telvovio.Gin.Client
{
  /// <summary>
  /// One instance holds the detail of one record at a time; calling ReadGinsfunDetail again
  /// overwrites it, and SetDefaults clears it.
  /// </summary>
  public class GGinsfun : GAppLogicClient
  {
    // Aplikační logika
    private IGGinsfun m_oAppLogic;
    /// <summary>
    /// True once ReadGinsfunDetail has returned normally, and reset to false by SetDefaults.
    /// </summary>
    private bool m_bInitialized=false;

    #region Konstruktor
    /// <summary>
    /// Field initializers run before this body, so every m_o field already holds an instance when
    /// SetDefaults flags it null.
    /// </summary>
    public GGinsfun(GUserProcess userProcess) : base(userProcess)
    {
      m_oAppLogic = (IGGinsfun)UserProcess.CreateObject(typeof(IGGinsfun));
      SetDefaults();
    }

    #endregion

    #region SetDefaults

    /// <summary>
    /// Returns the object to its unloaded state by setting IsNull on the existing field instances
    /// rather than creating new ones; the key field m_oIxsFun is cleared too.
    /// </summary>
    public void SetDefaults()
    {
      // Whichever branch is taken, the flag is false afterwards.
      if (m_bInitialized)
      {
        m_bInitialized=false;
      }
      // A new cached value needs an entry here as well as in the field list, a property and the
      // ReadGinsfunDetail call, or it keeps old data after a reset.
      m_oIxsFun.IsNull=true;
      m_oLic.IsNull=true;
      m_oAktivita.IsNull=true;
      m_oArw.IsNull=true;
      m_oPoznamka.IsNull=true;
      m_oDatOd.IsNull=true;
      m_oDatDo.IsNull=true;
      m_oDatZmena.IsNull=true;
      m_oZmenuProv.IsNull=true;
      m_oIxsSu.IsNull=true;
      m_oNazevSu.IsNull=true;
      m_oZkratka.IsNull=true;
      m_oNazev.IsNull=true;
      m_oUrovenFun.IsNull=true;
      m_oPrioritaMax.IsNull=true;
      m_oFc.IsNull=true;
      m_oIxsNad.IsNull=true;
      m_oIxsRef.IsNull=true;
      m_oNazevRef.IsNull=true;
      m_oIxsOrj.IsNull=true;
      m_oNazevOrj.IsNull=true;
      m_oIxsUsr.IsNull=true;
      m_oMistnostKod.IsNull=true;
      m_oUrHod.IsNull=true;
      m_oTel.IsNull=true;
      m_oMail.IsNull=true;
      m_oFax.IsNull=true;
      m_oOficNazev.IsNull=true;
      m_oStatusFun.IsNull=true;
      m_oPriFun.IsNull=true;
      m_oIxsZmp.IsNull=true;
      m_oCsNazev.IsNull=true;
      m_oNumPod.IsNull=true;
      m_oDatMpd.IsNull=true;
      m_oNazevRf.IsNull=true;
      m_oZkratkaSu.IsNull=true;
      m_oUrl.IsNull=true;
      m_oZInt.IsNull=true;
      m_oAktuz.IsNull=true;
      m_oPoradiLog.IsNull=true;
      m_oIxsOse.IsNull=true;
    }
    #endregion

    #region Properties
    /// <summary>
    /// Each property hands back its field through Clone rather than the field reference itself, so
    /// the getter never returns the object that ReadGinsfunDetail or SetDefaults later changes.
    /// </summary>
    public GString IxsFun
    {
      get
      {
        return Clone<GString>(m_oIxsFun);
      }
    }

    public GString Lic
    {
      get
      {
        return Clone<GString>(m_oLic);
      }
    }

    public GInt16 Aktivita
    {
      get
      {
        return Clone<GInt16>(m_oAktivita);
      }
    }

    public GInt16 Arw
    {
      get
      {
        return Clone<GInt16>(m_oArw);
      }
    }

    public GString Poznamka
    {
      get
      {
        return Clone<GString>(m_oPoznamka);
      }
    }

    public GDateTime DatOd
    {
      get
      {
        return Clone<GDateTime>(m_oDatOd);
      }
    }

    public GDateTime DatDo
    {
      get
      {
        return Clone<GDateTime>(m_oDatDo);
      }
    }

    public GDateTime DatZmena
    {
      get
      {
        return Clone<GDateTime>(m_oDatZmena);
      }
    }

    public GString ZmenuProv
    {
      get
      {
        return Clone<GString>(m_oZmenuProv);
      }
    }

    public GString IxsSu
    {
      get
      {
        return Clone<GString>(m_oIxsSu);
      }
    }

    public GString NazevSu
    {
      get
      {
        return Clone<GString>(m_oNazevSu);
      }
    }

    public GString Zkratka
    {
      get
      {
        return Clone<GString>(m_oZkratka);
      }
    }

    public GString Nazev
    {
      get
      {
        return Clone<GString>(m_oNazev);
      }
    }

    public GInt16 UrovenFun
    {
      get
      {
        return Clone<GInt16>(m_oUrovenFun);
      }
    }

    public GInt16 PrioritaMax
    {
      get
      {
        return Clone<GInt16>(m_oPrioritaMax);
      }
    }

    public GString Fc
    {
      get
      {
        return Clone<GString>(m_oFc);
      }
    }

    public GString IxsNad
    {
      get
      {
        return Clone<GString>(m_oIxsNad);
      }
    }

    public GString IxsRef
    {
      get
      {
        return Clone<GString>(m_oIxsRef);
      }
    }

    public GString NazevRef
    {
      get
      {
        return Clone<GString>(m_oNazevRef);
      }
    }

    public GString IxsOrj
    {
      get
      {
        return Clone<GString>(m_oIxsOrj);
      }
    }

    public GString NazevOrj
    {
      get
      {
        return Clone<GString>(m_oNazevOrj);
      }
    }

    public GString IxsUsr
    {
      get
      {
        return Clone<GString>(m_oIxsUsr);
      }
    }

    public GString MistnostKod
    {
      get
      {
        return Clone<GString>(m_oMistnostKod);
      }
    }

    public GString UrHod
    {
      get
      {
        return Clone<GString>(m_oUrHod);
      }
    }

    public GString Tel
    {
      get
      {
        return Clone<GString>(m_oTel);
      }
    }

    public GString Mail
    {
      get
      {
        return Clone<GString>(m_oMail);
      }
    }

    public GString Fax
    {
      get
      {
        return Clone<GString>(m_oFax);
      }
    }

    public GString OficNazev
    {
      get
      {
        return Clone<GString>(m_oOficNazev);
      }
    }

    public GInt16 StatusFun
    {
      get
      {
        return Clone<GInt16>(m_oStatusFun);
      }
    }

    public GInt16 PriFun
    {
      get
      {
        return Clone<GInt16>(m_oPriFun);
      }
    }

    public GString IxsZmp
    {
      get
      {
        return Clone<GString>(m_oIxsZmp);
      }
    }

    public GString CsNazev
    {
      get
      {
        return Clone<GString>(m_oCsNazev);
      }
    }

    public GInt16 NumPod
    {
      get
      {
        return Clone<GInt16>(m_oNumPod);
      }
    }

    public GDateTime DatMpd
    {
      get
      {
        return Clone<GDateTime>(m_oDatMpd);
      }
    }

    public GString NazevRf
    {
      get
      {
        return Clone<GString>(m_oNazevRf);
      }
    }

    public GString ZkratkaSu
    {
      get
      {
        return Clone<GString>(m_oZkratkaSu);
      }
    }

    public GString Url
    {
      get
      {
        return Clone<GString>(m_oUrl);
      }
    }

    public GInt16 ZInt
    {
      get
      {
        return Clone<GInt16>(m_oZInt);
      }
    }

    public GInt16 Aktuz
    {
      get
      {
        return Clone<GInt16>(m_oAktuz);
      }
    }

    /// <summary>
    /// The only cached value held as GInt32; every other integer here is GInt16.
    /// </summary>
    public GInt32 PoradiLog
    {
      get
      {
        return Clone<GInt32>(m_oPoradiLog);
      }
    }

    public GString IxsOse
    {
      get
      {
        return Clone<GString>(m_oIxsOse);
      }
    }
    #endregion

    #region Private Fields
    /// <summary>
    /// These initial instances exist so SetDefaults can flag them in the constructor;
    /// ReadGinsfunDetail replaces all of them except m_oIxsFun with the objects the logic returns
    /// through out arguments.
    /// </summary>
    private GString m_oIxsFun=new GString(12,true);
    private GString m_oLic=new GString(4,true);
    private GInt16 m_oAktivita=new GInt16();
    private GInt16 m_oArw=new GInt16();
    private GString m_oPoznamka=new GString(254,true);
    private GDateTime m_oDatOd=new GDateTime();
    private GDateTime m_oDatDo=new GDateTime();
    private GDateTime m_oDatZmena=new GDateTime();
    private GString m_oZmenuProv=new GString(12,true);
    private GString m_oIxsSu=new GString(12,true);
    private GString m_oNazevSu=new GString(25,true);
    private GString m_oZkratka=new GString(16,true);
    private GString m_oNazev=new GString(25,true);
    private GInt16 m_oUrovenFun=new GInt16();
    private GInt16 m_oPrioritaMax=new GInt16();
    private GString m_oFc=new GString(30,true);
    private GString m_oIxsNad=new GString(12,true);
    private GString m_oIxsRef=new GString(12,true);
    private GString m_oNazevRef=new GString(200,true);
    private GString m_oIxsOrj=new GString(12,true);
    private GString m_oNazevOrj=new GString(25,true);
    private GString m_oIxsUsr=new GString(12,true);
    private GString m_oMistnostKod=new GString(8,true);
    private GString m_oUrHod=new GString(50,true);
    private GString m_oTel=new GString(33,true);
    private GString m_oMail=new GString(254,true);
    private GString m_oFax=new GString(33,true);
    private GString m_oOficNazev=new GString(254,true);
    private GInt16 m_oStatusFun=new GInt16();
    private GInt16 m_oPriFun=new GInt16();
    private GString m_oIxsZmp=new GString(12,true);
    private GString m_oCsNazev=new GString(25,true);
    private GInt16 m_oNumPod=new GInt16();
    private GDateTime m_oDatMpd=new GDateTime();
    private GString m_oNazevRf=new GString(200,true);
    private GString m_oZkratkaSu=new GString(16,true);
    private GString m_oUrl=new GString(254,true);
    private GInt16 m_oZInt=new GInt16();
    private GInt16 m_oAktuz=new GInt16();
    private GInt32 m_oPoradiLog=new GInt32();
    private GString m_oIxsOse=new GString(12,true);


    #endregion

    #region Public Methods

    /// <summary>
    /// Loads one record by its key. The key reaches m_oIxsFun through CopyGValue because that field
    /// is not among the out arguments. If the logic call throws, the key has already been stored
    /// but the flag is left unchanged.
    /// </summary>
    public void ReadGinsfunDetail(GString ixsFun)
    {
      CopyGValue(m_oIxsFun,ixsFun);
      // The out arguments must match the order of the IGGinsfun.ReadGinsfunDetail parameters; many
      // share a type, so a swap still compiles but routes values to the wrong properties.
      m_oAppLogic.ReadGinsfunDetail(ixsFun,out m_oLic,out m_oAktivita,out m_oArw,out m_oPoznamka,out m_oDatOd,out m_oDatDo,out m_oDatZmena,out m_oZmenuProv,out m_oIxsSu,out m_oNazevSu,out m_oZkratka,out m_oNazev,out m_oUrovenFun,out m_oPrioritaMax,out m_oFc,out m_oIxsNad,out m_oIxsRef,out m_oNazevRef,out m_oIxsOrj,out m_oNazevOrj,out m_oIxsUsr,out m_oMistnostKod,out m_oUrHod,out m_oTel,out m_oMail,out m_oFax,out m_oOficNazev,out m_oStatusFun,out m_oPriFun,out m_oIxsZmp,out m_oCsNazev,out m_oNumPod,out m_oDatMpd,out m_oNazevRf,out m_oZkratkaSu,out m_oUrl,out m_oZInt,out m_oAktuz,out m_oPoradiLog,out m_oIxsOse);
      m_bInitialized=true;
    }

    /// <summary>
    /// Passes straight through; nothing is cached, and the properties are neither read nor changed.
    /// </summary>
    public GString LoginReferentaVeFunkci(GString ixsFun)
    {
      return m_oAppLogic.LoginReferentaVeFunkci(ixsFun);
    }

    /// <summary>
    /// Makes the same check as the overload below, but the zastupFunkce result is discarded, so the
    /// caller learns only whether the call threw.
    /// </summary>
    public void TestPlatnyZastupFunkce(GString ixsFun,GString ixsRef)
    {
      bool zastupFunkce;
      m_oAppLogic.TestPlatnyZastupFunkce(ixsFun,ixsRef,out zastupFunkce);
    }
    /// <summary>
    /// zastupFunkce is assigned by the logic call and returned to the caller unchanged.
    /// </summary>
    public void TestPlatnyZastupFunkce(GString ixsFun,GString ixsRef,out bool zastupFunkce)
    {
      m_oAppLogic.TestPlatnyZastupFunkce(ixsFun,ixsRef,out zastupFunkce);
    }

    /// <summary>
    /// The credentials are forwarded as given; the result comes straight from the logic object.
    /// </summary>
    public GString TestPlatnyLoginZastupuProFunkci(GString ixsFun,GString loginName,GString passwd)
    {
      return m_oAppLogic.TestPlatnyLoginZastupuProFunkci(ixsFun,loginName,passwd);
    }

    /// <summary>
    /// Takes Idk first and ixsFun second, the opposite order to TestFunDleIdo; both are GString, so
    /// swapped arguments compile without error.
    /// </summary>
    public GString VratFunDleIdo(GString Idk, GString ixsFun, bool zastup)
    {
      return m_oAppLogic.VratFunDleIdo(Idk,ixsFun,zastup);
    }

    /// <summary>
    /// ixsFun comes first here, unlike VratFunDleIdo.
    /// </summary>
    public GString TestFunDleIdo(GString ixsFun,GString idk,bool zastup)
    {
      return m_oAppLogic.TestFunDleIdo(ixsFun,idk,zastup);
    }

    public GString JmenoReferentaVeFunkciANazevFunkce(GString ixsFun)
    {
      return m_oAppLogic.JmenoReferentaVeFunkciANazevFunkce(ixsFun);
    }

    public GString IxsRefReferentaNaFunkci(GString ixsFun)
    {
      return m_oAppLogic.IxsRefReferentaNaFunkci(ixsFun);
    }

    public GString NazevFunkce(GString ixsFun)
    {
      return m_oAppLogic.NazevFunkce(ixsFun);
    }

    /// <summary>
    /// The last two out arguments go to the logic as nazevSu then nazevOrj, the reverse of this
    /// method's own parameter order, so reordering either list changes which caller variable
    /// receives which name.
    /// </summary>
    public void NazvyReferentaFunkceUzluOrj(GString ixsFun,out GString nazevRef,out GString nazevFun,out GString nazevOrj,out GString nazevSu)
    {
      m_oAppLogic.NazvyReferentaFunkceUzluOrj(ixsFun,out nazevRef,out nazevFun,out nazevSu,out nazevOrj);
    }

    public GString IxsNadrizeneFunkce(GString ixsFun)
    {
      return m_oAppLogic.IxsNadrizeneFunkce(ixsFun);
    }

    /// <summary>
    /// Returns the array produced by the logic object without changing it; the same holds for
    /// IxpPodrizenychFunkci below.
    /// </summary>
    public GString[] IxpNadrizenychFunkci(GString ixsFun)
    {
      return m_oAppLogic.IxpNadrizenychFunkci(ixsFun);
    }

    public GString[] IxpPodrizenychFunkci(GString ixsFun)
    {
      return m_oAppLogic.IxpPodrizenychFunkci(ixsFun);
    }


    /// <summary>
    /// With no filters the params array is empty rather than null. Only the SeznamFunkci table of
    /// the returned dataset is handed back.
    /// </summary>
    public SeznamFunkciDataSet.SeznamFunkciDataTable SeznamFunkci(params GFilter<FilGinsfun>[] filters)
    {
      return m_oAppLogic.SeznamFunkci(filters).SeznamFunkci;
    }

    /// <summary>
    /// Checks by key through the logic object without loading the record into this instance.
    /// </summary>
    public bool ExistujeFunkce(GString ixsFun)
    {
      return m_oAppLogic.ExistujeFunkce(ixsFun);
    }

    /// <summary>
    /// Both arguments are forwarded unchanged, and the untyped table the logic returns is passed
    /// back as is.
    /// </summary>
    public System.Data.DataTable GetUserList(GString faze, GString lic)
    {
      return m_oAppLogic.GetUserList(faze, lic);
    }


    /// <summary>
    /// Returns a typed row from the logic object; unlike ReadGinsfunDetail, it leaves the cached
    /// fields and m_bInitialized untouched.
    /// </summary>
    public DetailFunkceDataSet.DetailFunkceTableRow GetDetailFunkce(GString ixsFun)
    {
      return m_oAppLogic.GetDetailFunkce(ixsFun);
    }

    #endregion
  }
}
