/*
 * Answers yes/no questions about an anlage number for a CObject5576_190 and supports several date
 * dialogs and helper objects. The predicates either call SetzeAnlagenFunktionsweise with chr(i, 3,
 * 18) and then one named query, or combine other predicates with chr lookups and chm bit tests;
 * several read the anlage from the short at offset 60 of i instead of their parameter, and cli
 * builds 0/1 flags from them. The dialog routines exchange combo indexes, day numbers, strings and
 * check boxes at fixed offsets and bound each day by a month-length table, and cnq packs four
 * check boxes into bits. A time helper sorts and deduplicates 20 ints, the range types copy two
 * ints, the application sets the thread locale before starting, and the data manager moves a list
 * cursor and parses node text into numbers.
 */
using System.Windows.Forms;

partial class Module1
{
    /// <summary>
    /// Every wrapper of this shape (cky through clf, clh and cmi) first calls
    /// SetzeAnlagenFunktionsweise with the anlage and chr(i, 3, 18), then returns one query for
    /// that same anlage. The setting call always comes first, so the query runs right after the
    /// setting for the anlage it is asked about.
    /// </summary>
    static internal unsafe bool cky(CObject5576_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
        return WWBedarfAnHK1(anlage);
    }

    static internal unsafe bool ckz(CObject5576_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
        return HK1undWWimWechsel(anlage);
    }

    static internal unsafe bool cla(CObject5576_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
        return WWMischerRegeltSF1direct(anlage);
    }

    static internal unsafe bool clb(CObject5576_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
        return ZPueberTauscherMoeglich(anlage);
    }

    static internal unsafe bool clc(CObject5576_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
        return WWAutarkWirktAufHK1(anlage);
    }

    static internal unsafe bool cld(CObject5576_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
        return mitPufferSpeicher(anlage);
    }

    static internal unsafe bool cle(CObject5576_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
        return MitPSKessel(anlage);
    }

    static internal unsafe bool clf(CObject5576_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
        return UP1NurBeiExtBedarf(anlage);
    }

    /// <summary>
    /// True only when cky holds for the anlage and either ckv is false or cko is true. cky runs
    /// first, so its setting call happens even when the result is false.
    /// </summary>
    static internal unsafe bool clg(CObject5576_190* i, int anlage)
    {
        if (cky(i, anlage))
        {
            if (!ckv(i, anlage) || cko(i, anlage))
            {
                return true;
            }
        }
        return false;
    }

    static internal unsafe bool clh(CObject5576_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
        return WWDurchflussRegelung(anlage);
    }

    /// <summary>
    /// Maps an index to a 0/1 flag. Each branch reads the anlage from the short at offset 60 of i
    /// and tests it with one of the ck predicates. Most branches also ask chm for a given bit in
    /// one of the byte areas at offsets 41, 44, 47 or 50. Index 12 and anything above 14 match no
    /// branch and return 0.
    /// </summary>
    static internal unsafe byte cli(CObject5576_190* i, byte nIndex)
    {
        if (nIndex == 0)
        {
            if (ckn(i, *(short*)((byte*)i + 60)) && chm(i, 2, (byte*)((byte*)i + 50)) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 1)
        {
            if (cko(i, *(short*)((byte*)i + 60)) && chm(i, 2, (byte*)((byte*)i + 47)) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 5)
        {
            if (cko(i, *(short*)((byte*)i + 60)) && chm(i, 1, (byte*)((byte*)i + 47)) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 2)
        {
            if (ckp(i, *(short*)((byte*)i + 60)) && chm(i, 1, (byte*)((byte*)i + 44)) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 3)
        {
            if (ckp(i, *(short*)((byte*)i + 60)) && chm(i, 2, (byte*)((byte*)i + 44)) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 14)
        {
            // Unlike the other branches this one uses OR, so bit 11 at offset 41 alone is enough
            // for 1 even when cku is false.
            if (cku(i, *(short*)((byte*)i + 60)) || chm(i, 11, (byte*)((byte*)i + 41)) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 10)
        {
            if (ckn(i, *(short*)((byte*)i + 60)) && chm(i, 3, (byte*)((byte*)i + 50)) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 11)
        {
            // Two separate routes lead to 1 here. The second is tried only when the first fails,
            // and it tests bit 3 at offset 44 instead of offset 47.
            if (cko(i, *(short*)((byte*)i + 60)) && chm(i, 3, (byte*)((byte*)i + 47)) != 0)
            {
                return 1;
            }
            if (ckr(i, *(short*)((byte*)i + 60)) && chm(i, 3, (byte*)((byte*)i + 44)) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 6)
        {
            if (ckn(i, *(short*)((byte*)i + 60)))
            {
                return 1;
            }
        }
        else if (nIndex == 7)
        {
            if (cko(i, *(short*)((byte*)i + 60)))
            {
                return 1;
            }
            // cla calls SetzeAnlagenFunktionsweise, so this test updates that setting as a side
            // effect while deciding.
            if (ckr(i, *(short*)((byte*)i + 60)) && !cla(i, *(short*)((byte*)i + 60)))
            {
                return 1;
            }
        }
        else if (nIndex == 4)
        {
            if (ckn(i, *(short*)((byte*)i + 60)) && chm(i, 1, (byte*)((byte*)i + 50)) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 8)
        {
            if (cku(i, *(short*)((byte*)i + 60)))
            {
                return 1;
            }
        }
        else if (nIndex == 9)
        {
            if (ckp(i, *(short*)((byte*)i + 60)) && chm(i, 5, (byte*)((byte*)i + 44)) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 13)
        {
            // This is the only branch with no anlage check: bit 13 of the area at offset 41
            // decides alone.
            if (chm(i, 13, (byte*)((byte*)i + 41)) != 0)
            {
                return 1;
            }
        }

        return 0;
    }

    /// <summary>
    /// Classifies by the tens group from integer division by 10, and groups 3, 4 and 10 give true.
    /// For example, anlage 42 gives group 4 and true, 105 gives group 10 and true, and 59 gives
    /// group 5 and false. The i argument is not read.
    /// </summary>
    static internal unsafe bool clj(CObject5576_190* i, int anlage)
    {
        int group = anlage / 10;
        bool result;
        switch (group)
        {
        case 3:
        case 4:
        case 10:
            result = true;
            break;
        default:
            result = false;
            break;
        }
        return result;
    }

    /// <summary>
    /// Uses the same tens grouping with groups 7, 8 and 11, plus the single anlage 19. In the
    /// default case, for group 1 it checks that the ones digit (anlage minus group times 10) equals
    /// 9. So 19 is true, while 18 and 29 are false.
    /// </summary>
    static internal unsafe bool clk(CObject5576_190* i, int anlage)
    {
        int group = anlage / 10;
        bool result;
        switch (group)
        {
        case 7:
        case 8:
        case 11:
            result = true;
            break;
        default:
            result = (group == 1 && anlage - group * 10 == 9);
            break;
        }
        return result;
    }

    /// <summary>
    /// Pure chr lookups; the anlage parameter is not used. True when entries (6,3) and (6,2) are
    /// set and (6,11) and (3,0) are clear.
    /// </summary>
    static internal unsafe bool cll(CObject5576_190* i, int anlage)
    {
        return chr(i, 6, 3) != 0 && chr(i, 6, 2) != 0 && chr(i, 6, 11) == 0 && chr(i, 3, 0) == 0;
    }

    /// <summary>
    /// Requires (5,3) set, at least one of (6,2) or (5,2) set, and (5,11) clear. Only then does a
    /// clear (3,0) decide the result.
    /// </summary>
    static internal unsafe bool clm(CObject5576_190* i, int anlage)
    {
        bool result;
        if (chr(i, 5, 3) != 0 && (chr(i, 6, 2) != 0 || chr(i, 5, 2) != 0) && chr(i, 5, 11) == 0)
        {
            result = (chr(i, 3, 0) == 0);
        }
        else
        {
            result = false;
        }
        return result;
    }

    static internal unsafe bool cln(CObject5576_190* i, int anlage)
    {
        return chr(i, 6, 3) != 0 && chr(i, 6, 11) == 0 && chr(i, 3, 0) == 0;
    }

    /// <summary>
    /// clo through clt combine ckv and cld with group-6 chr lookups. The pattern "!ckv || cld"
    /// accepts an anlage when ckv is false or when cld holds. Short-circuit evaluation runs cld,
    /// with its setting call, only when ckv was true.
    /// </summary>
    static internal unsafe bool clo(CObject5576_190* i, int anlage)
    {
        return (!ckv(i, anlage) || cld(i, anlage)) && ckn(i, anlage) && chr(i, 6, 5) == 0 && chr(i, 6, 2) != 0 && chr(i, 6, 11) == 0;
    }

    static internal unsafe bool clp(CObject5576_190* i, int anlage)
    {
        // The two halves here are separate alternatives: ckv false together with ckn, or cld with
        // (6,11) clear. ckn is not needed on the cld path.
        return (!ckv(i, anlage) && ckn(i, anlage)) || (cld(i, anlage) && chr(i, 6, 11) == 0);
    }

    static internal unsafe bool clq(CObject5576_190* i, int anlage)
    {
        return (!ckv(i, anlage) || (cld(i, anlage) && chr(i, 6, 11) == 0)) && ckn(i, anlage) && chr(i, 6, 5) == 0;
    }

    static internal unsafe bool clr(CObject5576_190* i, int anlage)
    {
        return chr(i, 6, 11) != 0 && (!ckv(i, anlage) || cld(i, anlage));
    }

    static internal unsafe bool cls(CObject5576_190* i, int anlage)
    {
        // Covers the case clr excludes: ckv true and cld false, plus (6,11) and (6,3) set and
        // (3,0) clear.
        return chr(i, 6, 11) != 0 && chr(i, 6, 3) != 0 && ckv(i, anlage) && !cld(i, anlage) && chr(i, 3, 0) == 0;
    }

    static internal unsafe bool clt(CObject5576_190* i, int anlage)
    {
        return (!ckv(i, anlage) || cld(i, anlage)) && ckn(i, anlage) && chr(i, 6, 2) != 0;
    }

    /// <summary>
    /// Reads the anlage from the short at offset 60, as cli does, and does not use the parameter.
    /// Bit 15 at offset 50 alone suffices; otherwise ckx, or cky together with ckr, decides.
    /// </summary>
    static internal unsafe bool clu(CObject5576_190* i, int anlage)
    {
        return chm(i, 15, (byte*)((byte*)i + 50)) != 0 || ckx(i, *(short*)((byte*)i + 60)) || (cky(i, *(short*)((byte*)i + 60)) && ckr(i, *(short*)((byte*)i + 60)));
    }

    static internal unsafe bool clv(CObject5576_190* i, int anlage)
    {
        return chr(i, 6, 17) != 0;
    }

    static internal unsafe bool clw(CObject5576_190* i, int anlage)
    {
        return chr(i, 6, 2) == 0 && chr(i, 6, 9) != 0;
    }

    /// <summary>
    /// Narrows cly by also requiring chr(5, 11) to be clear.
    /// </summary>
    static internal unsafe bool clx(CObject5576_190* i, int anlage)
    {
        return cly(i, anlage) && chr(i, 5, 11) == 0;
    }

    /// <summary>
    /// Requires cko for the anlage plus at least one of (5,2) or (6,2) set.
    /// </summary>
    static internal unsafe bool cly(CObject5576_190* i, int anlage)
    {
        return cko(i, anlage) && (chr(i, 5, 2) != 0 || chr(i, 6, 2) != 0);
    }

    static internal unsafe bool clz(CObject5576_190* i, int anlage)
    {
        return chr(i, 5, 5) == 0;
    }

    static internal unsafe bool cma(CObject5576_190* i, int anlage)
    {
        return chr(i, 5, 11) != 0;
    }

    /// <summary>
    /// True only when both (6,2) and (5,2) are clear and (5,9) is set, the reverse of the
    /// either-set condition in cly.
    /// </summary>
    static internal unsafe bool cmb(CObject5576_190* i, int anlage)
    {
        return chr(i, 6, 2) == 0 && chr(i, 5, 2) == 0 && chr(i, 5, 9) != 0;
    }

    /// <summary>
    /// ckp and cla use the anlage from offset 60, not the parameter. chr(4,1) must be set and cla
    /// must be false.
    /// </summary>
    static internal unsafe bool cmc(CObject5576_190* i, int anlage)
    {
        return ckp(i, *(short*)((byte*)i + 60)) && chr(i, 4, 1) != 0 && !cla(i, *(short*)((byte*)i + 60));
    }

    /// <summary>
    /// The alternatives inside the parentheses mix sources: ckr, cky and cla take the anlage at
    /// offset 60, cld takes the parameter, and chm checks bit 13 at offset 35. Bit 1 at offset 44
    /// is needed in every case.
    /// </summary>
    static internal unsafe bool cmd(CObject5576_190* i, int anlage)
    {
        return (ckr(i, *(short*)((byte*)i + 60)) || cky(i, *(short*)((byte*)i + 60)) || chm(i, 13, (byte*)((byte*)i + 35)) != 0 || cld(i, anlage)) && chm(i, 1, (byte*)((byte*)i + 44)) != 0 && !cla(i, *(short*)((byte*)i + 60));
    }

    static internal unsafe bool cme(CObject5576_190* i, int anlage)
    {
        return ckq(i, anlage) && ((cky(i, *(short*)((byte*)i + 60)) || ckr(i, *(short*)((byte*)i + 60))) && chr(i, 4, 5) != 0);
    }

    /// <summary>
    /// Uses ckp on the anlage at offset 60 and calls WWDurchflussRegelung directly on the
    /// parameter, without the setting call that clh makes first.
    /// </summary>
    static internal unsafe bool cmf(CObject5576_190* i, int anlage)
    {
        return ckp(i, *(short*)((byte*)i + 60)) && !WWDurchflussRegelung(anlage);
    }

    /// <summary>
    /// A clear chr(3,0) is required in all cases. On top of that, (4,3) or (4,20) must be set, or
    /// (6,3) must be set together with cky.
    /// </summary>
    static internal unsafe bool cmg(CObject5576_190* i, int anlage)
    {
        return (chr(i, 4, 3) != 0 || chr(i, 4, 20) != 0 || (chr(i, 6, 3) != 0 && cky(i, anlage))) && chr(i, 3, 0) == 0;
    }

    static internal unsafe bool cmh(CObject5576_190* i, int anlage)
    {
        return cku(i, anlage);
    }

    static internal unsafe bool cmi(CObject5576_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
        return DS0Fuer2HK(anlage);
    }

    /// <summary>
    /// Exchanges the month combo index at offset 116, the day number at offset 120 and a string at
    /// offset 124, then bounds the day to 1 through the days of that month. The combo index is
    /// zero-based, so adding 1 gives the month: index 1 becomes month 2, and cms returns 29.
    /// </summary>
    static internal unsafe void cmp(CSetDayDlg* i, CDataExchange* pDX)
    {
        DDX_CBIndex(pDX, 5011, (int*)((byte*)i + 116));
        DDX_Text(pDX, 5002, (int*)((byte*)i + 120));
        DDX_Text(pDX, 1001, (ATL.ad*)((byte*)i + 124));
        // Validation comes after the exchange calls so it sees the value just read from control
        // 5002.
        DDV_myMinMaxInt(pDX, *(int*)((byte*)i + 120), 1, cms(i, *(int*)((byte*)i + 116) + 1));
    }

    static internal unsafe AFX_MSGMAP* cmq(CSetDayDlg* i)
    {
        return cmr();
    }

    /// <summary>
    /// Returns the days for a 1-based month; month - 2 selects the case. Month 2 gives 29; months
    /// 4, 6, 9 and 11 give 30; every other value, including ones outside 1 to 12, gives 31. The
    /// dialog pointer is not read.
    /// </summary>
    static internal unsafe int cms(CSetDayDlg* i, int month)
    {
        int days = 31;
        switch (month - 2)
        {
        case 0:
            days = 29;
            break;
        case 2:
        case 4:
        case 7:
        case 9:
            days = 30;
            break;
        }
        return days;
    }

    static internal unsafe void cmx(CSetFerienDlg* i)
    {
        cya((CDialog*)i);
    }

    /// <summary>
    /// Handles two dates. Control 5002 (offset 124) is checked against the month from combo 5011
    /// (offset 120), and control 5005 (offset 128) against the month from combo 5014 (offset 116).
    /// </summary>
    static internal unsafe void cmy(CSetFerienDlg* i, CDataExchange* pDX)
    {
        DDX_CBIndex(pDX, 5014, (int*)((byte*)i + 116));
        DDX_CBIndex(pDX, 5011, (int*)((byte*)i + 120));
        DDX_Text(pDX, 5002, (int*)((byte*)i + 124));
        DDX_Text(pDX, 5005, (int*)((byte*)i + 128));
        DDV_myMinMaxInt(pDX, *(int*)((byte*)i + 124), 1, cnb(i, *(int*)((byte*)i + 120) + 1));
        DDV_myMinMaxInt(pDX, *(int*)((byte*)i + 128), 1, cnb(i, *(int*)((byte*)i + 116) + 1));
    }

    static internal unsafe AFX_MSGMAP* cmz(CSetFerienDlg* i)
    {
        return cna();
    }

    /// <summary>
    /// Uses the same month-length table as cms, taking a 1-based month number.
    /// </summary>
    static internal unsafe int cnb(CSetFerienDlg* i, int month)
    {
        int days = 31;
        switch (month - 2)
        {
        case 0:
            days = 29;
            break;
        case 2:
        case 4:
        case 7:
        case 9:
            days = 30;
            break;
        }
        return days;
    }

    static internal unsafe void cng(CSetFerienDlg_130* i)
    {
        cya((CDialog*)i);
    }

    /// <summary>
    /// Works like cmy with the combo offsets swapped (5011 at 120, 5014 at 124). It also exchanges
    /// check boxes 5022, 5024, 5027 and 5028 as ints at offsets 136 to 148, which cnq later folds
    /// into bits.
    /// </summary>
    static internal unsafe void cnh(CSetFerienDlg_130* i, CDataExchange* pDX)
    {
        DDX_CBIndex(pDX, 5011, (int*)((byte*)i + 120));
        DDX_CBIndex(pDX, 5014, (int*)((byte*)i + 124));
        DDX_Text(pDX, 5002, (int*)((byte*)i + 128));
        DDX_Text(pDX, 5005, (int*)((byte*)i + 132));
        DDX_Check(pDX, 5022, (int*)((byte*)i + 136));
        DDX_Check(pDX, 5024, (int*)((byte*)i + 140));
        DDX_Check(pDX, 5027, (int*)((byte*)i + 144));
        DDX_Check(pDX, 5028, (int*)((byte*)i + 148));
        DDV_myMinMaxInt(pDX, *(int*)((byte*)i + 128), 1, cnk(i, *(int*)((byte*)i + 120) + 1));
        DDV_myMinMaxInt(pDX, *(int*)((byte*)i + 132), 1, cnk(i, *(int*)((byte*)i + 124) + 1));
    }

    static internal unsafe AFX_MSGMAP* cni(CSetFerienDlg_130* i)
    {
        return cnj();
    }

    static internal unsafe int cnk(CSetFerienDlg_130* i, int month)
    {
        int days = 31;
        switch (month - 2)
        {
        case 0:
            days = 29;
            break;
        case 2:
        case 4:
        case 7:
        case 9:
            days = 30;
            break;
        }
        return days;
    }

    /// <summary>
    /// cnm through cnp each send message 240 (BM_GETCHECK) to the window handle at offset 32 of the
    /// object cxu returns for one control id. They store the check state in the same int that cnh
    /// exchanges, so that field follows the box without a full data exchange.
    /// </summary>
    static internal unsafe void cnm(CSetFerienDlg_130* i)
    {
        *(int*)((byte*)i + 136) = SendMessageW(*(HWND__**)((byte*)cxu((CWnd*)i, 5022) + 32), 240u, 0u, 0);
    }

    static internal unsafe void cnn(CSetFerienDlg_130* i)
    {
        *(int*)((byte*)i + 140) = SendMessageW(*(HWND__**)((byte*)cxu((CWnd*)i, 5024) + 32), 240u, 0u, 0);
    }

    static internal unsafe void cno(CSetFerienDlg_130* i)
    {
        *(int*)((byte*)i + 144) = SendMessageW(*(HWND__**)((byte*)cxu((CWnd*)i, 5027) + 32), 240u, 0u, 0);
    }

    static internal unsafe void cnp(CSetFerienDlg_130* i)
    {
        *(int*)((byte*)i + 148) = SendMessageW(*(HWND__**)((byte*)cxu((CWnd*)i, 5028) + 32), 240u, 0u, 0);
    }

    /// <summary>
    /// After cyh, packs the four check-box ints into the byte at offset 116: 5022 sets bit value 1,
    /// 5024 sets 2, 5027 sets 4 and 5028 sets 8. bit doubles each pass and step is bit - 1, so
    /// steps 0, 1, 3 and 7 pick the fields. At bit 16 the test bit &lt; 15 ends the loop after four
    /// passes, and the other bits of the byte are left untouched.
    /// </summary>
    static internal unsafe void cnq(CSetFerienDlg_130* i)
    {
        cyh((CDialog*)i);
        byte bit = 1;
        do
        {
            byte step = (byte)(bit - 1);
            if (step == 0)
            {
                // The bit is set when the box is checked (non-zero) and cleared otherwise, so
                // unchecking removes a bit left from earlier.
                if (*(int*)((byte*)i + 136) != 0)
                {
                    byte* p = (byte*)((byte*)i + 116);
                    *p |= bit;
                }
                else
                {
                    byte* p = (byte*)((byte*)i + 116);
                    *p &= (byte)~bit;
                }
            }
            else if (step == 1)
            {
                if (*(int*)((byte*)i + 140) != 0)
                {
                    byte* p = (byte*)((byte*)i + 116);
                    *p |= bit;
                }
                else
                {
                    byte* p = (byte*)((byte*)i + 116);
                    *p &= (byte)~bit;
                }
            }
            else if (step == 3)
            {
                if (*(int*)((byte*)i + 144) != 0)
                {
                    byte* p = (byte*)((byte*)i + 116);
                    *p |= bit;
                }
                else
                {
                    byte* p = (byte*)((byte*)i + 116);
                    *p &= (byte)~bit;
                }
            }
            else if (step == 7)
            {
                if (*(int*)((byte*)i + 148) != 0)
                {
                    byte* p = (byte*)((byte*)i + 116);
                    *p |= bit;
                }
                else
                {
                    byte* p = (byte*)((byte*)i + 116);
                    *p &= (byte)~bit;
                }
            }
            bit = (byte)((uint)bit << 1);
        }
        while (bit < 15u);
    }

    /// <summary>
    /// Binds control 5015 to the object at offset 116 and exchanges two strings at offsets 200 and
    /// 204.
    /// </summary>
    static internal unsafe void cnv(CSetTimeDlg* i, CDataExchange* pDX)
    {
        DDX_Control(pDX, 5015, (CWnd*)((byte*)i + 116));
        DDX_Text(pDX, 1000, (ATL.ad*)((byte*)i + 200));
        DDX_Text(pDX, 1002, (ATL.ad*)((byte*)i + 204));
    }

    static internal unsafe AFX_MSGMAP* cnw(CSetTimeDlg* i)
    {
        return cnx();
    }

    /// <summary>
    /// Copies the ints at offsets 4 and 8 from rangeSrc and returns i so calls can be chained;
    /// other bytes are not touched. The numbered range variants below do the same for their types.
    /// </summary>
    static internal unsafe CRange* cor(CRange* i, CRange* rangeSrc)
    {
        *(int*)((byte*)i + 4) = *(int*)((byte*)rangeSrc + 4);
        *(int*)((byte*)i + 8) = *(int*)((byte*)rangeSrc + 8);
        return i;
    }

    /// <summary>
    /// coz and cpa store the value as a short at offsets 250 and 246, and cpb and cpc read it back
    /// as a ushort. A value in 0 to 65535 comes back unchanged, while -1 reads as 65535.
    /// </summary>
    static internal unsafe void coz(CTimeHelper* i, int day)
    {
        *(short*)((byte*)i + 250) = (short)day;
    }

    static internal unsafe void cpa(CTimeHelper* i, int month)
    {
        *(short*)((byte*)i + 246) = (short)month;
    }

    static internal unsafe int cpb(CTimeHelper* i)
    {
        return (int)(*(ushort*)((byte*)i + 250));
    }

    static internal unsafe int cpc(CTimeHelper* i)
    {
        return (int)(*(ushort*)((byte*)i + 246));
    }

    /// <summary>
    /// Sorts the 20 ints at offsets 4 through 80 in ascending order with a bubble sort. Each pass
    /// compares 19 neighbour pairs, starting with offset 8 against the int before it, and swaps
    /// out-of-order pairs. Passes repeat until one makes no swap; for example, 5, 3, 9 becomes 3,
    /// 5, 9 after one pass, and the next pass confirms it.
    /// </summary>
    static internal unsafe void cpd(CTimeHelper* i)
    {
        int* values = (int*)((byte*)i + 8);
        while (true)
        {
            int swapped = 0;
            int* current = values;
            uint remaining = 19u;
            do
            {
                int previous = *(current - 1);
                int value = *current;
                if (previous > value)
                {
                    *(current - 1) = value;
                    *current = previous;
                    swapped = 1;
                }
                current += 1;
                remaining -= 1u;
            }
            while (remaining > 0u);
            if (swapped == 0)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Over the same 20 ints, replaces each later repeat of a value with 400 and keeps the first
    /// occurrence. Entries already equal to 400 are skipped as sources. The entry at index k is
    /// compared with the 20 - k entries after it, so 7, 7, 2, 7 becomes 7, 400, 2, 400. Running cpd
    /// afterwards moves the 400 entries behind any smaller values.
    /// </summary>
    static internal unsafe void cpe(CTimeHelper* i)
    {
        int index = 1;
        int* current = (int*)((byte*)i + 4);
        uint remaining = 19u;
        do
        {
            // index stays below 20 throughout the 19 passes, so this bound holds for every entry.
            // The last of the 20 ints is only compared, never used as a source.
            if (*current != 400 && index < 20)
            {
                int* other = current + 1;
                uint count = (uint)(20 - index);
                do
                {
                    if (*other == *current)
                    {
                        *other = 400;
                    }
                    other += 1;
                    count -= 1u;
                }
                while (count > 0u);
            }
            index++;
            current += 1;
            remaining -= 1u;
        }
        while (remaining > 0u);
    }

    static internal unsafe CRange_130* cpi(CRange_130* i, CRange_130* rangeSrc)
    {
        *(int*)((byte*)i + 4) = *(int*)((byte*)rangeSrc + 4);
        *(int*)((byte*)i + 8) = *(int*)((byte*)rangeSrc + 8);
        return i;
    }

    static internal unsafe CRange_140* cpr(CRange_140* i, CRange_140* rangeSrc)
    {
        *(int*)((byte*)i + 4) = *(int*)((byte*)rangeSrc + 4);
        *(int*)((byte*)i + 8) = *(int*)((byte*)rangeSrc + 8);
        return i;
    }

    static internal unsafe CRange_150* cqa(CRange_150* i, CRange_150* rangeSrc)
    {
        *(int*)((byte*)i + 4) = *(int*)((byte*)rangeSrc + 4);
        *(int*)((byte*)i + 8) = *(int*)((byte*)rangeSrc + 8);
        return i;
    }

    static internal unsafe CRange_160* cqj(CRange_160* i, CRange_160* rangeSrc)
    {
        *(int*)((byte*)i + 4) = *(int*)((byte*)rangeSrc + 4);
        *(int*)((byte*)i + 8) = *(int*)((byte*)rangeSrc + 8);
        return i;
    }

    static internal unsafe CRange_170* cqs(CRange_170* i, CRange_170* rangeSrc)
    {
        *(int*)((byte*)i + 4) = *(int*)((byte*)rangeSrc + 4);
        *(int*)((byte*)i + 8) = *(int*)((byte*)rangeSrc + 8);
        return i;
    }

    static internal unsafe AFX_MSGMAP* cqz(CZenvitec5576App* i)
    {
        return cra();
    }

    static internal unsafe void crd(CZenvitec5576App* i)
    {
        czt((CWinApp*)i);
    }

    /// <summary>
    /// Sets the calling thread's locale to the LCID stored at offset 164 before calling czs, so
    /// what czs does on this thread runs under that locale.
    /// </summary>
    static internal unsafe int crg(CZenvitec5576App* i)
    {
        SetThreadLocale((uint)(*(int*)((byte*)i + 164)));
        return czs((CWinApp*)i);
    }

    /// <summary>
    /// Moves the cursor pointer at offset 4 by i nodes: forward through each node's first pointer
    /// when i is positive, and backward through the pointer at offset 4 of the node when i is
    /// negative. It stops early once the cursor becomes null, so stepping 5 from the second-to-last
    /// node leaves it null. An i of 0 changes nothing.
    /// </summary>
    static internal unsafe void crr(CDataManager* p, int i)
    {
        int count = 0;
        void** position = (void**)((byte*)p + 4);
        if (i > 0)
        {
            // count++ compares before incrementing, so the loop runs at most i times; the negative
            // branch counts down the same way.
            while (*position != null && count++ < i)
            {
                void* node = *position;
                if (node == null)
                {
                    AfxThrowInvalidArgException();
                }
                *position = *(void**)node;
            }
        }
        else if (i < 0)
        {
            while (*position != null && count-- > i)
            {
                void* node = *position;
                if (node == null)
                {
                    AfxThrowInvalidArgException();
                }
                *position = *(void**)((byte*)node + 4);
            }
        }
    }

    /// <summary>
    /// Takes the node under the cursor and first advances the cursor to the next node. It then
    /// parses with _wtof the text cwk returns for the int at offset 8 of the node plus 4, and
    /// rounds half away from zero: 2.5 gives 3, -2.5 gives -3 and 2.4 gives 2. Repeated calls walk
    /// the list one value at a time.
    /// </summary>
    static internal unsafe int crt(CDataManager* i)
    {
        void* node = *(void**)((byte*)i + 4);
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }
        *(void**)((byte*)i + 4) = *(void**)node;
        double value = _wtof(cwk(*(int*)((byte*)node + 8) + 4));
        // The cast to int truncates toward zero, so 0.5 is added or subtracted away from zero to
        // get rounding; -2.4 - 0.5 = -2.9 truncates to -2.
        if (value >= 0.0)
        {
            value += 0.5;
        }
        else
        {
            value -= 0.5;
        }
        return (int)value;
    }

    /// <summary>
    /// Uses the same read-and-advance as crt but returns the parsed double unrounded; text _wtof
    /// cannot parse gives 0.0.
    /// </summary>
    static internal unsafe double cru(CDataManager* i)
    {
        void* node = *(void**)((byte*)i + 4);
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }
        *(void**)((byte*)i + 4) = *(void**)node;
        return _wtof(cwk(*(int*)((byte*)node + 8) + 4));
    }
}
