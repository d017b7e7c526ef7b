/*
 * Packs and unpacks single-bit flags in byte arrays held at fixed byte offsets inside a raw struct
 * pointer, and derives yes/no answers from those flags and from an integer code. cmo, cmp and cmq
 * are the bit primitives; every other accessor here reaches them with a different base offset, and
 * cms/cmt treat the region at offset 32 as 3-byte groups selected by nConf. The cpu–cqf pairs walk
 * a bit field in ascending bit order, setting each bit from one dfu result or passing its value to
 * dgb followed by dfs(dataMngr, 1). The cqh–cqj writers emit fixed sequences of derived values the
 * same way, and the cql–cqx predicates split the code into its tens and units digits.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns 1 when the test chosen by nIndex passes, otherwise 0; indices with no branch (12, 13
    /// and anything above 16) fall through to 0. Most branches pair a check on the short at offset
    /// 52 with a cfc bit test on one of the byte groups at offsets 37, 40, 43, 46 or 49, which sit
    /// 3 bytes apart.
    /// </summary>
    internal static unsafe byte cjr(CObject5579_170* i, byte nIndex)
    {
        if (nIndex == 0)
        {
            if (ciz(i, *(short*)((byte*)i + 52)) && cfc(i, 2, (byte*)i + 46) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 1)
        {
            if (cja(i, *(short*)((byte*)i + 52)) && cfc(i, 2, (byte*)i + 43) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 5)
        {
            if (cja(i, *(short*)((byte*)i + 52)) && cfc(i, 1, (byte*)i + 43) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 2)
        {
            if (cjc(i, *(short*)((byte*)i + 52)) && cfc(i, 1, (byte*)i + 40) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 3)
        {
            if (cjc(i, *(short*)((byte*)i + 52)) && cfc(i, 2, (byte*)i + 40) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 14)
        {
            // Unlike the other branches this one uses OR, so either the short-based check or bit
            // 11 of the group at offset 37 is enough on its own.
            if (cjh(i, *(short*)((byte*)i + 52)) || cfc(i, 11, (byte*)i + 37) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 10)
        {
            if (ciz(i, *(short*)((byte*)i + 52)) && cfc(i, 3, (byte*)i + 46) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 11)
        {
            // Index 11 has two independent chances: a cja hit with bit 3 at offset 43, or a cje
            // hit with bit 3 at offset 40; failing the first does not stop the second.
            short num = *(short*)((byte*)i + 52);
            if (cja(i, num))
            {
                if (cfc(i, 3, (byte*)i + 43) != 0)
                {
                    return 1;
                }
            }
            if (cje(i, num))
            {
                if (cfc(i, 3, (byte*)i + 40) != 0)
                {
                    return 1;
                }
            }
        }
        else if (nIndex == 6)
        {
            if (ciz(i, *(short*)((byte*)i + 52)))
            {
                return 1;
            }
        }
        else if (nIndex == 7)
        {
            // Index 7 succeeds outright on cja; otherwise it needs cje to hold while cjm does not.
            short num2 = *(short*)((byte*)i + 52);
            if (cja(i, num2))
            {
                return 1;
            }
            if (cje(i, num2))
            {
                if (!cjm(i, num2))
                {
                    return 1;
                }
            }
        }
        else if (nIndex == 8)
        {
            // Index 8 has no cfc test: either cjh or cjb alone gives 1.
            short num3 = *(short*)((byte*)i + 52);
            if (cjh(i, num3))
            {
                return 1;
            }
            if (cjb(i, num3))
            {
                return 1;
            }
        }
        else if (nIndex == 4)
        {
            if (ciz(i, *(short*)((byte*)i + 52)) && cfc(i, 1, (byte*)i + 46) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 15)
        {
            if (cjb(i, *(short*)((byte*)i + 52)) && cfc(i, 1, (byte*)i + 49) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 16)
        {
            if (cjb(i, *(short*)((byte*)i + 52)) && cfc(i, 3, (byte*)i + 49) != 0)
            {
                return 1;
            }
        }
        else if (nIndex == 9)
        {
            if (cjc(i, *(short*)((byte*)i + 52)) && cfc(i, 5, (byte*)i + 40) != 0)
            {
                return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// True when bit 3 or bit 20 of group 4 is set, or when bit 3 of group 6 is set and cjk accepts
    /// anlage, and in every case only while bit 0 of group 3 is clear. Each predicate down to cjy
    /// ends with that same bit-0-of-group-3 requirement, so setting it makes all seven return
    /// false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cjs(CObject5579_170* i, int anlage)
    {
        return (cfh(i, 4, 3) != 0 || cfh(i, 4, 20) != 0 || ((cfh(i, 6, 3) != 0) && cjk(i, anlage))) && cfh(i, 3, 0) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cjt(CObject5579_170* i, int anlage)
    {
        // Needs bits 3 and 2 of group 6 set and bit 11 of group 6 clear.
        return cfh(i, 6, 3) != 0 && cfh(i, 6, 2) != 0 && cfh(i, 6, 11) == 0 && cfh(i, 3, 0) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cju(CObject5579_170* i, int anlage)
    {
        // Group 5's bit 3 must be set and its bit 11 clear; bit 2 may come from either group 6 or
        // group 5.
        return cfh(i, 5, 3) != 0 && (cfh(i, 6, 2) != 0 || cfh(i, 5, 2) != 0) && cfh(i, 5, 11) == 0 && cfh(i, 3, 0) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cjv(CObject5579_170* i, int anlage)
    {
        // Same shape as cju but tests group 7's bits 3 and 11, while the bit-2 alternative still
        // looks at groups 6 and 5.
        return cfh(i, 7, 3) != 0 && (cfh(i, 6, 2) != 0 || cfh(i, 5, 2) != 0) && cfh(i, 7, 11) == 0 && cfh(i, 3, 0) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cjw(CObject5579_170* i, int anlage)
    {
        // Looser form of cjt: bit 2 of group 6 is not required.
        return cfh(i, 6, 3) != 0 && cfh(i, 6, 11) == 0 && cfh(i, 3, 0) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cjx(CObject5579_170* i, int anlage)
    {
        return cfh(i, 5, 3) != 0 && cfh(i, 5, 11) == 0 && cfh(i, 3, 0) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cjy(CObject5579_170* i, int anlage)
    {
        return cfh(i, 7, 3) != 0 && cfh(i, 7, 11) == 0 && cfh(i, 3, 0) == 0;
    }

    /// <summary>
    /// Clears bits in group 0 of the region at offset 32 (cms with bSet 0), one bit per cre result
    /// that is non-zero; it never sets a bit. cre indices 0–5 map to bits 1–6 and 6–11 map to bits
    /// 8–13, so bit 7 is never touched here.
    /// </summary>
    internal static unsafe void cke(CObject5579_180* i)
    {
        if (cre(i, 0) != 0)
        {
            cms(i, 0, 1, 0);
        }
        if (cre(i, 1) != 0)
        {
            cms(i, 0, 2, 0);
        }
        if (cre(i, 2) != 0)
        {
            cms(i, 0, 3, 0);
        }
        if (cre(i, 3) != 0)
        {
            cms(i, 0, 4, 0);
        }
        if (cre(i, 4) != 0)
        {
            cms(i, 0, 5, 0);
        }
        if (cre(i, 5) != 0)
        {
            cms(i, 0, 6, 0);
        }
        if (cre(i, 6) != 0)
        {
            cms(i, 0, 8, 0);
        }
        if (cre(i, 7) != 0)
        {
            cms(i, 0, 9, 0);
        }
        if (cre(i, 8) != 0)
        {
            cms(i, 0, 10, 0);
        }
        if (cre(i, 9) != 0)
        {
            cms(i, 0, 11, 0);
        }
        if (cre(i, 10) != 0)
        {
            cms(i, 0, 12, 0);
        }
        if (cre(i, 11) != 0)
        {
            cms(i, 0, 13, 0);
        }
        // The direct cmo calls read the offset-32 region without going through cmt: offset 50 is
        // group 6 (32 + 6 * 3), 47 is group 5 and 44 is group 4, so this reads the same bit as
        // cmt(i, 6, 14), byte 51 mask 64.
        if (cre(i, 12) != 0 || cmo(i, 14, (byte*)i + 50) != 0)
        {
            cms(i, 0, 15, 0);
        }
        if (cre(i, 13) != 0 || cmo(i, 14, (byte*)i + 47) != 0)
        {
            cms(i, 0, 16, 0);
        }
        // Bit 17 is cleared on cre(i, 14), on bit 16 or 17 of group 6, on bit 14 of group 4 while
        // the two start/stop globals are equal, or whenever the external-adaptation global is
        // non-zero.
        if (cre(i, 14) != 0
            || cmo(i, 16, (byte*)i + 50) != 0
            || cmo(i, 17, (byte*)i + 50) != 0
            || (cmo(i, 14, (byte*)i + 44) != 0 && g_intStartZeit_180 == g_intStopZeitt_180)
            || g_intExtKurzAdap_180 != 0)
        {
            cms(i, 0, 17, 0);
        }
    }

    /// <summary>
    /// Reads bit nr of the array at xconf: the byte is nr &gt;&gt; 3 and the mask is 1 shifted left
    /// nr % 8 times. For nr = 13 that is byte 1, mask 32. Returns 1 or 0. The i argument is not
    /// read.
    /// </summary>
    internal static unsafe int cmo(CObject5579_180* i, byte nr, byte* xconf)
    {
        byte b = (byte)(nr % 8);
        byte b2 = (byte)(nr >> 3);
        byte mask = 1;
        while (b > 0)
        {
            b--;
            mask <<= 1;
        }
        return ((byte)(xconf[b2] & mask) == mask) ? 1 : 0;
    }

    /// <summary>
    /// Clears bit nr using the same byte/mask split as cmo and leaves the byte's other bits
    /// unchanged.
    /// </summary>
    internal static unsafe void cmp(CObject5579_180* i, byte nr, byte* xconf)
    {
        byte b = (byte)(nr % 8);
        byte b3 = (byte)(nr >> 3);
        byte mask = 1;
        while (b > 0)
        {
            b--;
            mask <<= 1;
        }
        xconf[b3] = (byte)(~mask & xconf[b3]);
    }

    /// <summary>
    /// Sets bit nr using the same byte/mask split as cmo; setting an already-set bit has no further
    /// effect.
    /// </summary>
    internal static unsafe void cmq(CObject5579_180* i, byte nr, byte* xconf)
    {
        byte b = (byte)(nr % 8);
        byte b3 = (byte)(nr >> 3);
        byte mask = 1;
        while (b > 0)
        {
            b--;
            mask <<= 1;
        }
        xconf[b3] = (byte)(xconf[b3] | mask);
    }

    /// <summary>
    /// Reads from a second array of 3-byte groups that starts at offset 4, not at 32; nConf = 9
    /// starts at offset 31, just below the region at 32.
    /// </summary>
    internal static unsafe int cmr(CObject5579_180* i, int nConf, int nBit)
    {
        return cmo(i, (byte)nBit, (byte*)i + nConf * 3 + 4);
    }

    /// <summary>
    /// Each group is 3 bytes wide, so nBit should stay within 0–23 to remain inside group nConf.
    /// For example nConf 6, nBit 3 lands at byte 50, mask 8.
    /// </summary>
    internal static unsafe void cms(CObject5579_180* i, int nConf, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cmq(i, (byte)nBit, (byte*)i + nConf * 3 + 32);
        }
        else
        {
            cmp(i, (byte)nBit, (byte*)i + nConf * 3 + 32);
        }
    }

    /// <summary>
    /// Read counterpart of cms over the same offset-32 groups; cqg and cqi use it for group 6 and 5
    /// flags.
    /// </summary>
    internal static unsafe int cmt(CObject5579_180* i, int nConf, int nBit)
    {
        return cmo(i, (byte)nBit, (byte*)i + nConf * 3 + 32);
    }

    /// <summary>
    /// The accessor pairs from here to cpq each address their own bit field: 66, 71, 76, 81, 83 and
    /// 84. The loops below use bits 1–33 at offset 66, which reach byte 70 (33 &gt;&gt; 3 = 4) and
    /// end just before the next field at 71.
    /// </summary>
    internal static unsafe void cpf(CObject5579_180* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cmq(i, (byte)nBit, (byte*)i + 66);
        }
        else
        {
            cmp(i, (byte)nBit, (byte*)i + 66);
        }
    }

    internal static unsafe int cpg(CObject5579_180* i, int nBit)
    {
        return cmo(i, (byte)nBit, (byte*)i + 66);
    }

    /// <summary>
    /// Bits 1–31 used by cpw/cpx span bytes 71–74.
    /// </summary>
    internal static unsafe void cph(CObject5579_180* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cmq(i, (byte)nBit, (byte*)i + 71);
        }
        else
        {
            cmp(i, (byte)nBit, (byte*)i + 71);
        }
    }

    internal static unsafe int cpi(CObject5579_180* i, int nBit)
    {
        return cmo(i, (byte)nBit, (byte*)i + 71);
    }

    /// <summary>
    /// Bits 1–31 used by cpy/cpz span bytes 76–79, leaving 80 unused before offset 81.
    /// </summary>
    internal static unsafe void cpj(CObject5579_180* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cmq(i, (byte)nBit, (byte*)i + 76);
        }
        else
        {
            cmp(i, (byte)nBit, (byte*)i + 76);
        }
    }

    internal static unsafe int cpk(CObject5579_180* i, int nBit)
    {
        return cmo(i, (byte)nBit, (byte*)i + 76);
    }

    /// <summary>
    /// Bits 1–12 used by cqa/cqb need two bytes, 81 and 82, which is why the next field starts at
    /// 83.
    /// </summary>
    internal static unsafe void cpl(CObject5579_180* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cmq(i, (byte)nBit, (byte*)i + 81);
        }
        else
        {
            cmp(i, (byte)nBit, (byte*)i + 81);
        }
    }

    internal static unsafe int cpm(CObject5579_180* i, int nBit)
    {
        return cmo(i, (byte)nBit, (byte*)i + 81);
    }

    /// <summary>
    /// Only bits 1 and 2 are used here (cqc/cqd), so the field fits in the single byte at 83.
    /// </summary>
    internal static unsafe void cpn(CObject5579_180* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cmq(i, (byte)nBit, (byte*)i + 83);
        }
        else
        {
            cmp(i, (byte)nBit, (byte*)i + 83);
        }
    }

    internal static unsafe int cpo(CObject5579_180* i, int nBit)
    {
        return cmo(i, (byte)nBit, (byte*)i + 83);
    }

    /// <summary>
    /// Bits 1–12 used by cqe/cqf span bytes 84 and 85.
    /// </summary>
    internal static unsafe void cpp(CObject5579_180* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cmq(i, (byte)nBit, (byte*)i + 84);
        }
        else
        {
            cmp(i, (byte)nBit, (byte*)i + 84);
        }
    }

    internal static unsafe int cpq(CObject5579_180* i, int nBit)
    {
        return cmo(i, (byte)nBit, (byte*)i + 84);
    }

    /// <summary>
    /// Fills bits 1–33 of the offset-66 field in ascending order, one dfu result per bit; a
    /// non-zero result sets the bit, zero clears it. Bit 0 is never written. cpv walks the same
    /// bits in the same order.
    /// </summary>
    internal static unsafe void cpu(CObject5579_180* i, CDataManager* dataMngr)
    {
        checked
        {
            int num = 1;
            do
            {
                cpf(i, num, dfu(dataMngr));
                num++;
            }
            while (num <= 33);
        }
    }

    /// <summary>
    /// For each bit 1–33 of the offset-66 field, passes its 0/1 value to dgb and then calls dfs
    /// with 1, matching the order cpu uses.
    /// </summary>
    internal static unsafe void cpv(CObject5579_180* i, CDataManager* dataMngr)
    {
        checked
        {
            int num = 1;
            do
            {
                dgb(dataMngr, cpg(i, num));
                dfs(dataMngr, 1);
                num++;
            }
            while (num <= 33);
        }
    }

    /// <summary>
    /// Same per-bit fill as cpu, over bits 1–31 of the offset-71 field.
    /// </summary>
    internal static unsafe void cpw(CObject5579_180* i, CDataManager* dataMngr)
    {
        checked
        {
            int num = 1;
            do
            {
                cph(i, num, dfu(dataMngr));
                num++;
            }
            while (num <= 31);
        }
    }

    /// <summary>
    /// Counterpart of cpw: emits bits 1–31 of the offset-71 field in ascending order.
    /// </summary>
    internal static unsafe void cpx(CObject5579_180* i, CDataManager* dataMngr)
    {
        checked
        {
            int num = 1;
            do
            {
                dgb(dataMngr, cpi(i, num));
                dfs(dataMngr, 1);
                num++;
            }
            while (num <= 31);
        }
    }

    /// <summary>
    /// Fills bits 1–31 of the offset-76 field from successive dfu results.
    /// </summary>
    internal static unsafe void cpy(CObject5579_180* i, CDataManager* dataMngr)
    {
        checked
        {
            int num = 1;
            do
            {
                cpj(i, num, dfu(dataMngr));
                num++;
            }
            while (num <= 31);
        }
    }

    /// <summary>
    /// Emits bits 1–31 of the offset-76 field, matching cpy's order.
    /// </summary>
    internal static unsafe void cpz(CObject5579_180* i, CDataManager* dataMngr)
    {
        checked
        {
            int num = 1;
            do
            {
                dgb(dataMngr, cpk(i, num));
                dfs(dataMngr, 1);
                num++;
            }
            while (num <= 31);
        }
    }

    /// <summary>
    /// Fills bits 1–12 of the offset-81 field.
    /// </summary>
    internal static unsafe void cqa(CObject5579_180* i, CDataManager* dataMngr)
    {
        checked
        {
            int num = 1;
            do
            {
                cpl(i, num, dfu(dataMngr));
                num++;
            }
            while (num <= 12);
        }
    }

    /// <summary>
    /// Emits bits 1–12 of the offset-81 field.
    /// </summary>
    internal static unsafe void cqb(CObject5579_180* i, CDataManager* dataMngr)
    {
        checked
        {
            int num = 1;
            do
            {
                dgb(dataMngr, cpm(i, num));
                dfs(dataMngr, 1);
                num++;
            }
            while (num <= 12);
        }
    }

    /// <summary>
    /// Fills only bits 1 and 2 of the byte at offset 83.
    /// </summary>
    internal static unsafe void cqc(CObject5579_180* i, CDataManager* dataMngr)
    {
        checked
        {
            int num = 1;
            do
            {
                cpn(i, num, dfu(dataMngr));
                num++;
            }
            while (num <= 2);
        }
    }

    /// <summary>
    /// Emits bits 1 and 2 of the byte at offset 83.
    /// </summary>
    internal static unsafe void cqd(CObject5579_180* i, CDataManager* dataMngr)
    {
        checked
        {
            int num = 1;
            do
            {
                dgb(dataMngr, cpo(i, num));
                dfs(dataMngr, 1);
                num++;
            }
            while (num <= 2);
        }
    }

    /// <summary>
    /// Fills bits 1–12 of the offset-84 field.
    /// </summary>
    internal static unsafe void cqe(CObject5579_180* i, CDataManager* dataMngr)
    {
        checked
        {
            int num = 1;
            do
            {
                cpp(i, num, dfu(dataMngr));
                num++;
            }
            while (num <= 12);
        }
    }

    /// <summary>
    /// Emits bits 1–12 of the offset-84 field.
    /// </summary>
    internal static unsafe void cqf(CObject5579_180* i, CDataManager* dataMngr)
    {
        checked
        {
            int num = 1;
            do
            {
                dgb(dataMngr, cpq(i, num));
                dfs(dataMngr, 1);
                num++;
            }
            while (num <= 12);
        }
    }

    /// <summary>
    /// Emits three derived flags from group 6 and the short at offset 62. The first is 1 if bit 3
    /// or bit 2 is set. The second needs bit 2 and a short of 2 or 3. The third needs bit 2 and a
    /// short of exactly 3, so the third can only be 1 when the second is. Example: bit 2 set, short
    /// 2 gives 1, 1, 0.
    /// </summary>
    internal static unsafe void cqg(CObject5579_180* i, CDataManager* dataMngr)
    {
        int num;
        if (cmt(i, 6, 3) == 0 && cmt(i, 6, 2) == 0)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        dgb(dataMngr, num);
        dfs(dataMngr, 1);
        // num is reset to 0 here, so the second flag does not inherit the first one's value.
        num = 0;
        if (cmt(i, 6, 2) != 0)
        {
            short num2 = *(short*)((byte*)i + 62);
            if (num2 == 2 || num2 == 3)
            {
                num = 1;
            }
        }
        dgb(dataMngr, num);
        dfs(dataMngr, 1);
        if (cmt(i, 6, 2) != 0 && *(short*)((byte*)i + 62) == 3)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        dgb(dataMngr, num);
        dfs(dataMngr, 1);
    }

    /// <summary>
    /// Emits 25 values in a fixed order; the receiver relies on position, so the literal zeros hold
    /// places and must stay. Some cre results (6, 7, 10, 11, 16) are emitted twice, in two runs.
    /// </summary>
    internal static unsafe void cqh(CObject5579_180* i, CDataManager* dataMngr)
    {
        dgb(dataMngr, cre(i, 0));
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 1));
        dfs(dataMngr, 1);
        dgb(dataMngr, 0);
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 6));
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 7));
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 8));
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 9));
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 10));
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 11));
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 16));
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 4));
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 5));
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 15));
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 12));
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 13));
        dfs(dataMngr, 1);
        dgb(dataMngr, 0);
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 2));
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 3));
        dfs(dataMngr, 1);
        int num;
        // This slot is 1 only when cre(i, 14) is non-zero and cqt accepts the code stored as a
        // short at offset 60, for example 13, 24 or 17.
        if (cre(i, 14) != 0 && cqt(i, *(short*)((byte*)i + 60)))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        dgb(dataMngr, num);
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 6));
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 7));
        dfs(dataMngr, 1);
        dgb(dataMngr, 0);
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 10));
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 11));
        dfs(dataMngr, 1);
        dgb(dataMngr, cre(i, 16));
        dfs(dataMngr, 1);
    }

    /// <summary>
    /// cqk runs with the short at offset 60 before any of the ints at offsets 88–100 are read. Each
    /// of those four ints then controls two passes; each pass emits the inverse of a group flag and
    /// then the flag itself. The ints at 88 and 92 use bit 5 of group 6, and those at 96 and 100
    /// use bit 5 of group 5.
    /// </summary>
    internal static unsafe void cqi(CObject5579_180* i, CDataManager* dataMngr)
    {
        cqk(i, *(short*)((byte*)i + 60));
        int num = cmt(i, 6, 5);
        int num2 = 2;
        int num3;
        do
        {
            // dfs is called even when the int is zero and dgb is skipped, so every pass still
            // makes two dfs calls, 16 in all. Example: flag 0 and a non-zero int emit 1, 0, 1, 0.
            if (*(int*)((byte*)i + 88) != 0)
            {
                if (num == 0)
                {
                    num3 = 1;
                }
                else
                {
                    num3 = 0;
                }
                dgb(dataMngr, num3);
            }
            dfs(dataMngr, 1);
            if (*(int*)((byte*)i + 88) != 0)
            {
                dgb(dataMngr, num);
            }
            dfs(dataMngr, 1);
            num2--;
        }
        while (num2 > 0);
        num2 = 2;
        int num5;
        do
        {
            if (*(int*)((byte*)i + 92) != 0)
            {
                if (num == 0)
                {
                    num5 = 1;
                }
                else
                {
                    num5 = 0;
                }
                dgb(dataMngr, num5);
            }
            dfs(dataMngr, 1);
            if (*(int*)((byte*)i + 92) != 0)
            {
                dgb(dataMngr, num);
            }
            dfs(dataMngr, 1);
            num2--;
        }
        while (num2 > 0);
        int num4 = cmt(i, 5, 5);
        num2 = 2;
        int num8;
        do
        {
            if (*(int*)((byte*)i + 96) != 0)
            {
                if (num4 == 0)
                {
                    num8 = 1;
                }
                else
                {
                    num8 = 0;
                }
                dgb(dataMngr, num8);
            }
            dfs(dataMngr, 1);
            if (*(int*)((byte*)i + 96) != 0)
            {
                dgb(dataMngr, num4);
            }
            dfs(dataMngr, 1);
            num2--;
        }
        while (num2 > 0);
        num2 = 2;
        int num9;
        do
        {
            if (*(int*)((byte*)i + 100) != 0)
            {
                if (num4 == 0)
                {
                    num9 = 1;
                }
                else
                {
                    num9 = 0;
                }
                dgb(dataMngr, num9);
            }
            dfs(dataMngr, 1);
            if (*(int*)((byte*)i + 100) != 0)
            {
                dgb(dataMngr, num4);
            }
            dfs(dataMngr, 1);
            num2--;
        }
        while (num2 > 0);
    }

    /// <summary>
    /// Emits the int fields at 88, 96, 112 and 104 twice, each run followed by dfs(dataMngr, 5). A
    /// third run begins with the int at 120 instead of 88 and adds the one at 108, and a final
    /// value is 1 when the tariff-switch global is non-zero. As in cqi, cqk runs before the fields
    /// are read.
    /// </summary>
    internal static unsafe void cqj(CObject5579_180* i, CDataManager* dataMngr)
    {
        cqk(i, *(short*)((byte*)i + 60));
        dgb(dataMngr, *(int*)((byte*)i + 88));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 96));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 112));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 104));
        dfs(dataMngr, 1);
        dfs(dataMngr, 5);
        dgb(dataMngr, *(int*)((byte*)i + 88));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 96));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 112));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 104));
        dfs(dataMngr, 1);
        dfs(dataMngr, 5);
        dgb(dataMngr, *(int*)((byte*)i + 120));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 96));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 112));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 104));
        dfs(dataMngr, 1);
        dgb(dataMngr, *(int*)((byte*)i + 108));
        dfs(dataMngr, 1);
        int num = ((g_intTarifUmSchaltung_180 != 0) ? 1 : 0);
        dgb(dataMngr, num);
        dfs(dataMngr, 1);
    }

    /// <summary>
    /// The predicates from here to cqx split anlage into a tens part (anlage / 10) and a units
    /// digit (anlage - tens * 10). C# division truncates toward zero, so a negative code gives a
    /// non-positive tens part and a non-positive units digit. This one accepts tens 1–25, that is
    /// 10–259, except 19; for example 19 is rejected and 20 is accepted.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cql(CObject5579_180* i, int anlage)
    {
        int num = anlage / 10;
        int num2 = num;
        return num2 >= 1 && num2 <= 25 && (num2 != 1 || anlage - num * 10 != 9);
    }

    /// <summary>
    /// Accepts 30–39 except 35, every code with tens 4, 5 or 10, and exactly 60 and 250. Example:
    /// 62 has tens 6 and units 2, so it is rejected.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cqm(CObject5579_180* i, int anlage)
    {
        int num = anlage / 10;
        int num2 = num;
        int num3 = anlage - num * 10;
        switch (num2)
        {
            case 3:
                return num3 != 5;
            case 4:
            case 5:
            case 10:
                return true;
            case 6:
            case 25:
                return num3 == 0;
            default:
                return false;
        }
    }

    /// <summary>
    /// Accepts every code whose tens part is 5, 9, 12, 13 or 21, plus exactly 60 and 250.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cqn(CObject5579_180* i, int anlage)
    {
        int num = anlage / 10;
        int num2 = num;
        int num3 = anlage - num * 10;
        switch (num2)
        {
            case 5:
            case 9:
            case 12:
            case 13:
            case 21:
                return true;
            case 6:
            case 25:
                return num3 == 0;
            default:
                return false;
        }
    }

    /// <summary>
    /// Rejects 35 and every code ending in 0 except those with tens 2 or 11, which are 20 and 110;
    /// all other codes are accepted. Example: 40 is rejected and 41 is accepted.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cqo(CObject5579_180* i, int anlage)
    {
        int num = anlage / 10;
        int num2 = num;
        int num3 = anlage - num * 10;
        return !((num3 == 0 && num2 != 11 && num2 != 2) || (num2 == 3 && num3 == 5));
    }

    /// <summary>
    /// Any units digit of 2, 4, 6 or 8 is accepted whatever the tens part. Otherwise only 19, 119,
    /// 129, 139 and 219 pass. Example: 57 is rejected and 58 is accepted.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cqp(CObject5579_180* i, int anlage)
    {
        int num = anlage / 10;
        int num2 = num;
        int num3 = anlage - num * 10;
        if (num3 != 0 && num3 % 2 == 0)
        {
            return true;
        }
        switch (num2)
        {
            case 1:
            case 11:
            case 12:
            case 13:
            case 21:
                return num3 == 9;
            default:
                return false;
        }
    }

    /// <summary>
    /// Accepts tens 7, 8, 9, 11, 12, 13 and 21, and the single code 19.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cqq(CObject5579_180* i, int anlage)
    {
        int num = anlage / 10;
        switch (num)
        {
            case 7:
            case 8:
            case 9:
            case 11:
            case 12:
            case 13:
            case 21:
                return true;
            default:
                return num == 1 && anlage - num * 10 == 9;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cqr(CObject5579_180* i, int anlage)
    {
        return anlage == 20;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cqs(CObject5579_180* i, int anlage)
    {
        return mitZP(anlage);
    }

    /// <summary>
    /// Accepts any code whose units digit is 3 or 4, plus 17 and 18. Example: 123 is accepted and
    /// 15 is rejected.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cqt(CObject5579_180* i, int anlage)
    {
        int num = anlage / 10;
        int num2 = anlage - num * 10;
        if (num2 == 3 || num2 == 4)
        {
            return true;
        }
        return num == 1 && (num2 == 7 || num2 == 8);
    }

    /// <summary>
    /// Accepts tens 3, 5, 7 and 12; with tens 1 only 15–19; with tens 9 only 91 and 92.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cqu(CObject5579_180* i, int anlage)
    {
        int num = anlage / 10;
        int num2 = num;
        int num3 = anlage - num * 10;
        switch (num2)
        {
            case 3:
            case 5:
            case 7:
            case 12:
                return true;
            case 1:
                return num3 >= 5;
            case 9:
                return num3 >= 1 && num3 <= 2;
            default:
                return false;
        }
    }

    /// <summary>
    /// Accepts 20 and 30 exactly, plus any code with tens 7 or 12.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cqv(CObject5579_180* i, int anlage)
    {
        int num = anlage / 10;
        if (anlage == 20 || anlage == 30)
        {
            return true;
        }
        return num == 7 || num == 12;
    }

    /// <summary>
    /// 35 skips the inner return and reaches the final check, where it fails because it is not 60.
    /// So this accepts 30–39 except 35, tens 4 and 5, and 60.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cqw(CObject5579_180* i, int anlage)
    {
        int num = anlage / 10;
        int num2 = num;
        if (num2 == 3)
        {
            if (anlage - num * 10 != 5)
            {
                return true;
            }
        }
        else if (num2 == 4 || num2 == 5)
        {
            return true;
        }
        return anlage == 60;
    }

    /// <summary>
    /// Accepts 15–18, every tens-2 code, 31–39 except 35, 41–44, 51 and 52, and tens 7–9; 30, 40
    /// and 50 fail because their units digit is 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool cqx(CObject5579_180* i, int anlage)
    {
        int num = anlage / 10;
        int num2 = num;
        int num3 = anlage - num * 10;
        switch (num2)
        {
            case 1:
                return num3 >= 5 && num3 != 9;
            case 2:
                return true;
            case 3:
                return num3 >= 1 && num3 != 5;
            case 4:
                return num3 >= 1 && num3 < 5;
            case 5:
                return num3 >= 1 && num3 <= 2;
            case 7:
            case 8:
            case 9:
                return true;
            default:
                return false;
        }
    }
}
