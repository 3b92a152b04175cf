/*
 * Finds mailboxes and handles their credentials. Most methods forward to an IGGinsmbx object that
 * the user process creates in the constructor. NadrizeneGinsmbxList has logic of its own: it
 * climbs the submission tree from the session's node and collects each node key, nearest first. It
 * asks NadrizeneGinsmbx for mailboxes of those nodes, and when none are found it falls back to the
 * node's third-party key. It then flags the row of the nearest matching node and builds a display
 * text for every row. IsVlastnikMailboxuTypuOVM reads a mailbox detail through NactiDetailGinsmbx
 * and compares its ISDS type.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using System;
using System.Collections;
using System.Data;

namespace Telvovio.Gin.Client
{
    public class GGinsmbx : GAppLogicClient
    {
        //============================================================
        public GGinsmbx(GUserProcess userProcess) : base(userProcess)
        {
            m_oGinsmbx = (IGGinsmbx)UserProcess.CreateObject(typeof(IGGinsmbx));
        }

        // Hledá mailbox nastaveny u zavozce
        //------------------------
        public GString NajdiMailboxPrizFindDbx(GInt16 typ_mbx)
        {
            return m_oGinsmbx.NajdiMailboxPrizFindDbx(typ_mbx);
        }
        //------------------------
        public GString NajdiMailboxUzlu(GString ixs_su, TypMailboxu typ_mbx, TypAutentifikaceMailboxu typ_autent)
        {
            return m_oGinsmbx.NajdiMailboxUzlu(ixs_su, typ_mbx, typ_autent);
        }
        //============================================================
        public GString NajdiMailboxUzlu(GString ixs_su, TypMailboxu typ_mbx, TypAutentifikaceMailboxu typ_autent, out GDateTime datumExpirace)
        {
            return m_oGinsmbx.NajdiMailboxUzlu(ixs_su, typ_mbx, typ_autent, out datumExpirace);
        }

        //=======================================================
        public bool NastavMailboxuJmenoAHeslo(GString mailbox, GString jmeno, GString heslo)
        {
            return m_oGinsmbx.NastavMailboxuJmenoAHeslo(mailbox, jmeno, heslo);
        }

        //============================================================
        public bool NactiAutorizacniUdaje(GString mailbox,
                                           GInt16 typ_mbx,
                                           out GString jmeno,
                                           out GString heslo,
                                           out GString otisk,
                                           out GInt16 typAut)
        {
            return m_oGinsmbx.NactiAutorizacniUdaje(mailbox, typ_mbx, out jmeno, out heslo, out otisk, out typAut);
        }


        /// <summary>
        /// Uses TypMailboxu.InitInstance as the mailbox type.
        /// </summary>
        public DataTable NadrizeneGinsmbxList(bool JenNadrizeneGinsmbx)
        {
            return NadrizeneGinsmbxList(JenNadrizeneGinsmbx, TypMailboxu.InitInstance);
        }
        public DataTable NadrizeneGinsmbxList(bool JenNadrizeneGinsmbx, TypMailboxu TypSchranky)
        {
            Log.Debug("NadrizeneGinsmbxList:NadrizeneGinsmbxList - 23200028");
            // Visited node keys in walk order, nearest first; they serve both for cycle detection
            // and as the ordered search list passed to NadrizeneGinsmbx.
            ArrayList l_oIxsSu = new ArrayList();
            // A single GGinspod is reused, and each ReadGinspodDetail reloads it, so IxsNad and
            // IxsTre always reflect the last node read.
            GGinspod l_oGinspod = new GGinspod(UserProcess);
            GString l_oCurrentIxsSu = UserProcess.SessionInfo.IxsSu;
            DataTable l_oResult = new DataTable();
            int l_nBlok = 0;

            Log.Debug("NadrizeneGinsmbxList:NadrizeneGinsmbxList - 23900002 l_oCurrentIxsSu: {0}", l_oCurrentIxsSu);

            // The walk ends at an empty key or at the fixed top key, and the top key itself is
            // never added. Example: session node A has parent B, and B's parent is the top key,
            // which gives the list [A, B].
            while (!l_oCurrentIxsSu.IsNullOrEmpty && "0000SS00000O" != l_oCurrentIxsSu.ToString())
            {    // od mailboxu uzlu až ke Správci systému - projdeme si podací strom
                // A key seen before means the parent links form a loop, e.g. A -> B -> A, which
                // throws when A comes up the second time.
                if (l_oIxsSu.Contains(l_oCurrentIxsSu.ToString()))
                {
                    Log.Debug("NadrizeneGinsmbxList:NadrizeneGinsmbxList 23200041 - CHYBA administrace podacího stromu - cirkulární nastavení! SU:{0}", l_oCurrentIxsSu);
                    throw new GNonFatalException(23200042, 23230001, l_oCurrentIxsSu);
                }
                Log.Debug("NadrizeneGinsmbxList:NadrizeneGinsmbxList - 23900003 l_oCurrentIxsSu: {0}", l_oCurrentIxsSu);

                l_oIxsSu.Add(l_oCurrentIxsSu.ToString());
                l_oGinspod.ReadGinspodDetail(l_oCurrentIxsSu);
                // A node that names itself as parent gets its own error code here, instead of the
                // loop error the Contains check would raise on the next pass.
                if (l_oCurrentIxsSu == l_oGinspod.IxsNad)
                {
                    Log.Debug("NadrizeneGinsmbxList:NadrizeneGinsmbxList 23200040 - CHYBA administrace podacího stromu - nadrizen sam sobe! SU:{0}", l_oCurrentIxsSu);
                    throw new GNonFatalException(23200044, 23230001, l_oCurrentIxsSu);

                }
                l_nBlok++;
                // Caps the walk at 10000 nodes as a further guard against runaway parent chains.
                if (l_nBlok > 10000)
                {
                    Log.Debug("NadrizeneGinsmbxList:NadrizeneGinsmbxList 23200039 - CHYBA podivná administrace podacího stromu - nadrizen sam sobe! SU:{0}", l_oCurrentIxsSu);
                    throw new GNonFatalException(23200045, 23230001, l_oCurrentIxsSu);
                }
                l_oCurrentIxsSu = l_oGinspod.IxsNad;
                Log.Debug("NadrizeneGinsmbxList:NadrizeneGinsmbxList - 23900003 l_oCurrentIxsSu: {0}", l_oCurrentIxsSu);

            }
            Log.Debug("NadrizeneGinsmbxList:NadrizeneGinsmbxList - 23200030");
            string[] l_oIxsSuArray = (string[])l_oIxsSu.ToArray(typeof(string));
            Log.Debug("NadrizeneGinsmbxList:NadrizeneGinsmbxList - 23900006 l_oIxsSuArray.Length: {0}", l_oIxsSuArray.Length);

            l_oResult = NadrizeneGinsmbx(l_oIxsSuArray, "", TypSchranky);
            Log.Debug("NadrizeneGinsmbxList:NadrizeneGinsmbxList - 23900007 l_oResult.rows: {0}", l_oResult.Rows.Count);

            // Runs only when the tree yields no rows and the caller did not ask for parent
            // mailboxes only. The session node is read again because the walk left l_oGinspod on
            // the last node. The search then uses that node's third-party key with an empty node
            // list.
            if (0 == l_oResult.Rows.Count && !JenNadrizeneGinsmbx)
            {    // přes podací strom mailbox nemáme -> zkusíme přes treť (můžu běžet i na různých serverech ISDS)
                Log.Debug("NadrizeneGinsmbxList:NadrizeneGinsmbxList - 23900008 l_oCurrentIxsSu: {0}", l_oCurrentIxsSu);
                l_oGinspod.ReadGinspodDetail(UserProcess.SessionInfo.IxsSu);
                l_oResult = NadrizeneGinsmbx(new string[] { }, l_oGinspod.IxsTre, TypSchranky);
                Log.Debug("NadrizeneGinsmbxList:NadrizeneGinsmbxList - 23900009 l_oGinspod.IxsTre: {0}", l_oGinspod.IxsTre);
            }
            // The returned table may lack this column, so it is added before the display text is
            // written.
            if (!l_oResult.Columns.Contains("mailbox_txt"))
            {
                l_oResult.Columns.Add("mailbox_txt");
            }
            bool l_bChecked = false;
            // Keys are checked nearest first, and only the first row whose ixs_su matches gets
            // prvni = "1"; the outer break stops once a row is flagged. If no row matches any key,
            // no row is flagged.
            foreach (string l_oIxsSu1 in l_oIxsSuArray)
            {
                if (l_bChecked) break; // pokud je nastaveno pole zaskrtnuti

                foreach (DataRow l_oRow in l_oResult.Rows)
                {
                    if (l_oRow["ixs_su"].ToString() != l_oIxsSu1)
                        continue;

                    l_oRow["prvni"] = "1";
                    l_bChecked = true;
                    break;
                }

            }
            foreach (DataRow l_oRow in l_oResult.Rows)
            {
                // Joins name, mailbox and node name with four spaces between each, e.g. "X", "Y",
                // "Z" becomes "X    Y    Z".
                l_oRow["mailbox_txt"] = l_oRow["nazev"]?.ToString() + "    " + l_oRow["mailbox"]?.ToString() + "    " + l_oRow["nazev_su"]?.ToString();
            }
            Log.Debug("NadrizeneGinsmbxList:NadrizeneGinsmbxList - 23200036{0}", l_oResult);

            return l_oResult;
        }
        //-------------------------
        /// <summary>
        /// Nalezení data expirace heslu
        /// </summary>
        public bool GetDatumExpiraceHesla(GString mailbox, out GDateTime datumExpirace)
        {
            return m_oGinsmbx.GetDatumExpiraceHesla(mailbox, out datumExpirace);
        }

        //-------------------------
        /// <summary>
        /// Vraci nadrizene mailboxy uzlu. Prohledava ve stanovenem poradi. Vracena data jsou s prvni = 1 u toho ktery je nadrizen prvni.
        /// </summary>
        /// <param name="IxsSuArray">Pole ixs uzlu</param>
        /// <param name="IxsTre">ixs treti strany</param>
        /// <returns>Data s nalezenymi mailboxy</returns>
        public DataTable NadrizeneGinsmbx(string[] IxsSuArray, GString IxsTre, TypMailboxu TypSchranky)
        {
            return m_oGinsmbx.NadrizeneGinsmbx(IxsSuArray, IxsTre, TypSchranky);
        }

        //=======================================================
        public GGinsmbxDataSet.SeznamRow NactiDetailGinsmbx(GString mailbox)
        {
            return m_oGinsmbx.NactiDetailGinsmbx(mailbox);
        }

        //===============================
        public bool IsVlastnikMailboxuTypuOVM(GString mailbox)
        {
            GGinsmbxDataSet.SeznamRow l_oDR = NactiDetailGinsmbx(mailbox);
            // Trims and upper-cases typ_isds before comparing, so " ovm " also counts as OVM.
            return l_oDR.typ_isds.ToString().Trim().ToUpper() == "OVM";
        }

        private static readonly IGLogger Log = GLogManager.CurrentClassLogger();

        /// <summary>
        /// Set once in the constructor and used by all pass-through methods.
        /// </summary>
        private IGGinsmbx m_oGinsmbx;
    }
}
