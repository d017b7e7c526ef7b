/*
 * Classifies an integer code, named anlage, by its tens part (anlage / 10) and its last digit, and
 * combines those classes with stored flag bits for two object layouts, CObject5576_160 and
 * CObject5576_170. bts chooses one of these predicates by index. It reads the code as a short at
 * byte offset 52 and, in most cases, pairs the result with a TestBit check on flag bytes at
 * offsets 37 to 46. bvw, bvx and bvy test, clear and set single bits in a byte array, and every
 * field accessor below goes through them at a fixed byte offset. buh clears bits of configuration
 * block 0 according to bzl results. The by* routines either fill bit fields from crt or pass bits
 * and derived flags to crz, each followed by crr(dataMngr, 1), so each loop's count and order
 * fixes the data layout.
 */
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// True for tens 1 through 11 except the code 19. The digit is the remainder, so 45 gives tens
    /// 4, digit 5 and true, 19 gives false, and 120 (tens 12) gives false. The pointer i is not
    /// read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btb(CObject5576_160* i, int anlage)
    {
        int type = anlage / 10;
        int digit = anlage - type * 10;
        return type >= 1 && type <= 11 && (type != 1 || digit != 9);
    }

    /// <summary>
    /// True for tens 3 except 35, and for tens 4 or 10 with any digit: 31 is true, 35 false, 47
    /// true, 105 true and 50 false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btc(CObject5576_160* i, int anlage)
    {
        int type = anlage / 10;
        if (type == 3)
        {
            return anlage - type * 10 != 5;
        }

        return type == 4 || type == 10;
    }

    /// <summary>
    /// False when the last digit is 0, except in tens 2 and 11, so 20 and 110 stay true. Also false
    /// for 35. Everything else is true, including one-digit codes such as 7.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btd(CObject5576_160* i, int anlage)
    {
        int type = anlage / 10;
        int digit = anlage - type * 10;
        return !((digit == 0 && type != 11 && type != 2) || (type == 3 && digit == 5));
    }

    /// <summary>
    /// Even nonzero last digits give true except for 114. Odd digits and 0 give true only for 19
    /// and 119. So 42 is true, 43 false, 114 false and 119 true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bte(CObject5576_160* i, int anlage)
    {
        int type = anlage / 10;
        int digit = anlage - type * 10;
        if (digit != 0 && digit % 2 == 0)
        {
            return type != 11 || digit != 4;
        }

        return (type == 1 || type == 11) && digit == 9;
    }

    /// <summary>
    /// True for the whole tens 7, 8 and 11, plus the single code 19. btu repeats this exact test.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btf(CObject5576_160* i, int anlage)
    {
        int type = anlage / 10;
        switch (type)
        {
            case 7:
            case 8:
            case 11:
                return true;
            default:
                return type == 1 && anlage - type * 10 == 9;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btg(CObject5576_160* i, int anlage)
    {
        return anlage == 20;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bth(CObject5576_160* i, int anlage)
    {
        return mitZP(anlage);
    }

    /// <summary>
    /// A last digit of 3 or 4 is enough in any tens, including the one-digit codes 3 and 4. Within
    /// tens 1, the digits 7 and 8 (17 and 18) also count.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bti(CObject5576_160* i, int anlage)
    {
        int type = anlage / 10;
        int digit = anlage - type * 10;
        if (digit == 3 || digit == 4)
        {
            return true;
        }

        return type == 1 && (digit == 7 || digit == 8);
    }

    /// <summary>
    /// True for the whole tens 3 and 7, plus 15 through 19 from tens 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btj(CObject5576_160* i, int anlage)
    {
        int type = anlage / 10;
        switch (type)
        {
            case 3:
            case 7:
                return true;
            default:
                return type == 1 && anlage - type * 10 >= 5;
        }
    }

    /// <summary>
    /// Same as btc without tens 10, so 105 is false here but true in btc.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btk(CObject5576_160* i, int anlage)
    {
        int type = anlage / 10;
        if (type == 3)
        {
            return anlage - type * 10 != 5;
        }

        return type == 4;
    }

    /// <summary>
    /// Ranges by tens: 15-18, all of the 20s, 31-39 except 35, 41-44, and all of the 70s and 80s.
    /// 30 and 40 fail on digit &gt;= 1, and any other tens is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btl(CObject5576_160* i, int anlage)
    {
        int type = anlage / 10;
        int digit = anlage - type * 10;
        switch (type)
        {
            case 1:
                return digit >= 5 && digit != 9;
            case 2:
                return true;
            case 3:
                return digit >= 1 && digit != 5;
            case 4:
                return digit >= 1 && digit < 5;
            case 7:
            case 8:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// True for all of the 20s, 41-44 and all of the 80s.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btm(CObject5576_160* i, int anlage)
    {
        int type = anlage / 10;
        int digit = anlage - type * 10;
        if (type == 2)
        {
            return true;
        }

        if (type == 4)
        {
            return digit >= 1 && digit < 5;
        }

        return type == 8;
    }

    /// <summary>
    /// True only for 110 and 113.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btn(CObject5576_160* i, int anlage)
    {
        int type = anlage / 10;
        int digit = anlage - type * 10;
        return type == 11 && (digit == 0 || digit == 3);
    }

    /// <summary>
    /// True only for 16, 18, 72, 82, 111, 112 and 114. Tens 1 returns early, so no other code in
    /// the teens reaches the later checks.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bto(CObject5576_160* i, int anlage)
    {
        int type = anlage / 10;
        int digit = anlage - type * 10;
        if (type == 1)
        {
            return digit == 6 || digit == 8;
        }

        if ((type == 7 || type == 8) && digit == 2)
        {
            return true;
        }

        return type == 11 && (digit == 1 || digit == 2 || digit == 4);
    }

    /// <summary>
    /// Same as btr plus the single code 45.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btp(CObject5576_160* i, int anlage)
    {
        int type = anlage / 10;
        int digit = anlage - type * 10;
        return anlage == 45 || ((type == 1 || type == 11) && digit == 9);
    }

    /// <summary>
    /// btl minus the btj codes that btc rejects. Trace: 31 passes btl, is in btj and btc accepts
    /// it, so true. 15 passes btl and btj but btc rejects it, so false. 25 passes btl and is
    /// outside btj, so true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btq(CObject5576_160* i, int anlage)
    {
        return btl(i, anlage) && (!btj(i, anlage) || btc(i, anlage));
    }

    /// <summary>
    /// True only for 19 and 119.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btr(CObject5576_160* i, int anlage)
    {
        int type = anlage / 10;
        int digit = anlage - type * 10;
        return (type == 1 || type == 11) && digit == 9;
    }

    /// <summary>
    /// Maps a flag index to a predicate on the code at offset 52. Most cases AND it with a TestBit
    /// result on a flag byte group: offset 46 with btb, 43 with btc, 40 with btd or btf, and 37
    /// with bti. Returns 1 or 0 as a byte. Indices not handled, such as 12, 13 or 15 and above,
    /// give 0.
    /// </summary>
    internal static byte bts(CObject5576_160* i, byte nIndex)
    {
        if (nIndex == 0)
        {
            return btb(i, *(short*)((nint)i + 52)) && TestBit(i, 2, (byte*)((nint)i + 46)) != 0 ? (byte)1 : (byte)0;
        }

        if (nIndex == 1)
        {
            return btc(i, *(short*)((nint)i + 52)) && TestBit(i, 2, (byte*)((nint)i + 43)) != 0 ? (byte)1 : (byte)0;
        }

        if (nIndex == 5)
        {
            return btc(i, *(short*)((nint)i + 52)) && TestBit(i, 1, (byte*)((nint)i + 43)) != 0 ? (byte)1 : (byte)0;
        }

        if (nIndex == 2)
        {
            return btd(i, *(short*)((nint)i + 52)) && TestBit(i, 1, (byte*)((nint)i + 40)) != 0 ? (byte)1 : (byte)0;
        }

        if (nIndex == 3)
        {
            return btd(i, *(short*)((nint)i + 52)) && TestBit(i, 2, (byte*)((nint)i + 40)) != 0 ? (byte)1 : (byte)0;
        }

        // Unlike the other cases this one is an OR, so a bti code gives 1 even when bit 11 at
        // offset 37 is clear.
        if (nIndex == 14)
        {
            return bti(i, *(short*)((nint)i + 52)) || TestBit(i, 11, (byte*)((nint)i + 37)) != 0 ? (byte)1 : (byte)0;
        }

        if (nIndex == 10)
        {
            return btb(i, *(short*)((nint)i + 52)) && TestBit(i, 3, (byte*)((nint)i + 46)) != 0 ? (byte)1 : (byte)0;
        }

        // Either source can produce index 11: a btc code with bit 3 at offset 43, or else a btf
        // code with bit 3 at offset 40.
        if (nIndex == 11)
        {
            short plant = *(short*)((nint)i + 52);
            if (btc(i, plant) && TestBit(i, 3, (byte*)((nint)i + 43)) != 0)
            {
                return 1;
            }

            return btf(i, plant) && TestBit(i, 3, (byte*)((nint)i + 40)) != 0 ? (byte)1 : (byte)0;
        }

        // Indices 6, 7 and 8 depend on the code alone, with no flag bit.
        if (nIndex == 6)
        {
            return btb(i, *(short*)((nint)i + 52)) ? (byte)1 : (byte)0;
        }

        if (nIndex == 7)
        {
            // The btn codes 110 and 113 lie inside btf, and btc rejects all of tens 11, so both
            // give 0 here.
            short plant = *(short*)((nint)i + 52);
            return btc(i, plant) || (btf(i, plant) && !btn(i, plant)) ? (byte)1 : (byte)0;
        }

        if (nIndex == 8)
        {
            return bti(i, *(short*)((nint)i + 52)) ? (byte)1 : (byte)0;
        }

        if (nIndex == 4)
        {
            return btb(i, *(short*)((nint)i + 52)) && TestBit(i, 1, (byte*)((nint)i + 46)) != 0 ? (byte)1 : (byte)0;
        }

        // This final check for index 9 also catches every unmatched index and returns 0 for it.
        return nIndex == 9 && btd(i, *(short*)((nint)i + 52)) && TestBit(i, 5, (byte*)((nint)i + 40)) != 0 ? (byte)1 : (byte)0;
    }

    /// <summary>
    /// True for the whole tens 3, 4 and 10, without btc's exclusion of 35.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btt(CObject5576_160* i, int anlage)
    {
        int type = anlage / 10;
        return type == 3 || type == 4 || type == 10;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btu(CObject5576_160* i, int anlage)
    {
        int type = anlage / 10;
        switch (type)
        {
            case 7:
            case 8:
            case 11:
                return true;
            default:
                return type == 1 && anlage - type * 10 == 9;
        }
    }

    /// <summary>
    /// Every check from btv through btz requires bqi(i, 3, 0) to be zero, and &amp;&amp; evaluates
    /// it last, only after the other terms pass. Here the code matters only through btl in the
    /// third alternative.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btv(CObject5576_160* i, int anlage)
    {
        return (bqi(i, 4, 3) != 0 || bqi(i, 4, 20) != 0 || (bqi(i, 6, 3) != 0 && btl(i, anlage)))
            && bqi(i, 3, 0) == 0;
    }

    /// <summary>
    /// Needs bits 3 and 2 of group 6 with bit 11 clear. bty is the same test without bit 2. anlage
    /// is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btw(CObject5576_160* i, int anlage)
    {
        return bqi(i, 6, 3) != 0 && bqi(i, 6, 2) != 0 && bqi(i, 6, 11) == 0 && bqi(i, 3, 0) == 0;
    }

    /// <summary>
    /// Group 5 counterpart of btw, except that bit 2 may come from group 6 or from group 5.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btx(CObject5576_160* i, int anlage)
    {
        return bqi(i, 5, 3) != 0
            && (bqi(i, 6, 2) != 0 || bqi(i, 5, 2) != 0)
            && bqi(i, 5, 11) == 0
            && bqi(i, 3, 0) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bty(CObject5576_160* i, int anlage)
    {
        return bqi(i, 6, 3) != 0 && bqi(i, 6, 11) == 0 && bqi(i, 3, 0) == 0;
    }

    /// <summary>
    /// Group 5 counterpart of bty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool btz(CObject5576_160* i, int anlage)
    {
        return bqi(i, 5, 3) != 0 && bqi(i, 5, 11) == 0 && bqi(i, 3, 0) == 0;
    }

    /// <summary>
    /// Clears bits of configuration block 0 (bytes from offset 28, via bwa) for each bzl index that
    /// returns nonzero. It never sets a bit. Indices 0-5 map to bits 1-6 and indices 6-11 map to
    /// bits 8-13, which leaves bit 7 untouched. Indices 12-14 map to bits 15-17 with extra
    /// conditions.
    /// </summary>
    internal static void buh(CObject5576_170* i)
    {
        if (bzl(i, 0) != 0)
        {
            bwa(i, 0, 1, 0);
        }

        if (bzl(i, 1) != 0)
        {
            bwa(i, 0, 2, 0);
        }

        if (bzl(i, 2) != 0)
        {
            bwa(i, 0, 3, 0);
        }

        if (bzl(i, 3) != 0)
        {
            bwa(i, 0, 4, 0);
        }

        if (bzl(i, 4) != 0)
        {
            bwa(i, 0, 5, 0);
        }

        if (bzl(i, 5) != 0)
        {
            bwa(i, 0, 6, 0);
        }

        if (bzl(i, 6) != 0)
        {
            bwa(i, 0, 8, 0);
        }

        if (bzl(i, 7) != 0)
        {
            bwa(i, 0, 9, 0);
        }

        if (bzl(i, 8) != 0)
        {
            bwa(i, 0, 10, 0);
        }

        if (bzl(i, 9) != 0)
        {
            bwa(i, 0, 11, 0);
        }

        if (bzl(i, 10) != 0)
        {
            bwa(i, 0, 12, 0);
        }

        if (bzl(i, 11) != 0)
        {
            bwa(i, 0, 13, 0);
        }

        // Offset 46 is block 6 of the same array (6 * 3 + 28), so this test equals bwb(i, 6, 14).
        // Offset 43 below is block 5, and offset 40 is block 4.
        if (bzl(i, 12) != 0 || bvw(i, 14, (byte*)((nint)i + 46)) != 0)
        {
            bwa(i, 0, 15, 0);
        }

        if (bzl(i, 13) != 0 || bvw(i, 14, (byte*)((nint)i + 43)) != 0)
        {
            bwa(i, 0, 16, 0);
        }

        // Bit 17 is cleared by any of these: bzl index 14, bit 16 or 17 of block 6, bit 14 of
        // block 4 while the start and stop times are equal, or a nonzero g_intExtKurzAdap_170.
        byte* xconf = (byte*)((nint)i + 46);
        if (bzl(i, 14) != 0
            || bvw(i, 16, xconf) != 0
            || bvw(i, 17, xconf) != 0
            || (bvw(i, 14, (byte*)((nint)i + 40)) != 0 && g_intStartZeit_170 == g_intStopZeit_170)
            || g_intExtKurzAdap_170 != 0)
        {
            bwa(i, 0, 17, 0);
        }
    }

    /// <summary>
    /// Bit nr lives in byte nr &gt;&gt; 3 at position nr % 8, so for nr = 14 that is byte 1 with
    /// mask 0x40. Returns 1 only when that bit is set. Because nr is a byte, the index never
    /// exceeds 31.
    /// </summary>
    internal static int bvw(CObject5576_170* i, byte nr, byte* xconf)
    {
        byte bit = (byte)(nr % 8);
        byte index = (byte)(nr >> 3);
        byte mask = 1;
        // Builds 1 << bit by repeated shifting. bit is at most 7, so the mask fits in a byte.
        while (bit > 0)
        {
            bit--;
            mask <<= 1;
        }

        return (xconf[index] & mask) == mask ? 1 : 0;
    }

    /// <summary>
    /// Clears the same bit that bvw tests and leaves the other bits of that byte unchanged.
    /// </summary>
    internal static void bvx(CObject5576_170* i, byte nr, byte* xconf)
    {
        byte bit = (byte)(nr % 8);
        byte index = (byte)(nr >> 3);
        byte mask = 1;
        while (bit > 0)
        {
            bit--;
            mask <<= 1;
        }

        xconf[index] = (byte)(xconf[index] & ~mask);
    }

    /// <summary>
    /// Sets the bit and leaves the others unchanged, so setting a bit that is already set has no
    /// effect.
    /// </summary>
    internal static void bvy(CObject5576_170* i, byte nr, byte* xconf)
    {
        byte bit = (byte)(nr % 8);
        byte index = (byte)(nr >> 3);
        byte mask = 1;
        while (bit > 0)
        {
            bit--;
            mask <<= 1;
        }

        xconf[index] = (byte)(xconf[index] | mask);
    }

    /// <summary>
    /// Blocks are three bytes wide, so bits 0-23 of block nConf stay inside it. This array starts
    /// at offset 4, so block 2 begins at offset 10.
    /// </summary>
    internal static int bvz(CObject5576_170* i, int nConf, int nBit)
    {
        return bvw(i, (byte)nBit, (byte*)((nint)i + nConf * 3 + 4));
    }

    /// <summary>
    /// Second array of three-byte blocks, starting at offset 28: block 0 is at offset 28 and block
    /// 6 at offset 46. A nonzero bSet sets the bit, and zero clears it.
    /// </summary>
    internal static void bwa(CObject5576_170* i, int nConf, int nBit, int bSet)
    {
        if (bSet != 0)
            bvy(i, (byte)nBit, (byte*)((nint)i + nConf * 3 + 28));
        else
            bvx(i, (byte)nBit, (byte*)((nint)i + nConf * 3 + 28));
    }

    internal static int bwb(CObject5576_170* i, int nConf, int nBit)
    {
        return bvw(i, (byte)nBit, (byte*)((nint)i + nConf * 3 + 28));
    }

    /// <summary>
    /// Each single-field accessor below uses a fixed base offset: 88, 93, 98, 100 or 101.
    /// </summary>
    internal static void bxs(CObject5576_170* i, int nBit, int bSet)
    {
        if (bSet != 0)
            bvy(i, (byte)nBit, (byte*)((nint)i + 88));
        else
            bvx(i, (byte)nBit, (byte*)((nint)i + 88));
    }

    internal static int bxt(CObject5576_170* i, int nBit)
    {
        return bvw(i, (byte)nBit, (byte*)((nint)i + 88));
    }

    internal static void bxu(CObject5576_170* i, int nBit, int bSet)
    {
        if (bSet != 0)
            bvy(i, (byte)nBit, (byte*)((nint)i + 93));
        else
            bvx(i, (byte)nBit, (byte*)((nint)i + 93));
    }

    internal static int bxv(CObject5576_170* i, int nBit)
    {
        return bvw(i, (byte)nBit, (byte*)((nint)i + 93));
    }

    internal static void bxw(CObject5576_170* i, int nBit, int bSet)
    {
        if (bSet != 0)
            bvy(i, (byte)nBit, (byte*)((nint)i + 98));
        else
            bvx(i, (byte)nBit, (byte*)((nint)i + 98));
    }

    internal static int bxx(CObject5576_170* i, int nBit)
    {
        return bvw(i, (byte)nBit, (byte*)((nint)i + 98));
    }

    internal static void bxy(CObject5576_170* i, int nBit, int bSet)
    {
        if (bSet != 0)
            bvy(i, (byte)nBit, (byte*)((nint)i + 100));
        else
            bvx(i, (byte)nBit, (byte*)((nint)i + 100));
    }

    internal static int bxz(CObject5576_170* i, int nBit)
    {
        return bvw(i, (byte)nBit, (byte*)((nint)i + 100));
    }

    internal static void bya(CObject5576_170* i, int nBit, int bSet)
    {
        if (bSet != 0)
            bvy(i, (byte)nBit, (byte*)((nint)i + 101));
        else
            bvx(i, (byte)nBit, (byte*)((nint)i + 101));
    }

    internal static int byb(CObject5576_170* i, int nBit)
    {
        return bvw(i, (byte)nBit, (byte*)((nint)i + 101));
    }

    /// <summary>
    /// Fills bits 1 through 33 of the field at offset 88 from successive crt results. Bit 33 is bit
    /// 1 of byte 4, so bytes 88 to 92 are touched, and bit 0 is never written. byg emits the same
    /// bits in the same order.
    /// </summary>
    internal static void byf(CObject5576_170* i, CDataManager* dataMngr)
    {
        int value = 1;
        do
        {
            bxs(i, value, crt(dataMngr));
            value++;
        } while (value <= 33);
    }

    /// <summary>
    /// Each bit goes to crz as 0 or 1 and is followed by crr(dataMngr, 1), in bit order 1 to 33,
    /// matching byf.
    /// </summary>
    internal static void byg(CObject5576_170* i, CDataManager* dataMngr)
    {
        int value = 1;
        do
        {
            crz(dataMngr, bxt(i, value));
            crr(dataMngr, 1);
            value++;
        } while (value <= 33);
    }

    /// <summary>
    /// Bits 1 to 31 at offset 93 span bytes 93 to 96, ending before the field at 98.
    /// </summary>
    internal static void byh(CObject5576_170* i, CDataManager* dataMngr)
    {
        int value = 1;
        do
        {
            bxu(i, value, crt(dataMngr));
            value++;
        } while (value <= 31);
    }

    internal static void byi(CObject5576_170* i, CDataManager* dataMngr)
    {
        int value = 1;
        do
        {
            crz(dataMngr, bxv(i, value));
            crr(dataMngr, 1);
            value++;
        } while (value <= 31);
    }

    /// <summary>
    /// Bits 1 to 12 at offset 98 use bytes 98 and 99, ending before offset 100.
    /// </summary>
    internal static void byj(CObject5576_170* i, CDataManager* dataMngr)
    {
        int value = 1;
        do
        {
            bxw(i, value, crt(dataMngr));
            value++;
        } while (value <= 12);
    }

    internal static void byk(CObject5576_170* i, CDataManager* dataMngr)
    {
        int value = 1;
        do
        {
            crz(dataMngr, bxx(i, value));
            crr(dataMngr, 1);
            value++;
        } while (value <= 12);
    }

    /// <summary>
    /// Only bits 1 and 2, both in the byte at offset 100.
    /// </summary>
    internal static void byl(CObject5576_170* i, CDataManager* dataMngr)
    {
        int value = 1;
        do
        {
            bxy(i, value, crt(dataMngr));
            value++;
        } while (value <= 2);
    }

    internal static void bym(CObject5576_170* i, CDataManager* dataMngr)
    {
        int value = 1;
        do
        {
            crz(dataMngr, bxz(i, value));
            crr(dataMngr, 1);
            value++;
        } while (value <= 2);
    }

    /// <summary>
    /// Bits 1 to 12 at offset 101 use bytes 101 and 102.
    /// </summary>
    internal static void byn(CObject5576_170* i, CDataManager* dataMngr)
    {
        int value = 1;
        do
        {
            bya(i, value, crt(dataMngr));
            value++;
        } while (value <= 12);
    }

    internal static void byo(CObject5576_170* i, CDataManager* dataMngr)
    {
        int value = 1;
        do
        {
            crz(dataMngr, byb(i, value));
            crr(dataMngr, 1);
            value++;
        } while (value <= 12);
    }

    /// <summary>
    /// Emits three nested flags from block 6 and the short at offset 54. The first is bit 2 or bit
    /// 3 set, the second is bit 2 with a value of 2 or 3, and the third is bit 2 with a value of 3.
    /// Each implies the one before it: bit 2 with value 3 gives 1, 1, 1, value 2 gives 1, 1, 0, and
    /// bit 3 alone gives 1, 0, 0.
    /// </summary>
    internal static void byp(CObject5576_170* i, CDataManager* dataMngr)
    {
        int value;
        if (bwb(i, 6, 3) == 0 && bwb(i, 6, 2) == 0)
        {
            value = 0;
        }
        else
        {
            value = 1;
        }

        crz(dataMngr, value);
        crr(dataMngr, 1);
        int value2 = 0;
        if (bwb(i, 6, 2) != 0)
        {
            short mode = *(short*)((nint)i + 54);
            if (mode == 2 || mode == 3)
            {
                value2 = 1;
            }
        }

        crz(dataMngr, value2);
        crr(dataMngr, 1);
        int value3;
        if (bwb(i, 6, 2) != 0 && *(short*)((nint)i + 54) == 3)
        {
            value3 = 1;
        }
        else
        {
            value3 = 0;
        }

        crz(dataMngr, value3);
        crr(dataMngr, 1);
    }

    /// <summary>
    /// Emits 25 values in a fixed order, each followed by crr(dataMngr, 1). Positions 3, 16 and 22
    /// are constant zeros, and bzl indices 6, 7, 10, 11 and 16 each appear twice. Reordering or
    /// dropping any line shifts every later value.
    /// </summary>
    internal static void byq(CObject5576_170* i, CDataManager* dataMngr)
    {
        crz(dataMngr, bzl(i, 0));
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 1));
        crr(dataMngr, 1);
        crz(dataMngr, 0);
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 6));
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 7));
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 8));
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 9));
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 10));
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 11));
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 16));
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 4));
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 5));
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 15));
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 12));
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 13));
        crr(dataMngr, 1);
        crz(dataMngr, 0);
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 2));
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 3));
        crr(dataMngr, 1);
        int value;
        // Position 19 combines bzl index 14 with bzb applied to the code at offset 52.
        if (bzl(i, 14) != 0 && bzb(i, *(short*)((nint)i + 52)))
        {
            value = 1;
        }
        else
        {
            value = 0;
        }

        crz(dataMngr, value);
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 6));
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 7));
        crr(dataMngr, 1);
        crz(dataMngr, 0);
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 10));
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 11));
        crr(dataMngr, 1);
        crz(dataMngr, bzl(i, 16));
        crr(dataMngr, 1);
    }

    /// <summary>
    /// byt runs on the code at offset 52 before the ints at offsets 104, 108, 112 and 116 are read.
    /// Each of these four fields gets two pairs of values. crr(dataMngr, 1) is always called four
    /// times per field, but crz is called only when the field is nonzero.
    /// </summary>
    internal static void byr(CObject5576_170* i, CDataManager* dataMngr)
    {
        byt(i, *(short*)((nint)i + 52));
        int conf6Bit5 = bwb(i, 6, 5);
        uint count1 = 2u;
        do
        {
            if (*(int*)((nint)i + 104) != 0)
            {
                // Each pair is the inverse of block 6 bit 5 followed by the bit itself. With the
                // field nonzero and the bit clear, the sequence is 1, 0, 1, 0.
                int value = ((conf6Bit5 == 0) ? 1 : 0);
                crz(dataMngr, value);
            }

            crr(dataMngr, 1);
            if (*(int*)((nint)i + 104) != 0)
            {
                crz(dataMngr, conf6Bit5);
            }

            crr(dataMngr, 1);
            count1--;
        } while (count1 > 0);

        uint count2 = 2u;
        do
        {
            if (*(int*)((nint)i + 108) != 0)
            {
                int value2 = ((conf6Bit5 == 0) ? 1 : 0);
                crz(dataMngr, value2);
            }

            crr(dataMngr, 1);
            if (*(int*)((nint)i + 108) != 0)
            {
                crz(dataMngr, conf6Bit5);
            }

            crr(dataMngr, 1);
            count2--;
        } while (count2 > 0);

        // The fields at 112 and 116 use block 5 bit 5 instead of block 6.
        int conf5Bit5 = bwb(i, 5, 5);
        uint count3 = 2u;
        do
        {
            if (*(int*)((nint)i + 112) != 0)
            {
                int value3 = ((conf5Bit5 == 0) ? 1 : 0);
                crz(dataMngr, value3);
            }

            crr(dataMngr, 1);
            if (*(int*)((nint)i + 112) != 0)
            {
                crz(dataMngr, conf5Bit5);
            }

            crr(dataMngr, 1);
            count3--;
        } while (count3 > 0);

        uint count4 = 2u;
        do
        {
            if (*(int*)((nint)i + 116) != 0)
            {
                int value4 = ((conf5Bit5 == 0) ? 1 : 0);
                crz(dataMngr, value4);
            }

            crr(dataMngr, 1);
            if (*(int*)((nint)i + 116) != 0)
            {
                crz(dataMngr, conf5Bit5);
            }

            crr(dataMngr, 1);
            count4--;
        } while (count4 > 0);
    }

    /// <summary>
    /// After byt, emits the ints at offsets 104, 112, 120, 136 and 124 in three groups. The bare
    /// crr calls (with 1 and with 5) run with no crz between them, so these gaps are part of the
    /// layout. The third group replaces 104 with 136 and adds 124 and a tariff flag.
    /// </summary>
    internal static void bys(CObject5576_170* i, CDataManager* dataMngr)
    {
        byt(i, *(short*)((nint)i + 52));
        crz(dataMngr, *(int*)((nint)i + 104));
        crr(dataMngr, 1);
        crz(dataMngr, *(int*)((nint)i + 112));
        crr(dataMngr, 1);
        crr(dataMngr, 1);
        crz(dataMngr, *(int*)((nint)i + 120));
        crr(dataMngr, 1);
        crr(dataMngr, 5);
        crz(dataMngr, *(int*)((nint)i + 104));
        crr(dataMngr, 1);
        crz(dataMngr, *(int*)((nint)i + 112));
        crr(dataMngr, 1);
        crr(dataMngr, 1);
        crz(dataMngr, *(int*)((nint)i + 120));
        crr(dataMngr, 1);
        crr(dataMngr, 5);
        crz(dataMngr, *(int*)((nint)i + 136));
        crr(dataMngr, 1);
        crz(dataMngr, *(int*)((nint)i + 112));
        crr(dataMngr, 1);
        crr(dataMngr, 1);
        crz(dataMngr, *(int*)((nint)i + 120));
        crr(dataMngr, 1);
        crz(dataMngr, *(int*)((nint)i + 124));
        crr(dataMngr, 1);
        // g_intTarifUmSchaltung_170 is reduced to 0 or 1, so any nonzero value emits 1.
        int value;
        if (g_intTarifUmSchaltung_170 == 0)
        {
            value = 0;
        }
        else
        {
            value = 1;
        }

        crz(dataMngr, value);
        crr(dataMngr, 1);
    }

    /// <summary>
    /// Same test as btb, for the CObject5576_170 layout. byv and byw likewise repeat btc and btd.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool byu(CObject5576_170* i, int anlage)
    {
        int type = anlage / 10;
        int digit = anlage - type * 10;
        return type >= 1 && type <= 11 && (type != 1 || digit != 9);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool byv(CObject5576_170* i, int anlage)
    {
        int type = anlage / 10;
        if (type == 3)
        {
            return anlage - type * 10 != 5;
        }

        return type == 4 || type == 10;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool byw(CObject5576_170* i, int anlage)
    {
        int type = anlage / 10;
        int digit = anlage - type * 10;
        return !((digit == 0 && type != 11 && type != 2) || (type == 3 && digit == 5));
    }
}
