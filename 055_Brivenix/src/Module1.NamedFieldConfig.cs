internal unsafe partial class Module1
{
    internal static bool cqy(CObject5579_180* i, int anlage)
    {
        int group = anlage / 10;
        int variant = anlage - group * 10;
        switch (group)
        {
            case 2:
            case 8:
                return true;
            case 4:
                return variant >= 1 && variant < 5;
            case 9:
                return variant == 5 || variant == 6;
            default:
                return false;
        }
    }

    internal static bool cqz(CObject5579_180* i, int anlage)
    {
        int group = anlage / 10;
        int variant = anlage - group * 10;
        // Matches 110 and 113. The switch below adds only the exact values 120, 130 and 210, so
        // 121 or 211 stay false. This is the same set as bgf.
        if (group == 11 && (variant == 0 || variant == 3))
        {
            return true;
        }
        switch (anlage)
        {
            case 120:
            case 130:
            case 210:
                return true;
        }
        return false;
    }

    internal static bool cra(CObject5579_180* i, int anlage)
    {
        int group = anlage / 10;
        int variant = anlage - group * 10;
        // Group 1 returns at once and accepts only 16 and 18, so group 1 values never reach the
        // later checks. The value 72 or 82 passes the second test, and group 11 accepts 111, 112
        // and 114. This is the same set as bgg.
        if (group == 1)
        {
            return variant == 6 || variant == 8;
        }
        if ((group == 7 || group == 8) && variant == 2)
        {
            return true;
        }
        if (group == 11)
        {
            switch (variant)
            {
                case 1:
                case 2:
                case 4:
                    return true;
            }
        }
        return false;
    }

    internal static bool crb(CObject5579_180* i, int anlage)
    {
        // 45 is accepted as a single value before the split. Apart from that, only unit 9 in group
        // 11, 12, 13 or 21 passes (119, 129, 139, 219), so 49 is false.
        if (anlage == 45)
        {
            return true;
        }
        int group = anlage / 10;
        int variant = anlage - group * 10;
        switch (group)
        {
            case 11:
            case 12:
            case 13:
            case 21:
                return variant == 9;
            default:
                return false;
        }
    }

    internal static bool crc(CObject5579_180* i, int anlage)
    {
        int group = anlage / 10;
        int variant = anlage - group * 10;
        bool result;
        // Unlike crb, group 1 also counts here (19 passes), and 45 does not. A variant other than
        // 9 breaks out of the switch and reaches the false result, the same as any other group.
        switch (group)
        {
            case 1:
            case 11:
            case 12:
            case 13:
            case 21:
                if (variant == 9)
                {
                    result = true;
                    return result;
                }
                break;
        }
        result = false;
        return result;
    }

    internal static bool crd(CObject5579_180* i, int anlage)
    {
        // Short-circuit order: cqx must hold first. After that the anlage passes if cqu rejects
        // it, or if cqm accepts it even where cqu also does. This is the same shape as bgj.
        return cqx(i, anlage) && (!cqu(i, anlage) || cqm(i, anlage));
    }

    /// <summary>
    /// Maps a flag index to a 0/1 byte for the current client. Most cases pair an anlage test on
    /// g_intClient with a cmo call on one of the Klingelkombinationen arrays, and any nonzero cmo
    /// result counts as set. Index 12 and any value above 16 fall to the default and return 0. The
    /// case layout parallels bgk.
    /// </summary>
    internal static byte cre(CObject5579_180* i, byte nIndex)
    {
        int intClient = i->g_intClient;
        bool result;
        switch (nIndex)
        {
            case 0:
                result = cql(i, intClient) && cmo(i, 2, i->g_cArrKlingelkombinationen) != 0;
                break;
            case 1:
                result = (cqm(i, intClient) && cmo(i, 2, i->g_cArrKlingelkombinationen3) != 0)
                    || (cqn(i, intClient) && cmo(i, 2, i->g_cArrKlingelkombinationen6) != 0);
                break;
            case 5:
                result = cqm(i, intClient) && cmo(i, 1, i->g_cArrKlingelkombinationen3) != 0;
                break;
            case 2:
                result = cqo(i, intClient) && cmo(i, 1, i->g_cArrKlingelkombinationen2) != 0;
                break;
            case 3:
                result = cqo(i, intClient) && cmo(i, 2, i->g_cArrKlingelkombinationen2) != 0;
                break;
            case 14:
                // Unlike most cases, the two tests here are joined with ||. A nonzero cmo result
                // on array 4 therefore sets the flag even when cqt rejects the client.
                result = cqt(i, intClient) || cmo(i, 11, i->g_cArrKlingelkombinationen4) != 0;
                break;
            case 10:
                result = cql(i, intClient) && cmo(i, 3, i->g_cArrKlingelkombinationen) != 0;
                break;
            case 11:
                result = (cqm(i, intClient) && cmo(i, 3, i->g_cArrKlingelkombinationen3) != 0)
                    || (cqq(i, intClient) && cmo(i, 3, i->g_cArrKlingelkombinationen2) != 0);
                break;
            case 6:
                result = cql(i, intClient);
                break;
            case 7:
                // Index 7 uses no cmo call. It is set by cqm alone, or by cqq when cqz rejects the
                // client (that is, for anlage other than 110, 113, 120, 130 and 210).
                result = cqm(i, intClient) || (cqq(i, intClient) && !cqz(i, intClient));
                break;
            case 4:
                result = cql(i, intClient) && cmo(i, 1, i->g_cArrKlingelkombinationen) != 0;
                break;
            case 8:
                result = cqt(i, intClient) || cqn(i, intClient);
                break;
            case 15:
                result = cqn(i, intClient) && cmo(i, 1, i->g_cArrKlingelkombinationen6) != 0;
                break;
            case 16:
                result = cqn(i, intClient) && cmo(i, 3, i->g_cArrKlingelkombinationen6) != 0;
                break;
            case 9:
                result = cqo(i, intClient) && cmo(i, 5, i->g_cArrKlingelkombinationen2) != 0;
                break;
            case 13:
                // Index 13 depends on cmo alone, with no anlage test.
                result = cmo(i, 13, i->g_cArrKlingelkombinationen4) != 0;
                break;
            default:
                result = false;
                break;
        }
        return result ? (byte)1 : (byte)0;
    }

    internal static bool crf(CObject5579_180* i, int anlage)
    {
        // && binds tighter than ||, so cqx guards only the cmt(i, 6, 3) term. The inner part is
        // true if (4,3) or (4,20) is nonzero, or if (6,3) is nonzero and cqx holds. A nonzero
        // cmt(i, 3, 0) then vetoes the whole result. Example: (4,3)=0, (4,20)=0, (6,3)=1 with cqx
        // false gives false.
        return (cmt(i, 4, 3) != 0 || cmt(i, 4, 20) != 0 || cmt(i, 6, 3) != 0 && cqx(i, anlage)) && cmt(i, 3, 0) == 0;
    }

    internal static bool crg(CObject5579_180* i, int anlage)
    {
        // crg through crl all end with the cmt(i, 3, 0) == 0 veto, and each computes its result
        // from cmt values alone. Here configuration 6 needs both bit 3 and bit 2 set and bit 11
        // clear.
        return cmt(i, 6, 3) != 0 && cmt(i, 6, 2) != 0 && cmt(i, 6, 11) == 0 && cmt(i, 3, 0) == 0;
    }

    internal static bool crh(CObject5579_180* i, int anlage)
    {
        // Needs (5,3) set, either (6,2) or (5,2) set, and (5,11) clear. cri has the same shape
        // with 7 in place of 5.
        return cmt(i, 5, 3) != 0 && (cmt(i, 6, 2) != 0 || cmt(i, 5, 2) != 0) && cmt(i, 5, 11) == 0 && cmt(i, 3, 0) == 0;
    }

    internal static bool cri(CObject5579_180* i, int anlage)
    {
        return cmt(i, 7, 3) != 0 && (cmt(i, 6, 2) != 0 || cmt(i, 5, 2) != 0) && cmt(i, 7, 11) == 0 && cmt(i, 3, 0) == 0;
    }

    internal static bool crj(CObject5579_180* i, int anlage)
    {
        // crj, crk and crl are looser forms of crg, crh and cri. They drop the bit-2 requirement
        // and keep only bit 3 set, bit 11 clear and the (3,0) veto.
        return cmt(i, 6, 3) != 0 && cmt(i, 6, 11) == 0 && cmt(i, 3, 0) == 0;
    }

    internal static bool crk(CObject5579_180* i, int anlage)
    {
        return cmt(i, 5, 3) != 0 && cmt(i, 5, 11) == 0 && cmt(i, 3, 0) == 0;
    }

    internal static bool crl(CObject5579_180* i, int anlage)
    {
        return cmt(i, 7, 3) != 0 && cmt(i, 7, 11) == 0 && cmt(i, 3, 0) == 0;
    }

    /// <summary>
    /// For each nonzero czi index, clears the matching bit of configuration 0 in g_byInitValues by
    /// calling cul with bSet 0; no bit is ever set here. Indices 0–5 map to bits 1–6, indices 6–11
    /// map to bits 8–13 (bit 7 is passed over), and indices 12 and 13 map to bits 15 and 16.
    /// </summary>
    internal static void crr(CObject5579_190* i)
    {
        if (czi(i, 0) != 0)
        {
            cul(i, 0, 1, 0);
        }
        if (czi(i, 1) != 0)
        {
            cul(i, 0, 2, 0);
        }
        if (czi(i, 2) != 0)
        {
            cul(i, 0, 3, 0);
        }
        if (czi(i, 3) != 0)
        {
            cul(i, 0, 4, 0);
        }
        if (czi(i, 4) != 0)
        {
            cul(i, 0, 5, 0);
        }
        if (czi(i, 5) != 0)
        {
            cul(i, 0, 6, 0);
        }
        if (czi(i, 6) != 0)
        {
            cul(i, 0, 8, 0);
        }
        if (czi(i, 7) != 0)
        {
            cul(i, 0, 9, 0);
        }
        if (czi(i, 8) != 0)
        {
            cul(i, 0, 10, 0);
        }
        if (czi(i, 9) != 0)
        {
            cul(i, 0, 11, 0);
        }
        if (czi(i, 10) != 0)
        {
            cul(i, 0, 12, 0);
        }
        if (czi(i, 11) != 0)
        {
            cul(i, 0, 13, 0);
        }
        // Bit 15 is also cleared when bit 14 of g_byOuttemps is set, even if czi(i, 12) is zero.
        // Bit 16 uses bit 14 of g_byFav1su in the same way.
        if (czi(i, 12) != 0 || cuh(i, 14, i->g_byOuttemps) != 0)
        {
            cul(i, 0, 15, 0);
        }
        if (czi(i, 13) != 0 || cuh(i, 14, i->g_byFav1su) != 0)
        {
            cul(i, 0, 16, 0);
        }
        // The early return is the negation of the bit-17 condition. Bit 17 is cleared when czi(i,
        // 14) is nonzero, or bit 16 or 17 of g_byOuttemps is set, or bit 14 of g_byWrdfaver is set
        // while start and stop times are equal, or g_intExtKurzAdap_190 is nonzero. bgw writes the
        // same condition positively.
        if (czi(i, 14) == 0 && cuh(i, 16, i->g_byOuttemps) == 0 && cuh(i, 17, i->g_byOuttemps) == 0 && (cuh(i, 14, i->g_byWrdfaver) == 0 || g_intStartZeit_190 != g_intStopZeitt_190) && g_intExtKurzAdap_190 == 0)
        {
            return;
        }
        cul(i, 0, 17, 0);
    }

    /// <summary>
    /// Tests bit nr of a packed byte array. The byte is nr &gt;&gt; 3, and the loop doubles the
    /// mask nr % 8 times. Example: nr 14 gives byte 1 and mask 0x40, while nr 0 skips the loop and
    /// keeps mask 1. Returns 1 only when that bit is set. xconf must hold at least nr / 8 + 1
    /// bytes, and no length is checked.
    /// </summary>
    internal static int cuh(CObject5579_190* i, byte nr, byte* xconf)
    {
        byte bit = (byte)(nr % 8);
        byte index = (byte)(nr >> 3);
        byte mask = 1;
        if (bit > 0)
        {
            do
            {
                bit--;
                mask *= 2;
            }
            while (bit > 0);
        }
        return ((xconf[index] & mask) == mask) ? 1 : 0;
    }

    /// <summary>
    /// Same byte and mask computation as cuh. ANDing with the inverted mask clears that one bit and
    /// keeps the other seven bits of the byte.
    /// </summary>
    internal static void cui(CObject5579_190* i, byte nr, byte* xconf)
    {
        byte bit = (byte)(nr % 8);
        byte index = (byte)(nr >> 3);
        byte mask = 1;
        if (bit > 0)
        {
            do
            {
                bit--;
                mask *= 2;
            }
            while (bit > 0);
        }
        xconf[index] = (byte)(~mask & xconf[index]);
    }

    /// <summary>
    /// Sets the bit with OR, so setting a bit that is already set changes nothing.
    /// </summary>
    internal static void cuj(CObject5579_190* i, byte nr, byte* xconf)
    {
        byte bit = (byte)(nr % 8);
        byte index = (byte)(nr >> 3);
        byte mask = 1;
        if (bit > 0)
        {
            do
            {
                bit--;
                mask *= 2;
            }
            while (bit > 0);
        }
        xconf[index] |= mask;
    }

    /// <summary>
    /// Configurations are 24 bits (3 bytes) apart. For example, nConf 6 with nBit 3 gives bit 147,
    /// which is byte 18, mask 8. The sum is cast to byte, so it wraps above 255: nConf 10 with nBit
    /// 16 lands on bit 0. This method reads g_byInit, whereas cul and cum use g_byInitValues, so
    /// writes made through cul are not seen here.
    /// </summary>
    internal static int cuk(CObject5579_190* i, int nConf, int nBit)
    {
        return cuh(i, (byte)(nConf * 24 + nBit), i->g_byInit);
    }

    /// <summary>
    /// Writes to g_byInitValues using the same 24-bits-per-configuration numbering as cuk. Any
    /// nonzero bSet sets the bit and zero clears it.
    /// </summary>
    internal static void cul(CObject5579_190* i, int nConf, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cuj(i, (byte)(nConf * 24 + nBit), i->g_byInitValues);
            return;
        }
        cui(i, (byte)(nConf * 24 + nBit), i->g_byInitValues);
    }

    internal static int cum(CObject5579_190* i, int nConf, int nBit)
    {
        return cuh(i, (byte)(nConf * 24 + nBit), i->g_byInitValues);
    }

    /// <summary>
    /// This pair and the pairs after it each wrap one packed array with a set-or-clear writer and a
    /// 0/1 reader. The arrays are g_byCtlBv, g_byCtlBv2, g_byAev, g_byDev, g_byNev and g_byKev.
    /// nBit is cast to byte without a range check.
    /// </summary>
    internal static void cxe(CObject5579_190* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cuj(i, (byte)nBit, i->g_byCtlBv);
            return;
        }
        cui(i, (byte)nBit, i->g_byCtlBv);
    }

    internal static int cxf(CObject5579_190* i, int nBit)
    {
        return cuh(i, (byte)nBit, i->g_byCtlBv);
    }

    internal static void cxg(CObject5579_190* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cuj(i, (byte)nBit, i->g_byCtlBv2);
            return;
        }
        cui(i, (byte)nBit, i->g_byCtlBv2);
    }

    internal static int cxh(CObject5579_190* i, int nBit)
    {
        return cuh(i, (byte)nBit, i->g_byCtlBv2);
    }

    internal static void cxi(CObject5579_190* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cuj(i, (byte)nBit, i->g_byAev);
            return;
        }
        cui(i, (byte)nBit, i->g_byAev);
    }

    internal static int cxj(CObject5579_190* i, int nBit)
    {
        return cuh(i, (byte)nBit, i->g_byAev);
    }

    internal static void cxk(CObject5579_190* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cuj(i, (byte)nBit, i->g_byDev);
            return;
        }
        cui(i, (byte)nBit, i->g_byDev);
    }

    internal static int cxl(CObject5579_190* i, int nBit)
    {
        return cuh(i, (byte)nBit, i->g_byDev);
    }

    internal static void cxm(CObject5579_190* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cuj(i, (byte)nBit, i->g_byNev);
            return;
        }
        cui(i, (byte)nBit, i->g_byNev);
    }

    internal static int cxn(CObject5579_190* i, int nBit)
    {
        return cuh(i, (byte)nBit, i->g_byNev);
    }

    internal static void cxo(CObject5579_190* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            cuj(i, (byte)nBit, i->g_byKev);
            return;
        }
        cui(i, (byte)nBit, i->g_byKev);
    }

    internal static int cxp(CObject5579_190* i, int nBit)
    {
        return cuh(i, (byte)nBit, i->g_byKev);
    }

    /// <summary>
    /// Fills bits 1 to 33 of g_byCtlBv with one dfu result each, and bit 0 is never touched. Bit 33
    /// sits in byte 4, so g_byCtlBv needs five bytes. Any nonzero dfu value sets the bit.
    /// </summary>
    internal static void cxt(CObject5579_190* i, CDataManager* dataMngr)
    {
        int bit = 1;
        do
        {
            cxe(i, bit, dfu(dataMngr));
            bit++;
        }
        while (bit <= 33);
    }

    /// <summary>
    /// Mirror of cxt: reads bits 1 to 33 in the same order and hands each 0/1 value to dgb, with
    /// one dfs(dataMngr, 1) call after every value.
    /// </summary>
    internal static void cxu(CObject5579_190* i, CDataManager* dataMngr)
    {
        int bit = 1;
        do
        {
            dgb(dataMngr, cxf(i, bit));
            dfs(dataMngr, 1);
            bit++;
        }
        while (bit <= 33);
    }

    /// <summary>
    /// The remaining writer/reader pairs follow the same pattern, each starting at bit 1 with a
    /// fixed range. g_byCtlBv2 and g_byAev use 31 bits (bytes 0–3), g_byDev uses 13, g_byNev uses 4
    /// and g_byKev uses 12. Each writer uses the same range as its reader.
    /// </summary>
    internal static void cxv(CObject5579_190* i, CDataManager* dataMngr)
    {
        int bit = 1;
        do
        {
            cxg(i, bit, dfu(dataMngr));
            bit++;
        }
        while (bit <= 31);
    }

    internal static void cxw(CObject5579_190* i, CDataManager* dataMngr)
    {
        int bit = 1;
        do
        {
            dgb(dataMngr, cxh(i, bit));
            dfs(dataMngr, 1);
            bit++;
        }
        while (bit <= 31);
    }

    internal static void cxx(CObject5579_190* i, CDataManager* dataMngr)
    {
        int bit = 1;
        do
        {
            cxi(i, bit, dfu(dataMngr));
            bit++;
        }
        while (bit <= 31);
    }

    internal static void cxy(CObject5579_190* i, CDataManager* dataMngr)
    {
        int bit = 1;
        do
        {
            dgb(dataMngr, cxj(i, bit));
            dfs(dataMngr, 1);
            bit++;
        }
        while (bit <= 31);
    }

    internal static void cxz(CObject5579_190* i, CDataManager* dataMngr)
    {
        int bit = 1;
        do
        {
            cxk(i, bit, dfu(dataMngr));
            bit++;
        }
        while (bit <= 13);
    }

    internal static void cya(CObject5579_190* i, CDataManager* dataMngr)
    {
        int bit = 1;
        do
        {
            dgb(dataMngr, cxl(i, bit));
            dfs(dataMngr, 1);
            bit++;
        }
        while (bit <= 13);
    }

    internal static void cyb(CObject5579_190* i, CDataManager* dataMngr)
    {
        int bit = 1;
        do
        {
            cxm(i, bit, dfu(dataMngr));
            bit++;
        }
        while (bit <= 4);
    }

    internal static void cyc(CObject5579_190* i, CDataManager* dataMngr)
    {
        int bit = 1;
        do
        {
            dgb(dataMngr, cxn(i, bit));
            dfs(dataMngr, 1);
            bit++;
        }
        while (bit <= 4);
    }

    internal static void cyd(CObject5579_190* i, CDataManager* dataMngr)
    {
        int bit = 1;
        do
        {
            cxo(i, bit, dfu(dataMngr));
            bit++;
        }
        while (bit <= 12);
    }

    internal static void cye(CObject5579_190* i, CDataManager* dataMngr)
    {
        int bit = 1;
        do
        {
            dgb(dataMngr, cxp(i, bit));
            dfs(dataMngr, 1);
            bit++;
        }
        while (bit <= 12);
    }

    /// <summary>
    /// Emits three 0/1 flags in fixed order, taken from configuration 6 of g_byInitValues and from
    /// g_intOnOff. The flags are: bit 3 or bit 2 set; bit 2 set with mode 2 or 3; bit 2 set with
    /// mode 3. Examples: bit 2 set with g_intOnOff 3 gives 1, 1, 1, and with g_intOnOff 2 gives 1,
    /// 1, 0. Bit 2 clear with bit 3 set gives 1, 0, 0.
    /// </summary>
    internal static void cyf(CObject5579_190* i, CDataManager* dataMngr)
    {
        int anyActive;
        if (cum(i, 6, 3) != 0 || cum(i, 6, 2) != 0)
        {
            anyActive = 1;
        }
        else
        {
            anyActive = 0;
        }
        dgb(dataMngr, anyActive);
        dfs(dataMngr, 1);
        int onOffActive;
        if (cum(i, 6, 2) != 0 && (i->g_intOnOff == 2 || i->g_intOnOff == 3))
        {
            onOffActive = 1;
        }
        else
        {
            onOffActive = 0;
        }
        dgb(dataMngr, onOffActive);
        dfs(dataMngr, 1);
        int onOffThree;
        if (cum(i, 6, 2) != 0 && i->g_intOnOff == 3)
        {
            onOffThree = 1;
        }
        else
        {
            onOffThree = 0;
        }
        dgb(dataMngr, onOffThree);
        dfs(dataMngr, 1);
    }

    /// <summary>
    /// Emits 25 values in a fixed order, each followed by dfs(dataMngr, 1). Positions 3, 16 and 22
    /// are the constant 0, and czi indices 6, 7, 10, 11 and 16 appear twice. Index 14 is sent only
    /// in combination with cys. Reordering these lines changes which value reaches dgb at each
    /// position.
    /// </summary>
    internal static void cyg(CObject5579_190* i, CDataManager* dataMngr)
    {
        dgb(dataMngr, czi(i, 0));
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 1));
        dfs(dataMngr, 1);
        dgb(dataMngr, 0);
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 6));
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 7));
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 8));
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 9));
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 10));
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 11));
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 16));
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 4));
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 5));
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 15));
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 12));
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 13));
        dfs(dataMngr, 1);
        dgb(dataMngr, 0);
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 2));
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 3));
        dfs(dataMngr, 1);
        int solarActive;
        // The 19th value is 1 only when czi(i, 14) is nonzero and cys accepts the current client.
        if (czi(i, 14) != 0 && cys(i, i->g_intClient))
        {
            solarActive = 1;
        }
        else
        {
            solarActive = 0;
        }
        dgb(dataMngr, solarActive);
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 6));
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 7));
        dfs(dataMngr, 1);
        dgb(dataMngr, 0);
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 10));
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 11));
        dfs(dataMngr, 1);
        dgb(dataMngr, czi(i, 16));
        dfs(dataMngr, 1);
    }

    /// <summary>
    /// cyj is called with the client before any mixer field is read. Each of the four mixer fields
    /// is handled in two passes. In each pass, dgb receives the inverse of modeBit and then modeBit
    /// itself, but only when the field is nonzero. dfs(dataMngr, 1) is called twice either way, so
    /// every call makes exactly 16 dfs calls. Example: modeBit 1 with a nonzero field gives 0, 1,
    /// 0, 1.
    /// </summary>
    internal static void cyh(CObject5579_190* i, CDataManager* dataMngr)
    {
        cyj(i, i->g_intClient);
        int modeBit = cum(i, 6, 5);
        int repeat = 2;
        do
        {
            if (i->g_intVh1g_mu1 != 0)
            {
                int inverted = (modeBit == 0) ? 1 : 0;
                dgb(dataMngr, inverted);
            }
            dfs(dataMngr, 1);
            if (i->g_intVh1g_mu1 != 0)
            {
                dgb(dataMngr, modeBit);
            }
            dfs(dataMngr, 1);
            repeat--;
        }
        while (repeat > 0);
        repeat = 2;
        do
        {
            if (i->g_intVh2g_mu1 != 0)
            {
                int inverted = (modeBit == 0) ? 1 : 0;
                dgb(dataMngr, inverted);
            }
            dfs(dataMngr, 1);
            if (i->g_intVh2g_mu1 != 0)
            {
                dgb(dataMngr, modeBit);
            }
            dfs(dataMngr, 1);
            repeat--;
        }
        while (repeat > 0);
        // The mu2 fields take bit 5 of configuration 5 instead of configuration 6.
        modeBit = cum(i, 5, 5);
        repeat = 2;
        do
        {
            if (i->g_intVh1g_mu2 != 0)
            {
                int inverted = (modeBit == 0) ? 1 : 0;
                dgb(dataMngr, inverted);
            }
            dfs(dataMngr, 1);
            if (i->g_intVh1g_mu2 != 0)
            {
                dgb(dataMngr, modeBit);
            }
            dfs(dataMngr, 1);
            repeat--;
        }
        while (repeat > 0);
        repeat = 2;
        do
        {
            if (i->g_intVh2g_mu2 != 0)
            {
                int inverted = (modeBit == 0) ? 1 : 0;
                dgb(dataMngr, inverted);
            }
            dfs(dataMngr, 1);
            if (i->g_intVh2g_mu2 != 0)
            {
                dgb(dataMngr, modeBit);
            }
            dfs(dataMngr, 1);
            repeat--;
        }
        while (repeat > 0);
    }

    /// <summary>
    /// Emits two groups of four mixer fields, Vh1 first and then Vh2. Each group is followed by a
    /// dfs(dataMngr, 5) call with no value given to dgb. Then come four setpoint fields plus
    /// g_avgWerte_Vorlauf_Soll and g_intVThermAntrEin. Last is the tariff switch reduced to 0 or 1,
    /// so any nonzero value sends 1.
    /// </summary>
    internal static void cyi(CObject5579_190* i, CDataManager* dataMngr)
    {
        cyj(i, i->g_intClient);
        dgb(dataMngr, i->g_intVh1g_mu1);
        dfs(dataMngr, 1);
        dgb(dataMngr, i->g_intVh1g_mu2);
        dfs(dataMngr, 1);
        dgb(dataMngr, i->g_intVh1g_mu1g);
        dfs(dataMngr, 1);
        dgb(dataMngr, i->g_intVh1g_mu2g);
        dfs(dataMngr, 1);
        dfs(dataMngr, 5);
        dgb(dataMngr, i->g_intVh2g_mu1);
        dfs(dataMngr, 1);
        dgb(dataMngr, i->g_intVh2g_mu2);
        dfs(dataMngr, 1);
        dgb(dataMngr, i->g_intVh2g_mu1g);
        dfs(dataMngr, 1);
        dgb(dataMngr, i->g_intVh2g_mu2g);
        dfs(dataMngr, 1);
        dfs(dataMngr, 5);
        dgb(dataMngr, i->g_avgWerte_Vorlauf_Soll);
        dfs(dataMngr, 1);
        dgb(dataMngr, i->g_intSolltWrdfa);
        dfs(dataMngr, 1);
        dgb(dataMngr, i->g_intSolltWrdfbg1);
        dfs(dataMngr, 1);
        dgb(dataMngr, i->g_intSolltWrdfbg2);
        dfs(dataMngr, 1);
        dgb(dataMngr, i->g_intSolltWrdfb);
        dfs(dataMngr, 1);
        dgb(dataMngr, i->g_intVThermAntrEin);
        dfs(dataMngr, 1);
        int tariffSwitch;
        if (g_intTarifUmSchaltung_190 != 0)
        {
            tariffSwitch = 1;
        }
        else
        {
            tariffSwitch = 0;
        }
        dgb(dataMngr, tariffSwitch);
        dfs(dataMngr, 1);
    }

    /// <summary>
    /// Each wrapper from cyk to cyu first passes anlage and bit 18 of configuration 3 from
    /// g_byInitValues to SetzeAnlagenFunktionsweise. Only then does it call its query, so the bit
    /// is read fresh on every call. cys is the wrapper that cyg uses for its 19th value.
    /// </summary>
    internal static bool cyk(CObject5579_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
        return mitHK1(anlage);
    }

    internal static bool cyl(CObject5579_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
        return mitHK2(anlage);
    }

    internal static bool cym(CObject5579_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
        return mitHK3(anlage);
    }

    internal static bool cyn(CObject5579_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
        return mitWW(anlage);
    }

    internal static bool cyo(CObject5579_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
        return mitTauscher(anlage);
    }

    internal static bool cyp(CObject5579_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
        return mitWWmitMischer(anlage);
    }

    internal static bool cyq(CObject5579_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
        return mitUmschaltVentil(anlage);
    }

    internal static bool cyr(CObject5579_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
        return mitZP(anlage);
    }

    internal static bool cys(CObject5579_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
        return mitSolarKreis(anlage);
    }

    internal static bool cyt(CObject5579_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
        return HK1regeltNurBedarf(anlage);
    }

    internal static bool cyu(CObject5579_190* i, int anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, cum(i, 3, 18));
        return HK1UPGlobal(anlage);
    }
}
