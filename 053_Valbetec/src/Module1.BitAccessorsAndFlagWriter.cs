/*
 * Reads and writes single bits in byte arrays inside two structures reached by raw pointer
 * offsets, and derives yes/no answers from a short value called anlage and from bit tests. bjw,
 * bjx and bjy are the shared primitives: bit nr lives in byte nr >> 3 under mask 1 << (nr % 8),
 * and every other accessor only fixes a base offset. blo walks a long fixed sequence of bit tests
 * and hands one 0/1 flag per slot to bvz, each followed by bvs(dataMngr, 1), so the order of its
 * slots matters. The blp..bly pairs move whole bit groups between the structure and dataMngr, one
 * direction per method.
 */
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bih(CObject5575_170* i, int anlage)
    {
        // True for 45 and for 119. anlage / 10 == 11 limits the second branch to 110..119, and
        // anlage - 110 == 9 then leaves only 119.
        return (anlage == 45 || ((anlage / 10 == 11) && (anlage - 110 == 9)));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bii(CObject5575_170* i, int anlage)
    {
        // Requires bid. After that it passes when bib is false, or when bib is true and bhu also
        // holds.
        return bid(i, anlage) && (!bib(i, anlage) || bhu(i, anlage));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bij(CObject5575_170* i, int anlage)
    {
        // Integer division splits anlage into tens and units. For example, 119 gives tens 11 and
        // units 9, so the result is true. The only matches are 19 and 119.
        int tens = anlage / 10;
        int units = anlage - tens * 10;
        return ((tens == 1) || (tens == 11)) && (units == 9);
    }

    internal static byte bik(CObject5575_170* i, byte nIndex)
    {
        // Each nIndex picks a predicate on the short at offset 54. Most cases also need a nonzero
        // bfl result for an integer argument and a byte address at offset 46, 43, 40 or 37. The
        // result is 1 only when the required tests hold. Any nIndex not listed, such as 12 or 13,
        // falls through to 0.
        if (nIndex == 0)
        {
            // The short at offset 54 is read again in each branch and passed to the predicate as
            // anlage.
            if (bht(i, *(short*)((byte*)i + 54)))
            {
                if (bfl(i, 2, (byte*)i + 46) != 0)
                {
                    return 1;
                }
            }
        }
        else if (nIndex == 1)
        {
            // Indexes 1 and 5 use the same predicate and address and differ only in the integer
            // passed to bfl: 2 versus 1.
            if (bhu(i, *(short*)((byte*)i + 54)))
            {
                if (bfl(i, 2, (byte*)i + 43) != 0)
                {
                    return 1;
                }
            }
        }
        else if (nIndex == 5)
        {
            if (bhu(i, *(short*)((byte*)i + 54)))
            {
                if (bfl(i, 1, (byte*)i + 43) != 0)
                {
                    return 1;
                }
            }
        }
        else if (nIndex == 2)
        {
            // Indexes 2, 3 and 9 share bhv and offset 40, with bfl integers 1, 2 and 5.
            if (bhv(i, *(short*)((byte*)i + 54)))
            {
                if (bfl(i, 1, (byte*)i + 40) != 0)
                {
                    return 1;
                }
            }
        }
        else if (nIndex == 3)
        {
            if (bhv(i, *(short*)((byte*)i + 54)))
            {
                if (bfl(i, 2, (byte*)i + 40) != 0)
                {
                    return 1;
                }
            }
        }
        else if (nIndex == 14)
        {
            // Unlike the other cases, this is an OR. bia alone is enough, and bfl with 11 on
            // offset 37 is only evaluated when bia is false.
            if (bia(i, *(short*)((byte*)i + 54)) || (bfl(i, 11, (byte*)i + 37) != 0))
            {
                return 1;
            }
        }
        else if (nIndex == 10)
        {
            if (bht(i, *(short*)((byte*)i + 54)))
            {
                if (bfl(i, 3, (byte*)i + 46) != 0)
                {
                    return 1;
                }
            }
        }
        else if (nIndex == 11)
        {
            // There are two independent routes. The bhu plus bfl(3, offset 43) pair is checked
            // first, and bhx plus bfl(3, offset 40) is tried only when that pair fails.
            short anlage = *(short*)((byte*)i + 54);
            if (bhu(i, anlage) && (bfl(i, 3, (byte*)i + 43) != 0))
            {
                return 1;
            }
            if (bhx(i, anlage))
            {
                if (bfl(i, 3, (byte*)i + 40) != 0)
                {
                    return 1;
                }
            }
        }
        else if (nIndex == 6)
        {
            // Indexes 6, 7 and 8 use only the anlage predicates and make no bfl call.
            if (bht(i, *(short*)((byte*)i + 54)))
            {
                return 1;
            }
        }
        else if (nIndex == 7)
        {
            // Returns 1 when bhu holds. Otherwise it returns 1 when bhx holds and bif does not.
            short anlage = *(short*)((byte*)i + 54);
            if (bhu(i, anlage))
            {
                return 1;
            }
            if (bhx(i, anlage))
            {
                if (!bif(i, anlage))
                {
                    return 1;
                }
            }
        }
        else if (nIndex == 8)
        {
            if (bia(i, *(short*)((byte*)i + 54)))
            {
                return 1;
            }
        }
        else if (nIndex == 4)
        {
            // Indexes 0, 10 and 4 share bht and offset 46 and differ only in the bfl integer: 2, 3
            // and 1.
            if (bht(i, *(short*)((byte*)i + 54)))
            {
                if (bfl(i, 1, (byte*)i + 46) != 0)
                {
                    return 1;
                }
            }
        }
        else if (nIndex == 9)
        {
            if (bhv(i, *(short*)((byte*)i + 54)) && (bfl(i, 5, (byte*)i + 40) != 0))
            {
                return 1;
            }
        }
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bil(CObject5575_170* i, int anlage)
    {
        int tens = anlage / 10;
        int units = anlage - tens * 10;
        // Matches 30, 100 and the whole range 40..49, since the tens == 4 branch ignores units.
        // For example, 47 gives tens 4 and returns true, while 31 has units 1 and returns false.
        return ((tens == 3 || tens == 10) && (units == 0)) || (tens == 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bim(CObject5575_170* i, int anlage)
    {
        int tens = anlage / 10;
        int units = anlage - tens * 10;
        // Matches 110..119 and 19. For 115 the tens are 11, so the units are not checked.
        return ((tens == 11) || ((tens == 1) && (units == 9)));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bin(CObject5575_170* i, int anlage)
    {
        // Each bfq result is only tested for zero or nonzero. The trailing bfq(i, 3, 0) == 0 term
        // vetoes the whole result, and bid is consulted only when bfq(i, 6, 3) is nonzero.
        return (bfq(i, 4, 3) != 0 || bfq(i, 4, 20) != 0 || (bfq(i, 6, 3) != 0 && bid(i, anlage))) && bfq(i, 3, 0) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bio(CObject5575_170* i, int anlage)
    {
        // Uses the same trailing veto as bin. bfq(i, 6, 3) and bfq(i, 6, 2) must be nonzero, and
        // bfq(i, 6, 11) must be zero.
        return bfq(i, 6, 3) != 0 && bfq(i, 6, 2) != 0 && bfq(i, 6, 11) == 0 && bfq(i, 3, 0) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bip(CObject5575_170* i, int anlage)
    {
        // Mirrors bio with 5 as the first bfq argument, except that the middle test accepts either
        // bfq(i, 6, 2) or bfq(i, 5, 2).
        return bfq(i, 5, 3) != 0 && (bfq(i, 6, 2) != 0 || bfq(i, 5, 2) != 0) && bfq(i, 5, 11) == 0 && bfq(i, 3, 0) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool biq(CObject5575_170* i, int anlage)
    {
        // This is bio without the bfq(i, 6, 2) requirement.
        return bfq(i, 6, 3) != 0 && bfq(i, 6, 11) == 0 && bfq(i, 3, 0) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bir(CObject5575_170* i, int anlage)
    {
        // Same shape as biq, with 5 in place of 6 as the first bfq argument.
        return bfq(i, 5, 3) != 0 && bfq(i, 5, 11) == 0 && bfq(i, 3, 0) == 0;
    }

    internal static int bjw(CObject5575_180* i, byte nr, byte* xconf)
    {
        // Bit nr lives in byte nr >> 3 at position nr % 8, so nr = 10 reads xconf[1] with mask 4.
        // No bound is checked, so the caller must supply an array long enough for that index.
        byte shift = (byte)(nr % 8);
        byte index = (byte)(nr >> 3);
        byte mask = 1;
        // Builds 1 << shift by repeated doubling; nr = 0 gives shift 0 and skips the loop with
        // mask 1. shift is at most 7, so the byte mask never overflows.
        if (shift != 0)
        {
            do
            {
                shift = (byte)((shift - 1) & 0xFF);
                mask = (byte)(mask << 1);
            }
            while (shift != 0);
        }
        // Returns 1 only when the masked bit is set; the other bits in the byte do not matter.
        return ((xconf[index] & mask) == mask) ? 1 : 0;
    }

    internal static void bjx(CObject5575_180* i, byte nr, byte* xconf)
    {
        // Uses the same index and mask derivation as bjw.
        byte shift = (byte)(nr % 8);
        byte index = (byte)(nr >> 3);
        byte mask = 1;
        if (shift != 0)
        {
            do
            {
                shift = (byte)((shift - 1) & 0xFF);
                mask = (byte)(mask << 1);
            }
            while (shift != 0);
        }
        // ~mask is computed as an int, and the cast back to byte keeps the low eight bits. Only
        // the selected bit is cleared, and the rest of xconf[index] is untouched.
        xconf[index] = (byte)(~mask & xconf[index]);
    }

    internal static void bjy(CObject5575_180* i, byte nr, byte* xconf)
    {
        byte shift = (byte)(nr % 8);
        byte index = (byte)(nr >> 3);
        byte mask = 1;
        if (shift != 0)
        {
            do
            {
                shift = (byte)((shift - 1) & 0xFF);
                mask = (byte)(mask << 1);
            }
            while (shift != 0);
        }
        // Setting a bit that is already set leaves the byte unchanged.
        xconf[index] = (byte)(xconf[index] | mask);
    }

    internal static int bjz(CObject5575_180* i, int nConf, int nBit)
    {
        // Each nConf owns three bytes (24 bits) in a block starting at offset 4. For nConf 6 and
        // nBit 3 that is byte 22 with mask 8. nBit is cast to byte, so values above 255 wrap
        // before the bit index is derived.
        return bjw(i, (byte)nBit, (byte*)i + nConf * 3 + 4);
    }

    internal static void bka(CObject5575_180* i, int nConf, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            // Writes into the second per-nConf block at offset 32, the same block bkb reads. bjz
            // reads the different block at offset 4.
            bjy(i, (byte)nBit, (byte*)i + nConf * 3 + 32);
        }
        else
        {
            bjx(i, (byte)nBit, (byte*)i + nConf * 3 + 32);
        }
    }

    internal static int bkb(CObject5575_180* i, int nConf, int nBit)
    {
        // Example: nConf 4 and nBit 14 read byte 44 + 1 = 45 with mask 64.
        return bjw(i, (byte)nBit, (byte*)i + nConf * 3 + 32);
    }

    internal static void blc(CObject5575_180* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            // The fixed bit blocks sit at offsets 68, 73, 78, 80 and 81. The highest bit each loop
            // below touches (33, 31, 12, 2 and 12) stays before the next block starts; for
            // example, bit 33 is byte 68 + 4 = 72.
            bjy(i, (byte)nBit, (byte*)i + 68);
        }
        else
        {
            bjx(i, (byte)nBit, (byte*)i + 68);
        }
    }

    internal static int bld(CObject5575_180* i, int nBit)
    {
        return bjw(i, (byte)nBit, (byte*)i + 68);
    }

    internal static void ble(CObject5575_180* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            // Same set/clear pattern as blc, for the block at offset 73.
            bjy(i, (byte)nBit, (byte*)i + 73);
        }
        else
        {
            bjx(i, (byte)nBit, (byte*)i + 73);
        }
    }

    internal static int blf(CObject5575_180* i, int nBit)
    {
        return bjw(i, (byte)nBit, (byte*)i + 73);
    }

    internal static void blg(CObject5575_180* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bjy(i, (byte)nBit, (byte*)i + 78);
        }
        else
        {
            bjx(i, (byte)nBit, (byte*)i + 78);
        }
    }

    internal static int blh(CObject5575_180* i, int nBit)
    {
        return bjw(i, (byte)nBit, (byte*)i + 78);
    }

    internal static void bli(CObject5575_180* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bjy(i, (byte)nBit, (byte*)i + 80);
        }
        else
        {
            bjx(i, (byte)nBit, (byte*)i + 80);
        }
    }

    internal static int blj(CObject5575_180* i, int nBit)
    {
        return bjw(i, (byte)nBit, (byte*)i + 80);
    }

    internal static void blk(CObject5575_180* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            bjy(i, (byte)nBit, (byte*)i + 81);
        }
        else
        {
            bjx(i, (byte)nBit, (byte*)i + 81);
        }
    }

    internal static int bll(CObject5575_180* i, int nBit)
    {
        return bjw(i, (byte)nBit, (byte*)i + 81);
    }

    /// <summary>
    /// Emits a fixed sequence of 0/1 flags into dataMngr, working through nConf values 6, 5, 4, 3,
    /// 2 and 1 in that order. Most slots pass 0 only when bit n is set in both the bkb block and
    /// the bjz block for that nConf, and 1 otherwise. Some slots check bkb alone or add a predicate
    /// on a short field. Nearly every bvz call is followed by bvs(dataMngr, 1), so inserting or
    /// removing an entry shifts every later one.
    /// </summary>
    internal static void blo(CObject5575_180* i, CDataManager* dataMngr)
    {
        int flag;
        int count;
        int index;
        int firstValue = 0;
        int secondValue = 0;
        short anlage;
        // Example: bkb(6, 3) = 1 and bjz(6, 3) = 1 give flag 0; if either is 0, the flag is 1.
        flag = (((bkb(i, 6, 3) != 0) && (bjz(i, 6, 3) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        count = 2;
        // Each do-while repeats the same flag for count consecutive slots. count is set just
        // before the loop, so the body runs exactly that many times.
        do
        {
            flag = (((bkb(i, 6, 9) != 0) && (bjz(i, 6, 9) != 0)) ? 0 : 1);
            bvz(dataMngr, flag);
            bvs(dataMngr, 1);
            count--;
        }
        while (count > 0);
        count = 4;
        do
        {
            flag = ((bkb(i, 6, 12) == 0) ? 1 : 0);
            bvz(dataMngr, flag);
            bvs(dataMngr, 1);
            count--;
        }
        while (count > 0);
        // These three slots pass the bkb bit itself, the inverse of the four slots just before
        // them, which pass 1 when that bit is clear.
        count = 3;
        do
        {
            bvz(dataMngr, bkb(i, 6, 12));
            bvs(dataMngr, 1);
            count--;
        }
        while (count > 0);
        flag = (((bkb(i, 6, 13) != 0) && (bjz(i, 6, 13) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 6, 14) != 0) && (bjz(i, 6, 14) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 6, 17) != 0) && (bjz(i, 6, 17) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        count = 4;
        do
        {
            flag = (((bkb(i, 6, 5) != 0) && (bjz(i, 6, 5) != 0)) ? 0 : 1);
            bvz(dataMngr, flag);
            bvs(dataMngr, 1);
            count--;
        }
        while (count > 0);
        // One more slot for bit 5 uses bkb alone, after the four slots that also required bjz.
        flag = ((bkb(i, 6, 5) == 0) ? 1 : 0);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 5, 3) != 0) && (bjz(i, 5, 3) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        count = 2;
        do
        {
            flag = (((bkb(i, 5, 9) != 0) && (bjz(i, 5, 9) != 0)) ? 0 : 1);
            bvz(dataMngr, flag);
            bvs(dataMngr, 1);
            count--;
        }
        while (count > 0);
        count = 4;
        do
        {
            flag = ((bkb(i, 5, 12) == 0) ? 1 : 0);
            bvz(dataMngr, flag);
            bvs(dataMngr, 1);
            count--;
        }
        while (count > 0);
        count = 3;
        do
        {
            bvz(dataMngr, bkb(i, 5, 12));
            bvs(dataMngr, 1);
            count--;
        }
        while (count > 0);
        flag = (((bkb(i, 5, 13) != 0) && (bjz(i, 5, 13) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 5, 14) != 0) && (bjz(i, 5, 14) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        // For nConf 5, bit 5 uses bkb alone in all five slots, unlike nConf 6, where the first
        // four slots also require bjz.
        count = 4;
        do
        {
            flag = ((bkb(i, 5, 5) == 0) ? 1 : 0);
            bvz(dataMngr, flag);
            bvs(dataMngr, 1);
            count--;
        }
        while (count > 0);
        flag = ((bkb(i, 5, 5) == 0) ? 1 : 0);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 4, 3) != 0) && (bjz(i, 4, 3) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 4, 4) != 0) && (bjz(i, 4, 4) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 4, 6) != 0) && (bjz(i, 4, 6) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 4, 6) != 0) && (bjz(i, 4, 6) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 4, 8) != 0) && (bjz(i, 4, 8) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 4, 8) != 0) && (bjz(i, 4, 8) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 4, 9) != 0) && (bjz(i, 4, 9) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        count = 4;
        do
        {
            // These slots ignore bjz and combine bkb(4, 12) with bmy on the short at offset 62.
            // The next three slots require the bkb bit to be clear instead.
            flag = (((bkb(i, 4, 12) != 0) && bmy(i, *(short*)((byte*)i + 62))) ? 0 : 1);
            bvz(dataMngr, flag);
            bvs(dataMngr, 1);
            count--;
        }
        while (count > 0);
        count = 3;
        do
        {
            flag = (((bkb(i, 4, 12) == 0) && bmy(i, *(short*)((byte*)i + 62))) ? 0 : 1);
            bvz(dataMngr, flag);
            bvs(dataMngr, 1);
            count--;
        }
        while (count > 0);
        flag = (((bkb(i, 4, 13) != 0) && (bjz(i, 4, 13) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        // Seven slots for bkb(4, 14). Cases 2 and 3 call bvu instead of bvs after bvz and keep its
        // results. Case 4 passes 0 only when those two results are equal and the bit is set. Case
        // 5 reads the short at offset 60. Cases 0, 1 and 6 pass 1 when the bit is clear.
        for (index = 0; index < 7; index++)
        {
            switch (index)
            {
                case 2:
                    flag = ((bkb(i, 4, 14) == 0) ? 1 : 0);
                    bvz(dataMngr, flag);
                    firstValue = bvu(dataMngr);
                    break;
                case 3:
                    flag = ((bkb(i, 4, 14) == 0) ? 1 : 0);
                    bvz(dataMngr, flag);
                    secondValue = bvu(dataMngr);
                    break;
                case 4:
                    // Example: if bvu returned 3 both times and bit 14 is set, flag is 0; unequal
                    // results force 1.
                    flag = (((firstValue == secondValue) && (bkb(i, 4, 14) != 0)) ? 0 : 1);
                    bvz(dataMngr, flag);
                    bvs(dataMngr, 1);
                    break;
                case 5:
                    anlage = *(short*)((byte*)i + 60);
                    flag = 1;
                    // Flag stays 1 unless the bit is set and either bmr or bmv accepts the short
                    // at offset 60.
                    if (bkb(i, 4, 14) != 0 && (bmr(i, anlage) || bmv(i, anlage)))
                    {
                        flag = 0;
                    }

                    bvz(dataMngr, flag);
                    bvs(dataMngr, 1);
                    break;
                default:
                    flag = ((bkb(i, 4, 14) == 0) ? 1 : 0);
                    bvz(dataMngr, flag);
                    bvs(dataMngr, 1);
                    break;
            }
        }
        count = 5;
        do
        {
            flag = (((bkb(i, 3, 4) != 0) && (bjz(i, 3, 4) != 0)) ? 0 : 1);
            bvz(dataMngr, flag);
            bvs(dataMngr, 1);
            count--;
        }
        while (count > 0);
        // Bits 5 and 6 of nConf 3 exclude each other here. Each slot passes 0 only when its own
        // bit is set in both blocks and the other bit is clear in the bkb block.
        flag = (((bkb(i, 3, 5) != 0) && bkb(i, 3, 6) == 0 && (bjz(i, 3, 5) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 3, 6) != 0) && bkb(i, 3, 5) == 0 && (bjz(i, 3, 6) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        // Of these four slots, the middle two (index 1 and 2) also require bmu to accept the short
        // at offset 62. The same layout recurs for bit 11 (index 3 and 4 of six), for bit 13
        // (using offset 60) and for nConf 2 bits 11 and 12.
        for (index = 0; index < 4; index++)
        {
            if (index != 1 && index != 2)
            {
                flag = (((bkb(i, 3, 10) != 0) && (bjz(i, 3, 10) != 0)) ? 0 : 1);
                bvz(dataMngr, flag);
                bvs(dataMngr, 1);
            }
            else
            {
                flag = (((bkb(i, 3, 10) != 0) && (bjz(i, 3, 10) != 0) && bmu(i, *(short*)((byte*)i + 62))) ? 0 : 1);
                bvz(dataMngr, flag);
                bvs(dataMngr, 1);
            }
        }
        for (index = 0; index < 6; index++)
        {
            if (index != 3 && index != 4)
            {
                flag = (((bkb(i, 3, 11) != 0) && (bjz(i, 3, 11) != 0)) ? 0 : 1);
                bvz(dataMngr, flag);
                bvs(dataMngr, 1);
            }
            else
            {
                flag = (((bkb(i, 3, 11) != 0) && (bjz(i, 3, 11) != 0) && bmu(i, *(short*)((byte*)i + 62))) ? 0 : 1);
                bvz(dataMngr, flag);
                bvs(dataMngr, 1);
            }
        }
        // This bvs call has no bvz before it. Like every call here it is part of the fixed
        // sequence, so it must stay in place.
        bvs(dataMngr, 1);
        flag = ((bkb(i, 3, 12) == 0) ? 1 : 0);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        count = 2;
        do
        {
            flag = ((bkb(i, 3, 19) == 0) ? 1 : 0);
            bvz(dataMngr, flag);
            bvs(dataMngr, 1);
            count--;
        }
        while (count > 0);
        for (index = 0; index < 4; index++)
        {
            if (index != 1 && index != 2)
            {
                flag = (((bkb(i, 3, 13) != 0) && (bjz(i, 3, 13) != 0)) ? 0 : 1);
                bvz(dataMngr, flag);
                bvs(dataMngr, 1);
            }
            else
            {
                flag = (((bkb(i, 3, 13) != 0) && (bjz(i, 3, 13) != 0) && bmu(i, *(short*)((byte*)i + 60))) ? 0 : 1);
                bvz(dataMngr, flag);
                bvs(dataMngr, 1);
            }
        }
        count = 2;
        do
        {
            flag = (((bkb(i, 3, 23) != 0) && (bjz(i, 3, 23) != 0)) ? 0 : 1);
            bvz(dataMngr, flag);
            bvs(dataMngr, 1);
            count--;
        }
        while (count > 0);
        flag = (((bkb(i, 3, 7) != 0) && (bjz(i, 3, 7) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 3, 15) != 0) && (bjz(i, 3, 15) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        count = 9;
        do
        {
            // Nine slots pass 1 whenever bkb(2, 10) is clear; bjz is not consulted for any nConf 2
            // slot.
            flag = ((bkb(i, 2, 10) == 0) ? 1 : 0);
            bvz(dataMngr, flag);
            bvs(dataMngr, 1);
            count--;
        }
        while (count > 0);
        for (index = 0; index < 4; index++)
        {
            if (index != 1 && index != 2)
            {
                flag = ((bkb(i, 2, 11) == 0) ? 1 : 0);
                bvz(dataMngr, flag);
                bvs(dataMngr, 1);
            }
            else
            {
                // The middle slots pass 0 only when the bit is set and bmu accepts the short at
                // offset 62. The outer slots pass 0 whenever the bit is set.
                flag = ((bkb(i, 2, 11) != 0 && bmu(i, *(short*)((byte*)i + 62))) ? 0 : 1);
                bvz(dataMngr, flag);
                bvs(dataMngr, 1);
            }
        }
        for (index = 0; index < 4; index++)
        {
            if (index != 1 && index != 2)
            {
                flag = ((bkb(i, 2, 12) == 0) ? 1 : 0);
                bvz(dataMngr, flag);
                bvs(dataMngr, 1);
            }
            else
            {
                flag = ((bkb(i, 2, 12) != 0 && bmu(i, *(short*)((byte*)i + 62))) ? 0 : 1);
                bvz(dataMngr, flag);
                bvs(dataMngr, 1);
            }
        }
        // nConf 1 entries follow the both-blocks rule one bit per slot, with bits 20, 21 and 22
        // emitted before 19.
        flag = (((bkb(i, 1, 1) != 0) && (bjz(i, 1, 1) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 1, 3) != 0) && (bjz(i, 1, 3) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 1, 4) != 0) && (bjz(i, 1, 4) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 1, 6) != 0) && (bjz(i, 1, 6) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 1, 7) != 0) && (bjz(i, 1, 7) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 1, 8) != 0) && (bjz(i, 1, 8) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 1, 9) != 0) && (bjz(i, 1, 9) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 1, 10) != 0) && (bjz(i, 1, 10) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 1, 11) != 0) && (bjz(i, 1, 11) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 1, 13) != 0) && (bjz(i, 1, 13) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 1, 14) != 0) && (bjz(i, 1, 14) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 1, 15) != 0) && (bjz(i, 1, 15) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        count = 2;
        do
        {
            flag = (((bkb(i, 1, 20) != 0) && (bjz(i, 1, 20) != 0)) ? 0 : 1);
            bvz(dataMngr, flag);
            bvs(dataMngr, 1);
            count--;
        }
        while (count > 0);
        flag = (((bkb(i, 1, 21) != 0) && (bjz(i, 1, 21) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 1, 22) != 0) && (bjz(i, 1, 22) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        flag = (((bkb(i, 1, 19) != 0) && (bjz(i, 1, 19) != 0)) ? 0 : 1);
        bvz(dataMngr, flag);
        bvs(dataMngr, 1);
        // Twenty-one slots have the flag fixed at 0, and then two bvs calls without bvz close the
        // sequence.
        count = 21;
        do
        {
            bvz(dataMngr, 0);
            bvs(dataMngr, 1);
            count--;
        }
        while (count > 0);
        bvs(dataMngr, 1);
        bvs(dataMngr, 1);
    }

    internal static void blp(CObject5575_180* i, CDataManager* dataMngr)
    {
        // Sets or clears bits 1..33 of the block at offset 68 from successive bvu results, where
        // any nonzero value means set; bit 0 is never touched. blq sends the same bits out through
        // bwa in the same order, each followed by bvs(dataMngr, 1).
        int nBit = 1;
        while (nBit <= 33)
        {
            blc(i, nBit, bvu(dataMngr));
            nBit++;
        }
    }

    internal static void blq(CObject5575_180* i, CDataManager* dataMngr)
    {
        int nBit = 1;
        while (nBit <= 33)
        {
            bwa(dataMngr, bld(i, nBit));
            bvs(dataMngr, 1);
            nBit++;
        }
    }

    internal static void blr(CObject5575_180* i, CDataManager* dataMngr)
    {
        // The remaining pairs repeat the blp/blq pattern: 31 bits at offset 73, 12 at 78, 2 at 80
        // and 12 at 81. Each pair covers the same bits on both sides, in the same order.
        int nBit = 1;
        while (nBit <= 31)
        {
            ble(i, nBit, bvu(dataMngr));
            nBit++;
        }
    }

    internal static void bls(CObject5575_180* i, CDataManager* dataMngr)
    {
        int nBit = 1;
        while (nBit <= 31)
        {
            bwa(dataMngr, blf(i, nBit));
            bvs(dataMngr, 1);
            nBit++;
        }
    }

    internal static void blt(CObject5575_180* i, CDataManager* dataMngr)
    {
        // Bits 1..12 span bytes 78 and 79; bit 8 is the first one in byte 79.
        int nBit = 1;
        while (nBit <= 12)
        {
            blg(i, nBit, bvu(dataMngr));
            nBit++;
        }
    }

    internal static void blu(CObject5575_180* i, CDataManager* dataMngr)
    {
        int nBit = 1;
        while (nBit <= 12)
        {
            bwa(dataMngr, blh(i, nBit));
            bvs(dataMngr, 1);
            nBit++;
        }
    }

    internal static void blv(CObject5575_180* i, CDataManager* dataMngr)
    {
        // Only bits 1 and 2 are used, both in the single byte at offset 80.
        int nBit = 1;
        while (nBit <= 2)
        {
            bli(i, nBit, bvu(dataMngr));
            nBit++;
        }
    }

    internal static void blw(CObject5575_180* i, CDataManager* dataMngr)
    {
        int nBit = 1;
        while (nBit <= 2)
        {
            bwa(dataMngr, blj(i, nBit));
            bvs(dataMngr, 1);
            nBit++;
        }
    }

    internal static void blx(CObject5575_180* i, CDataManager* dataMngr)
    {
        // Bits 1..12 span bytes 81 and 82 at the end of the fixed blocks.
        int nBit = 1;
        while (nBit <= 12)
        {
            blk(i, nBit, bvu(dataMngr));
            nBit++;
        }
    }

    internal static void bly(CObject5575_180* i, CDataManager* dataMngr)
    {
        int nBit = 1;
        while (nBit <= 12)
        {
            bwa(dataMngr, bll(i, nBit));
            bvs(dataMngr, 1);
            nBit++;
        }
    }
}
