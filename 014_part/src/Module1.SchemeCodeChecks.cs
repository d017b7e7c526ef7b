/*
 * Fills a fixed run of flag entries in the data manager from one controller object. Each entry is
 * a value written with SetVisibleFlag, followed by SkipListNodes to move on, so the call order
 * alone decides which entry each value lands in. Most flags combine the installation code read
 * from offset 62 with single configuration bits, tested through the code classifiers further down.
 * The GetConfBit, SetConfBit and ClearConfBit helpers address one bit in a packed byte block.
 * GetConfigBit and GetAltConfigBit pick that block from three-byte tables inside the object.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Writes 25 entries in a fixed order; adding or removing any write-and-skip pair shifts every
    /// later entry.
    /// </summary>
    internal static unsafe void WriteChannelFlags(CObject5573_180* i, CDataManager* dataMngr)
    {
        // The installation code is read again from offset 62 for each flag, so every condition
        // sees the value current at that call.
        SetVisibleFlag(dataMngr, (IsBaseGroupValue(i, *(short*)((nint)i + 62)) && GetConfigBit(i, 2, (byte*)((nint)i + 50)) != 0) ? 1 : 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, (IsSpecialGroupCode(i, *(short*)((nint)i + 62)) && GetConfigBit(i, 2, (byte*)((nint)i + 47)) != 0) ? 1 : 0);
        SkipListNodes(dataMngr, 1);
        // A constant 0 entry still needs its skip, so that the entries after it stay aligned.
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, IsBaseGroupValue(i, *(short*)((nint)i + 62)) ? 1 : 0);
        SkipListNodes(dataMngr, 1);
        short anlage = *(short*)((nint)i + 62);
        // True for codes 30 to 49 except 35, for 100 to 109, and for 19, 70 to 89 and 110 to 119
        // except 110 and 113; for example 112 gives 1 and 113 gives 0.
        SetVisibleFlag(dataMngr, (IsSpecialGroupCode(i, anlage) || (IsSeventhEighthGroup(i, anlage) && !IsElevenWithZeroOrThree(i, anlage))) ? 1 : 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, IsThreeOrFourCode(i, *(short*)((nint)i + 62)) ? 1 : 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, (IsNotTerminalCode(i, *(short*)((nint)i + 62)) && GetConfigBit(i, 5, (byte*)((nint)i + 44)) != 0) ? 1 : 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, (IsBaseGroupValue(i, *(short*)((nint)i + 62)) && GetConfigBit(i, 3, (byte*)((nint)i + 50)) != 0) ? 1 : 0);
        SkipListNodes(dataMngr, 1);
        anlage = *(short*)((nint)i + 62);
        // The special group (30s, 40s, 100s) and the seventh/eighth group (19, 70s, 80s, 110s)
        // never overlap, so only one bit source counts for a given code: 42 tests the block at
        // offset 47, and 82 tests the one at 44.
        SetVisibleFlag(dataMngr, ((IsSpecialGroupCode(i, anlage) && GetConfigBit(i, 3, (byte*)((nint)i + 47)) != 0) || (IsSeventhEighthGroup(i, anlage) && GetConfigBit(i, 3, (byte*)((nint)i + 44)) != 0)) ? 1 : 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, (IsBaseGroupValue(i, *(short*)((nint)i + 62)) && GetConfigBit(i, 1, (byte*)((nint)i + 50)) != 0) ? 1 : 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, (IsSpecialGroupCode(i, *(short*)((nint)i + 62)) && GetConfigBit(i, 1, (byte*)((nint)i + 47)) != 0) ? 1 : 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, (IsNotTerminalCode(i, *(short*)((nint)i + 62)) && GetConfigBit(i, 1, (byte*)((nint)i + 44)) != 0) ? 1 : 0);
        SkipListNodes(dataMngr, 1);
        anlage = *(short*)((nint)i + 62);
        // Codes for which IsNotTerminalCode is false, such as 40 or 35, always make this part
        // false, whatever the bit holds.
        bool secondInput = IsNotTerminalCode(i, anlage) && GetConfigBit(i, 2, (byte*)((nint)i + 44)) != 0;
        bool alternateInput = (IsThreeOrFourCode(i, anlage) || GetConfigBit(i, 11, (byte*)((nint)i + 41)) != 0) && IsThreeOrFourCode(i, anlage);
        SetVisibleFlag(dataMngr, (secondInput || alternateInput) ? 1 : 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);
        // Entries from here on use the same conditions as the fourth, fifth, eighth and ninth
        // entries above, so any change to one of those conditions has a matching place here.
        SetVisibleFlag(dataMngr, IsBaseGroupValue(i, *(short*)((nint)i + 62)) ? 1 : 0);
        SkipListNodes(dataMngr, 1);
        anlage = *(short*)((nint)i + 62);
        SetVisibleFlag(dataMngr, (IsSpecialGroupCode(i, anlage) || (IsSeventhEighthGroup(i, anlage) && !IsElevenWithZeroOrThree(i, anlage))) ? 1 : 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, (IsBaseGroupValue(i, *(short*)((nint)i + 62)) && GetConfigBit(i, 3, (byte*)((nint)i + 50)) != 0) ? 1 : 0);
        SkipListNodes(dataMngr, 1);
        anlage = *(short*)((nint)i + 62);
        SetVisibleFlag(dataMngr, ((IsSpecialGroupCode(i, anlage) && GetConfigBit(i, 3, (byte*)((nint)i + 47)) != 0) || (IsSeventhEighthGroup(i, anlage) && GetConfigBit(i, 3, (byte*)((nint)i + 44)) != 0)) ? 1 : 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);
    }

    /// <summary>
    /// Writes four blocks of four entries, 16 in all. Each block loops twice, writing the inverse
    /// of a bit and then the bit itself, but only when its int field (offsets 84, 88, 92, 96) is
    /// nonzero. The skips always run, so the entry count never changes.
    /// </summary>
    internal static unsafe void WriteCounterPairs(CObject5573_180* i, CDataManager* dataMngr)
    {
        GetAnlageGroup(i, *(short*)((nint)i + 62));
        // The first two blocks use bit 5 from the block at offset 50, and the last two use the
        // block at offset 47. With p equal to 1 and a nonzero field at 84, the first block writes
        // 0, 1, 0, 1.
        int p = GetConfigBit(i, 5, (byte*)((nint)i + 50));
        uint num = 2u;
        do
        {
            // When the field is zero, nothing is written, and the entry keeps whatever value it
            // had before this call.
            if (*(int*)((nint)i + 84) != 0)
            {
                SetVisibleFlag(dataMngr, p == 0 ? 1 : 0);
            }

            SkipListNodes(dataMngr, 1);
            if (*(int*)((nint)i + 84) != 0)
            {
                SetVisibleFlag(dataMngr, p);
            }

            SkipListNodes(dataMngr, 1);
            num--;
        }
        while (num > 0);
        uint num2 = 2u;
        do
        {
            if (*(int*)((nint)i + 88) != 0)
            {
                SetVisibleFlag(dataMngr, p == 0 ? 1 : 0);
            }

            SkipListNodes(dataMngr, 1);
            if (*(int*)((nint)i + 88) != 0)
            {
                SetVisibleFlag(dataMngr, p);
            }

            SkipListNodes(dataMngr, 1);
            num2--;
        }
        while (num2 > 0);
        int p2 = GetConfigBit(i, 5, (byte*)((nint)i + 47));
        uint num3 = 2u;
        do
        {
            if (*(int*)((nint)i + 92) != 0)
            {
                SetVisibleFlag(dataMngr, p2 == 0 ? 1 : 0);
            }

            SkipListNodes(dataMngr, 1);
            if (*(int*)((nint)i + 92) != 0)
            {
                SetVisibleFlag(dataMngr, p2);
            }

            SkipListNodes(dataMngr, 1);
            num3--;
        }
        while (num3 > 0);
        uint num4 = 2u;
        do
        {
            if (*(int*)((nint)i + 96) != 0)
            {
                SetVisibleFlag(dataMngr, p2 == 0 ? 1 : 0);
            }

            SkipListNodes(dataMngr, 1);
            if (*(int*)((nint)i + 96) != 0)
            {
                SetVisibleFlag(dataMngr, p2);
            }

            SkipListNodes(dataMngr, 1);
            num4--;
        }
        while (num4 > 0);
    }

    /// <summary>
    /// Writes the raw int fields as entry values, not 0 or 1, across 18 entries, with gaps of three
    /// and five entries left unwritten.
    /// </summary>
    internal static unsafe void WriteCounterValues(CObject5573_180* i, CDataManager* dataMngr)
    {
        GetAnlageGroup(i, *(short*)((nint)i + 62));
        SetVisibleFlag(dataMngr, *(int*)((nint)i + 84));
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, *(int*)((nint)i + 92));
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, *(int*)((nint)i + 100));
        SkipListNodes(dataMngr, 1);
        // Skips three entries at once, which is the same as three single skips with no value
        // written.
        SkipListNodes(dataMngr, 3);
        SetVisibleFlag(dataMngr, *(int*)((nint)i + 84));
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, *(int*)((nint)i + 92));
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, *(int*)((nint)i + 100));
        SkipListNodes(dataMngr, 1);
        SkipListNodes(dataMngr, 5);
        SetVisibleFlag(dataMngr, *(int*)((nint)i + 116));
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, *(int*)((nint)i + 92));
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, *(int*)((nint)i + 100));
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, *(int*)((nint)i + 104));
        SkipListNodes(dataMngr, 1);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBaseGroupValue(CObject5573_180* i, int anlage)
    {
        int group = anlage / 10;
        if ((uint)(group - 1) <= 10u)
        {
            return group != 1 || anlage - group * 10 != 9;
        }

        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSpecialGroupCode(CObject5573_180* i, int anlage)
    {
        int group = anlage / 10;
        if (group == 3)
        {
            return anlage - group * 10 != 5;
        }

        return group == 4 || group == 10;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotTerminalCode(CObject5573_180* i, int anlage)
    {
        int group = anlage / 10;
        int digit = anlage - group * 10;
        if ((digit == 0 && group != 11 && group != 2) || (group == 3 && digit == 5))
        {
            return false;
        }

        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOddPatternCode(CObject5573_180* i, int anlage)
    {
        int group = anlage / 10;
        int digit = anlage - group * 10;
        if (digit == 0 || digit % 2 != 0)
        {
            return (group == 1 || group == 11) && digit == 9;
        }

        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSeventhEighthGroup(CObject5573_180* i, int anlage)
    {
        int group = anlage / 10;
        switch (group)
        {
        case 7:
        case 8:
        case 11:
            return true;
        default:
            return group == 1 && anlage - group * 10 == 9;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCodeTwenty(CObject5573_180* i, int anlage)
    {
        return anlage == 20;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsThreeOrFourCode(CObject5573_180* i, int anlage)
    {
        int group = anlage / 10;
        int digit = anlage - group * 10;
        if (digit == 3 || digit == 4)
        {
            return true;
        }

        return group == 1 && (digit == 7 || digit == 8);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsGroupThreeSevenCode(CObject5573_180* i, int anlage)
    {
        int group = anlage / 10;
        switch (group)
        {
        case 3:
        case 7:
            return true;
        default:
            return group == 1 && anlage - group * 10 >= 5;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTwentyOrThirty(CObject5573_180* i, int anlage)
    {
        switch (anlage)
        {
        case 20:
        case 30:
            return true;
        default:
            return anlage / 10 == 7;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRangeCode(CObject5573_180* i, int anlage)
    {
        int group = anlage / 10;
        int digit = anlage - group * 10;
        switch (group)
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

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPairGroupCode(CObject5573_180* i, int anlage)
    {
        int group = anlage / 10;
        int digit = anlage - group * 10;
        switch (group)
        {
        case 2:
        case 8:
            return true;
        case 4:
            return digit >= 1 && digit < 5;
        default:
            return false;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsElevenWithZeroOrThree(CObject5573_180* i, int anlage)
    {
        int group = anlage / 10;
        int digit = anlage - group * 10;
        return group == 11 && (digit == 0 || digit == 3);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSixEightCode(CObject5573_180* i, int anlage)
    {
        int group = anlage / 10;
        int digit = anlage - group * 10;
        if (group == 1)
        {
            return digit == 6 || digit == 8;
        }

        if ((group == 7 || group == 8) && digit == 2)
        {
            return true;
        }

        return group == 11 && (digit == 1 || digit == 2 || digit == 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFortyFiveCode(CObject5573_180* i, int anlage)
    {
        // With group 11, anlage minus 110 is the last digit, so the second case is exactly 119.
        return anlage == 45 || (anlage / 10 == 11 && anlage - 110 == 9);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMarkedRangeCode(CObject5573_180* i, int anlage)
    {
        if (IsRangeCode(i, anlage))
        {
            return !IsGroupThreeSevenCode(i, anlage) || IsSpecialGroupCode(i, anlage);
        }

        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNineTailCode(CObject5573_180* i, int anlage)
    {
        int group = anlage / 10;
        int digit = anlage - group * 10;
        return (group == 1 || group == 11) && digit == 9;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsElevenOrOneNine(CObject5573_180* i, int anlage)
    {
        int group = anlage / 10;
        return group == 11 || (group == 1 && anlage - group * 10 == 9);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ShouldSkipCode(CObject5573_180* i, int anlage)
    {
        byte* p = (byte*)((nint)i + 44);
        if (GetConfigBit(i, 3, p) != 0 || GetConfigBit(i, 20, p) != 0 || (GetConfigBit(i, 3, (byte*)((nint)i + 50)) != 0 && IsRangeCode(i, anlage)))
        {
            return GetConfigBit(i, 0, (byte*)((nint)i + 41)) == 0;
        }

        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCompositeCode(CObject5573_180* i, int anlage)
    {
        byte* p = (byte*)((nint)i + 50);
        return GetConfigBit(i, 3, p) != 0 && GetConfigBit(i, 2, p) != 0 && GetConfigBit(i, 11, p) == 0 && GetConfigBit(i, 0, (byte*)((nint)i + 41)) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAlternateCode(CObject5573_180* i, int anlage)
    {
        byte* p2 = (byte*)((nint)i + 47);
        return GetConfigBit(i, 3, p2) != 0
            && (GetConfigBit(i, 2, (byte*)((nint)i + 50)) != 0 || GetConfigBit(i, 2, p2) != 0)
            && GetConfigBit(i, 11, p2) == 0
            && GetConfigBit(i, 0, (byte*)((nint)i + 41)) == 0;
    }

    internal static unsafe int GetConfBit(CObject5573_190* i, byte nr, byte* xconf)
    {
        byte b2 = (byte)(nr % 8);
        byte b3 = (byte)(nr >> 3);
        byte b = 1;
        if (b2 != 0)
        {
            do
            {
                b2 = (byte)(b2 - 1);
                b = (byte)((uint)b << 1);
            }
            while (b2 > 0);
        }

        // Masking and then comparing with the mask gives exactly 1 or 0, even when other bits in
        // the byte are set.
        byte b4 = (byte)(*(byte*)(b3 + (nint)xconf) & b);
        return b4 == b ? 1 : 0;
    }

    internal static unsafe void ClearConfBit(CObject5573_190* i, byte nr, byte* xconf)
    {
        byte b = (byte)(nr % 8);
        nint num = (byte)(nr >> 3);
        byte b2 = 1;
        if (b != 0)
        {
            do
            {
                b = (byte)(b - 1);
                b2 = (byte)((uint)b2 << 1);
            }
            while (b > 0);
        }

        byte* ptr = (byte*)((nint)xconf + num);
        *ptr = (byte)(~b2 & *ptr);
    }

    internal static unsafe void SetConfBit(CObject5573_190* i, byte nr, byte* xconf)
    {
        byte b = (byte)(nr % 8);
        nint index = (byte)(nr >> 3);
        byte b2 = 1;
        if (b != 0)
        {
            do
            {
                b = (byte)(b - 1);
                b2 = (byte)((uint)b2 << 1);
            }
            while (b > 0);
        }

        *(byte*)((nint)xconf + index) = (byte)(*(byte*)((nint)xconf + index) | b2);
    }

    internal static unsafe int GetConfigBit(CObject5573_190* i, int nConf, int nBit)
    {
        // Configuration n starts at byte 4 plus 3n, so configuration 2 starts at offset 10. Its
        // three bytes hold bits 0 to 23, and nBit is cut to a byte before use.
        return GetConfBit(i, (byte)nBit, (byte*)((nint)i + nConf * 3 + 4));
    }

    internal static unsafe int GetAltConfigBit(CObject5573_190* i, int nConf, int nBit)
    {
        // Same three-byte stride, but the table starts at offset 32. In the other object type, the
        // blocks read at offsets 41, 44, 47 and 50 are also three bytes apart.
        return GetConfBit(i, (byte)nBit, (byte*)((nint)i + nConf * 3 + 32));
    }
}
