/*
 * Holds the bit-level configuration helpers of Module1 and the routines that move configuration
 * and flag bits between an instance and a CDataManager. The bits live in raw bytes at fixed
 * offsets from the instance pointer: per-configuration set bits at nConf*3+28, per-configuration
 * allowed bits at nConf*3+4, and five flag blocks at offsets 60, 65, 70, 72 and 73. IsBitSet,
 * SetBit and ClearBit do the byte and mask arithmetic for all of them. The scheme number anlage is
 * the short at offset 54. The write routines emit values through bvz or bwa, each followed by bvs,
 * and the read routines pull values with bvu, so any change in the order or number of these calls
 * changes the sequence the data manager receives.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns 1 or 0 for a feature index by combining an anlage test with an awv call on the
    /// instance; anlage is the short at byte offset 54. An index without a case falls to default
    /// and gives 0; this includes 12, 13, 15 and 16, which ayv requests.
    /// </summary>
    internal static unsafe byte azq(CObject5575_140* i, byte nIndex)
    {
        short anlage = *(short*)((byte*)i + 54);
        bool enabled;
        switch (nIndex)
        {
            case 0:
                enabled = Module1.ayz(i, anlage) && Module1.awv(i, 2, (byte*)i + 46) != 0;
                break;
            case 1:
                enabled = Module1.aza(i, anlage) && Module1.awv(i, 2, (byte*)i + 43) != 0;
                break;
            case 2:
                enabled = Module1.azb(i, anlage) && Module1.awv(i, 1, (byte*)i + 40) != 0;
                break;
            case 3:
                enabled = Module1.azb(i, anlage) && Module1.awv(i, 2, (byte*)i + 40) != 0;
                break;
            case 4:
                enabled = Module1.ayz(i, anlage) && Module1.awv(i, 1, (byte*)i + 46) != 0;
                break;
            case 5:
                enabled = Module1.aza(i, anlage) && Module1.awv(i, 1, (byte*)i + 43) != 0;
                break;
            case 6:
                enabled = Module1.ayz(i, anlage);
                break;
            case 7:
                // && binds tighter than ||, so this is true for any aza scheme, or for an azd
                // scheme that azl does not match. E.g. 72 (tens 7) gives true, 110 gives false
                // because azl matches it.
                enabled = Module1.aza(i, anlage) || (Module1.azd(i, anlage) && !Module1.azl(i, anlage));
                break;
            case 8:
                enabled = Module1.azg(i, anlage);
                break;
            case 9:
                enabled = Module1.azb(i, anlage) && Module1.awv(i, 5, (byte*)i + 40) != 0;
                break;
            case 10:
                enabled = Module1.ayz(i, anlage) && Module1.awv(i, 3, (byte*)i + 46) != 0;
                break;
            case 11:
                // Two alternatives: an aza scheme with awv at offset 43, or an azd scheme with awv
                // at offset 40; either one is enough.
                enabled = (Module1.aza(i, anlage) && Module1.awv(i, 3, (byte*)i + 43) != 0)
                    || (Module1.azd(i, anlage) && Module1.awv(i, 3, (byte*)i + 40) != 0);
                break;
            case 14:
                // Because azg alone makes this case 1, the later test azq(i, 14) != 0 && azg(...)
                // in ayv comes down to azg.
                enabled = Module1.azg(i, anlage) || Module1.awv(i, 11, (byte*)i + 37) != 0;
                break;
            default:
                enabled = false;
                break;
        }
        return enabled ? (byte)1 : (byte)0;
    }

    /// <summary>
    /// True for any anlage in tens group 4 (40 to 49) and for exactly 30 and 100. The &amp;&amp; in
    /// the if binds before ||, so the outer test reads "group is neither 3 nor 10, or the units
    /// digit is not 0". E.g. 30 gives true, 31 false, 45 true, 100 true, 20 false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBaseScheme(CObject5575_140* i, int anlage)
    {
        int group = anlage / 10;
        if (group != 3 && group != 10 || anlage - group * 10 != 0)
        {
            if (group != 4)
            {
                return 0 != 0;
            }
        }
        return 1 != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSchemeGroup11(CObject5575_140* i, int anlage)
    {
        // Matches 110 to 119; C# division truncates toward zero, so negative values never match.
        return anlage / 10 == 11;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsConfig4Active(CObject5575_140* i, int anlage)
    {
        int result = 0;
        // && binds before ||, so the test is axa(i,4,3), or axa(i,4,20), or axa(i,6,3) together
        // with azj(anlage). Any of these counts only while axa(i,3,0) is 0. E.g. anlage 35
        // satisfies azj, so axa(i,6,3) alone is enough.
        if (Module1.axa(i, 4, 3) != 0 || Module1.axa(i, 4, 20) != 0 || Module1.axa(i, 6, 3) != 0 && Module1.azj(i, anlage))
        {
            if (Module1.axa(i, 3, 0) == 0)
            {
                result = 1;
            }
        }
        return result != 0;
    }

    /// <summary>
    /// Same gate as IsConfig6Active plus axa(i,6,2); every IsConfig*Active method here returns
    /// false while axa(i,3,0) is nonzero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsConfig6WithOption2Active(CObject5575_140* i, int anlage)
    {
        int result;
        if (Module1.axa(i, 6, 3) != 0 && Module1.axa(i, 6, 2) != 0 && Module1.axa(i, 6, 11) == 0 && Module1.axa(i, 3, 0) == 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsConfig5WithOption2Active(CObject5575_140* i, int anlage)
    {
        int result;
        // Unlike the configuration 6 variant, option 2 is accepted from either axa(i,6,2) or
        // axa(i,5,2).
        if (Module1.axa(i, 5, 3) != 0 && (Module1.axa(i, 6, 2) != 0 || Module1.axa(i, 5, 2) != 0) && Module1.axa(i, 5, 11) == 0 && Module1.axa(i, 3, 0) == 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsConfig6Active(CObject5575_140* i, int anlage)
    {
        int result;
        // Bit 3 must be nonzero and bit 11 zero for configuration 6, and axa(i,3,0) must be zero.
        if (Module1.axa(i, 6, 3) != 0 && Module1.axa(i, 6, 11) == 0 && Module1.axa(i, 3, 0) == 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsConfig5Active(CObject5575_140* i, int anlage)
    {
        int result;
        // Same pattern as IsConfig6Active, applied to configuration 5.
        if (Module1.axa(i, 5, 3) != 0 && Module1.axa(i, 5, 11) == 0 && Module1.axa(i, 3, 0) == 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result != 0;
    }

    /// <summary>
    /// Splits nr into byte nr &gt;&gt; 3 and bit nr % 8 of xconf, and builds the mask by shifting 1
    /// left bitIndex times. E.g. nr = 11 gives byte 1, bit 3, mask 0x08. Returns 1 when that bit is
    /// set, otherwise 0.
    /// </summary>
    internal static unsafe int IsBitSet(CObject5575_150* i, byte nr, byte* xconf)
    {
        byte bitIndex = (byte)(nr % 8);
        byte byteIndex = (byte)(nr >> 3);
        byte mask = 1;
        byte shift = bitIndex;
        if (shift != 0)
        {
            do
            {
                shift -= 1;
                mask = (byte)(mask << 1);
            }
            while (shift > 0);
        }
        return (xconf[byteIndex] & mask) != mask ? 0 : 1;
    }

    /// <summary>
    /// Uses the same byte and mask arithmetic as IsBitSet and ANDs with the inverted mask, so only
    /// the one bit changes, e.g. nr = 9 clears 0x02 in xconf[1].
    /// </summary>
    internal static unsafe void ClearBit(CObject5575_150* i, byte nr, byte* xconf)
    {
        byte bitIndex = (byte)(nr % 8);
        byte byteIndex = (byte)(nr >> 3);
        byte mask = 1;
        byte shift = bitIndex;
        if (shift != 0)
        {
            do
            {
                shift -= 1;
                mask = (byte)(mask << 1);
            }
            while (shift > 0);
        }
        xconf[byteIndex] = (byte)(~mask & xconf[byteIndex]);
    }

    /// <summary>
    /// ORs the mask in; setting a bit that is already set leaves the byte unchanged.
    /// </summary>
    internal static unsafe void SetBit(CObject5575_150* i, byte nr, byte* xconf)
    {
        byte bitIndex = (byte)(nr % 8);
        byte byteIndex = (byte)(nr >> 3);
        byte mask = 1;
        byte shift = bitIndex;
        if (shift != 0)
        {
            do
            {
                shift -= 1;
                mask = (byte)(mask << 1);
            }
            while (shift > 0);
        }
        xconf[byteIndex] = (byte)(xconf[byteIndex] | mask);
    }

    /// <summary>
    /// The allowed bits of configuration nConf are three bytes at offset nConf*3+4, so bits 0 to 23
    /// stay within that configuration's bytes; for nConf 6 the bytes start at offset 22.
    /// </summary>
    internal static unsafe int IsConfigBitAllowed(CObject5575_150* i, int nConf, int nBit)
    {
        return Module1.IsBitSet(i, (byte)nBit, (byte*)i + nConf * 3 + 4);
    }

    /// <summary>
    /// The set bits of configuration nConf lie 24 bytes further on, at nConf*3+28; nConf 1 starts
    /// at 31 and nConf 6 at 46. A nonzero bSet sets the bit, zero clears it.
    /// </summary>
    internal static unsafe void SetConfigBit(CObject5575_150* i, int nConf, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            Module1.SetBit(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
            return;
        }
        Module1.ClearBit(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
    }

    internal static unsafe int IsConfigBitSet(CObject5575_150* i, int nConf, int nBit)
    {
        return Module1.IsBitSet(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
    }

    /// <summary>
    /// Flag block 1 starts at offset 60; the read and write loops use bits 1 to 33, i.e. bytes 60
    /// to 64, which ends just before block 2 at 65.
    /// </summary>
    internal static unsafe void SetFlagBlock1Bit(CObject5575_150* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            Module1.SetBit(i, (byte)nBit, (byte*)i + 60);
            return;
        }
        Module1.ClearBit(i, (byte)nBit, (byte*)i + 60);
    }

    internal static unsafe int GetFlagBlock1Bit(CObject5575_150* i, int nBit)
    {
        return Module1.IsBitSet(i, (byte)nBit, (byte*)i + 60);
    }

    /// <summary>
    /// Flag block 2 starts at offset 65; bits 1 to 31 cover bytes 65 to 68.
    /// </summary>
    internal static unsafe void SetFlagBlock2Bit(CObject5575_150* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            Module1.SetBit(i, (byte)nBit, (byte*)i + 65);
            return;
        }
        Module1.ClearBit(i, (byte)nBit, (byte*)i + 65);
    }

    internal static unsafe int GetFlagBlock2Bit(CObject5575_150* i, int nBit)
    {
        return Module1.IsBitSet(i, (byte)nBit, (byte*)i + 65);
    }

    /// <summary>
    /// Flag block 3 starts at offset 70; bits 1 to 12 cover bytes 70 and 71.
    /// </summary>
    internal static unsafe void SetFlagBlock3Bit(CObject5575_150* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            Module1.SetBit(i, (byte)nBit, (byte*)i + 70);
            return;
        }
        Module1.ClearBit(i, (byte)nBit, (byte*)i + 70);
    }

    internal static unsafe int GetFlagBlock3Bit(CObject5575_150* i, int nBit)
    {
        return Module1.IsBitSet(i, (byte)nBit, (byte*)i + 70);
    }

    /// <summary>
    /// Flag block 4 is the single byte at offset 72; only bits 1 and 2 are used.
    /// </summary>
    internal static unsafe void SetFlagBlock4Bit(CObject5575_150* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            Module1.SetBit(i, (byte)nBit, (byte*)i + 72);
            return;
        }
        Module1.ClearBit(i, (byte)nBit, (byte*)i + 72);
    }

    internal static unsafe int GetFlagBlock4Bit(CObject5575_150* i, int nBit)
    {
        return Module1.IsBitSet(i, (byte)nBit, (byte*)i + 72);
    }

    /// <summary>
    /// Flag block 5 starts at offset 73; bits 1 to 12 cover bytes 73 and 74.
    /// </summary>
    internal static unsafe void SetFlagBlock5Bit(CObject5575_150* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            Module1.SetBit(i, (byte)nBit, (byte*)i + 73);
            return;
        }
        Module1.ClearBit(i, (byte)nBit, (byte*)i + 73);
    }

    internal static unsafe int GetFlagBlock5Bit(CObject5575_150* i, int nBit)
    {
        return Module1.IsBitSet(i, (byte)nBit, (byte*)i + 73);
    }

    /// <summary>
    /// A configuration bit counts as enabled only when it is both set and allowed.
    /// </summary>
    private static unsafe bool IsConfigEnabled(CObject5575_150* i, int nConf, int nBit)
    {
        return Module1.IsConfigBitSet(i, nConf, nBit) != 0 && Module1.IsConfigBitAllowed(i, nConf, nBit) != 0;
    }

    /// <summary>
    /// Inverted encoding: an enabled flag passes 0 to bvz and a disabled one passes 1, and each of
    /// the count entries is followed by bvs(dataMngr, 1); a count of 0 writes nothing.
    /// </summary>
    private static unsafe void WriteFlag(CDataManager* dataMngr, bool enabled, int count)
    {
        for (int n = 0; n < count; n++)
        {
            Module1.bvz(dataMngr, enabled ? 0 : 1);
            Module1.bvs(dataMngr, 1);
        }
    }

    /// <summary>
    /// Emits the configuration flags in a fixed sequence (configurations 6, 5, 4, 3, 2, then 1)
    /// through WriteFlag. The count argument repeats one value over several entries, so changing an
    /// order or a count moves every later entry.
    /// </summary>
    internal static unsafe void WriteConfigurationFlags(CObject5575_150* i, CDataManager* dataMngr)
    {
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 6, 3), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 6, 9), 2);
        // Bit 12 splits the next seven entries: if set, four enabled then three disabled; if
        // clear, four disabled then three enabled. This bit is tested without the allowed check.
        Module1.WriteFlag(dataMngr, Module1.IsConfigBitSet(i, 6, 12) != 0, 4);
        Module1.WriteFlag(dataMngr, Module1.IsConfigBitSet(i, 6, 12) == 0, 3);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 6, 13), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 6, 14), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 6, 17), 1);
        // Bit 5 is used as set-only, without the allowed check; configuration 5 below does the
        // same.
        Module1.WriteFlag(dataMngr, Module1.IsConfigBitSet(i, 6, 5) != 0, 4);

        // Configuration 5 repeats the configuration 6 sequence except for the bit 17 entry.
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 5, 3), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 5, 9), 2);
        Module1.WriteFlag(dataMngr, Module1.IsConfigBitSet(i, 5, 12) != 0, 4);
        Module1.WriteFlag(dataMngr, Module1.IsConfigBitSet(i, 5, 12) == 0, 3);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 5, 13), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 5, 14), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigBitSet(i, 5, 5) != 0, 4);

        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 4, 3), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 4, 4), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 4, 6), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 4, 6), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 4, 8), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 4, 8), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 4, 9), 1);

        // anlage, the short at offset 54, gates the bit 12 entries through beb; when beb is false,
        // all seven entries are disabled whatever bit 12 holds.
        short anlage = *(short*)((byte*)i + 54);
        Module1.WriteFlag(dataMngr, Module1.IsConfigBitSet(i, 4, 12) != 0 && Module1.beb(i, anlage), 4);
        Module1.WriteFlag(dataMngr, Module1.IsConfigBitSet(i, 4, 12) == 0 && Module1.beb(i, anlage), 3);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 4, 13), 1);

        // Both bvz calls pass the same value, and bvu is read right after each with no bvs between
        // them. The entry that follows is enabled only when the two reads agree and bit 14 is set.
        bool config4Bit14 = Module1.IsConfigBitSet(i, 4, 14) != 0;
        Module1.WriteFlag(dataMngr, config4Bit14, 2);
        Module1.bvz(dataMngr, config4Bit14 ? 0 : 1);
        int firstValue = Module1.bvu(dataMngr);
        Module1.bvz(dataMngr, config4Bit14 ? 0 : 1);
        int secondValue = Module1.bvu(dataMngr);
        Module1.WriteFlag(dataMngr, firstValue == secondValue && config4Bit14, 1);
        // A second scheme number, the short at offset 52, feeds bdu and bdy here and bdx for bit
        // 13 of configuration 3.
        short secondaryAnlage = *(short*)((byte*)i + 52);
        Module1.WriteFlag(dataMngr, config4Bit14 && (Module1.bdu(i, secondaryAnlage) || Module1.bdy(i, secondaryAnlage)), 1);

        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 3, 4), 5);
        // Bits 5 and 6 exclude each other: each entry is enabled only when its own bit is set and
        // allowed and the other bit is clear, so with both bits set both entries are disabled.
        Module1.WriteFlag(dataMngr, Module1.IsConfigBitSet(i, 3, 5) != 0 && Module1.IsConfigBitSet(i, 3, 6) == 0 && Module1.IsConfigBitAllowed(i, 3, 5) != 0, 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigBitSet(i, 3, 6) != 0 && Module1.IsConfigBitSet(i, 3, 5) == 0 && Module1.IsConfigBitAllowed(i, 3, 6) != 0, 1);

        // Bits 10 and 11 each frame two anlage-dependent bdx entries between plain ones: 1, 2 and
        // 1 entries for bit 10; 3, 2 and 1 for bit 11.
        bool config3Bit10 = Module1.IsConfigEnabled(i, 3, 10);
        Module1.WriteFlag(dataMngr, config3Bit10, 1);
        Module1.WriteFlag(dataMngr, config3Bit10 && Module1.bdx(i, anlage), 2);
        Module1.WriteFlag(dataMngr, config3Bit10, 1);

        bool config3Bit11 = Module1.IsConfigEnabled(i, 3, 11);
        Module1.WriteFlag(dataMngr, config3Bit11, 3);
        Module1.WriteFlag(dataMngr, config3Bit11 && Module1.bdx(i, anlage), 2);
        Module1.WriteFlag(dataMngr, config3Bit11, 1);

        // A single bvs call with no bvz value before it sits between the bit 11 and bit 12
        // entries.
        Module1.bvs(dataMngr, 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigBitSet(i, 3, 12) != 0, 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigBitSet(i, 3, 19) != 0, 2);

        bool config3Bit13 = Module1.IsConfigEnabled(i, 3, 13);
        Module1.WriteFlag(dataMngr, config3Bit13, 1);
        Module1.WriteFlag(dataMngr, config3Bit13 && Module1.bdx(i, secondaryAnlage), 2);
        Module1.WriteFlag(dataMngr, config3Bit13, 1);

        // Configuration 2 uses set bits only, without the allowed check, for bits 10, 11 and 12.
        Module1.WriteFlag(dataMngr, Module1.IsConfigBitSet(i, 2, 10) != 0, 9);

        bool config2Bit11 = Module1.IsConfigBitSet(i, 2, 11) != 0;
        Module1.WriteFlag(dataMngr, config2Bit11, 1);
        Module1.WriteFlag(dataMngr, config2Bit11 && Module1.bdx(i, anlage), 2);
        Module1.WriteFlag(dataMngr, config2Bit11, 1);

        bool config2Bit12 = Module1.IsConfigBitSet(i, 2, 12) != 0;
        Module1.WriteFlag(dataMngr, config2Bit12, 1);
        Module1.WriteFlag(dataMngr, config2Bit12 && Module1.bdx(i, anlage), 2);
        Module1.WriteFlag(dataMngr, config2Bit12, 1);

        // Configuration 1 entries each need both set and allowed; bit 20 fills two entries and
        // every other bit fills one.
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 1, 1), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 1, 3), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 1, 4), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 1, 6), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 1, 7), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 1, 8), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 1, 9), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 1, 10), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 1, 11), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 1, 13), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 1, 14), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 1, 15), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 1, 20), 2);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 1, 21), 1);
        Module1.WriteFlag(dataMngr, Module1.IsConfigEnabled(i, 1, 22), 1);

        // Ends with 21 entries that are always enabled, i.e. 21 zeros passed to bvz.
        Module1.WriteFlag(dataMngr, true, 21);
    }

    /// <summary>
    /// Reads 33 values with bvu into bits 1 to 33 of block 1, where nonzero sets a bit and zero
    /// clears it; bit 0 is not touched. Unlike the write loop, there is no bvs call between the
    /// reads.
    /// </summary>
    internal static unsafe void ReadFlagBlock1(CObject5575_150* i, CDataManager* dataMngr)
    {
        for (int j = 1; j <= 33; j++)
        {
            Module1.SetFlagBlock1Bit(i, j, Module1.bvu(dataMngr));
        }
    }

    /// <summary>
    /// Writes the same 33 bits in the same order, each as 1 or 0 through bwa followed by
    /// bvs(dataMngr, 1).
    /// </summary>
    internal static unsafe void WriteFlagBlock1(CObject5575_150* i, CDataManager* dataMngr)
    {
        for (int j = 1; j <= 33; j++)
        {
            Module1.bwa(dataMngr, Module1.GetFlagBlock1Bit(i, j));
            Module1.bvs(dataMngr, 1);
        }
    }

    /// <summary>
    /// Reads 31 values into bits 1 to 31 of block 2, with no bvs between the reads.
    /// </summary>
    internal static unsafe void ReadFlagBlock2(CObject5575_150* i, CDataManager* dataMngr)
    {
        for (int j = 1; j <= 31; j++)
        {
            Module1.SetFlagBlock2Bit(i, j, Module1.bvu(dataMngr));
        }
    }

    /// <summary>
    /// Writes bits 1 to 31 of block 2, each followed by bvs.
    /// </summary>
    internal static unsafe void WriteFlagBlock2(CObject5575_150* i, CDataManager* dataMngr)
    {
        for (int j = 1; j <= 31; j++)
        {
            Module1.bwa(dataMngr, Module1.GetFlagBlock2Bit(i, j));
            Module1.bvs(dataMngr, 1);
        }
    }

    /// <summary>
    /// Reads 12 values into bits 1 to 12 of block 3.
    /// </summary>
    internal static unsafe void ReadFlagBlock3(CObject5575_150* i, CDataManager* dataMngr)
    {
        for (int j = 1; j <= 12; j++)
        {
            Module1.SetFlagBlock3Bit(i, j, Module1.bvu(dataMngr));
        }
    }

    /// <summary>
    /// Writes bits 1 to 12 of block 3, each followed by bvs.
    /// </summary>
    internal static unsafe void WriteFlagBlock3(CObject5575_150* i, CDataManager* dataMngr)
    {
        for (int j = 1; j <= 12; j++)
        {
            Module1.bwa(dataMngr, Module1.GetFlagBlock3Bit(i, j));
            Module1.bvs(dataMngr, 1);
        }
    }

    /// <summary>
    /// Reads two values into bits 1 and 2 of block 4.
    /// </summary>
    internal static unsafe void ReadFlagBlock4(CObject5575_150* i, CDataManager* dataMngr)
    {
        for (int j = 1; j <= 2; j++)
        {
            Module1.SetFlagBlock4Bit(i, j, Module1.bvu(dataMngr));
        }
    }

    /// <summary>
    /// Writes bits 1 and 2 of block 4, each followed by bvs.
    /// </summary>
    internal static unsafe void WriteFlagBlock4(CObject5575_150* i, CDataManager* dataMngr)
    {
        for (int j = 1; j <= 2; j++)
        {
            Module1.bwa(dataMngr, Module1.GetFlagBlock4Bit(i, j));
            Module1.bvs(dataMngr, 1);
        }
    }

    /// <summary>
    /// Reads 12 values into bits 1 to 12 of block 5.
    /// </summary>
    internal static unsafe void ReadFlagBlock5(CObject5575_150* i, CDataManager* dataMngr)
    {
        for (int j = 1; j <= 12; j++)
        {
            Module1.SetFlagBlock5Bit(i, j, Module1.bvu(dataMngr));
        }
    }

    /// <summary>
    /// Writes bits 1 to 12 of block 5, each followed by bvs.
    /// </summary>
    internal static unsafe void WriteFlagBlock5(CObject5575_150* i, CDataManager* dataMngr)
    {
        for (int j = 1; j <= 12; j++)
        {
            Module1.bwa(dataMngr, Module1.GetFlagBlock5Bit(i, j));
            Module1.bvs(dataMngr, 1);
        }
    }

    /// <summary>
    /// Writes three plain (not inverted) values through bwa: configuration 6 bit 3 or bit 2 set;
    /// bit 2 set with the short at offset 56 equal to 2 or 3; bit 2 set with that short equal to 3.
    /// E.g. bit 2 set and 3 at offset 56 gives 1, 1, 1; with 2 it gives 1, 1, 0; only bit 3 set
    /// gives 1, 0, 0.
    /// </summary>
    internal static unsafe void WriteConfig6Status(CObject5575_150* i, CDataManager* dataMngr)
    {
        int config6Active;
        if (Module1.IsConfigBitSet(i, 6, 3) != 0 || Module1.IsConfigBitSet(i, 6, 2) != 0)
        {
            config6Active = 1;
        }
        else
        {
            config6Active = 0;
        }
        Module1.bwa(dataMngr, config6Active);
        Module1.bvs(dataMngr, 1);
        int modeActive;
        if (Module1.IsConfigBitSet(i, 6, 2) != 0)
        {
            short mode = *(short*)((byte*)i + 56);
            if (mode == 2 || mode == 3)
            {
                modeActive = 1;
            }
            else
            {
                modeActive = 0;
            }
        }
        else
        {
            modeActive = 0;
        }
        Module1.bwa(dataMngr, modeActive);
        Module1.bvs(dataMngr, 1);
        int mode3Active;
        if (Module1.IsConfigBitSet(i, 6, 2) != 0 && *(short*)((byte*)i + 56) == 3)
        {
            mode3Active = 1;
        }
        else
        {
            mode3Active = 0;
        }
        Module1.bwa(dataMngr, mode3Active);
        Module1.bvs(dataMngr, 1);
    }
}
