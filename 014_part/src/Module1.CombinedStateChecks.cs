internal unsafe partial class Module1
{
    /// <summary>
    /// Calls SelectAnlage with the short at offset 62, then makes a fixed run of SetVisibleFlag and
    /// SkipListNodes calls on dataMngr. The ints at offsets 84, 92 and 100 are passed twice, and
    /// those at 116 and 104 once. Adding, removing or reordering a call changes which flag lines up
    /// with which later step.
    /// </summary>
    internal static void WriteStatusBlock(CObject5573_190* self, CDataManager* @dataMngr)
    {
        SelectAnlage(self, *(short*)((nint)self + 62));
        SetVisibleFlag(dataMngr, *(int*)((nint)self + 84));
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, *(int*)((nint)self + 92));
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, *(int*)((nint)self + 100));
        SkipListNodes(dataMngr, 1);
        // This skip of 3 follows the single skip just before it, so four node skips separate the
        // first group of three flags from the second.
        SkipListNodes(dataMngr, 3);
        SetVisibleFlag(dataMngr, *(int*)((nint)self + 84));
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, *(int*)((nint)self + 92));
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, *(int*)((nint)self + 100));
        SkipListNodes(dataMngr, 1);
        // The 5 here, plus the skip before it, puts six node skips before the third group, which
        // starts with the int at offset 116.
        SkipListNodes(dataMngr, 5);
        SetVisibleFlag(dataMngr, *(int*)((nint)self + 116));
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, *(int*)((nint)self + 92));
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, *(int*)((nint)self + 100));
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, *(int*)((nint)self + 104));
        SkipListNodes(dataMngr, 1);
    }

    /// <summary>
    /// Splits the plant code into tens (group) and units. It is true for groups 1 to 11 except code
    /// 19. For example, 25 and 119 are true, while 19 and 5 are false. Negative codes are false,
    /// because C# division truncates toward zero (-5 / 10 is 0).
    /// </summary>
    internal static bool IsRangeTypeA(CObject5573_190* self, int @anlage)
    {
        int group = anlage / 10;
        return group >= 1 && group <= 11 && (group != 1 || anlage % 10 != 9);
    }

    /// <summary>
    /// True for group 3 except code 35, and for all of groups 4 and 10. For example, 36, 41 and 104
    /// are true, while 35 and 50 are false.
    /// </summary>
    internal static bool IsRangeTypeB(CObject5573_190* self, int @anlage)
    {
        int group = anlage / 10;
        if (group == 3)
        {
            return anlage % 10 != 5;
        }

        return group == 4 || group == 10;
    }

    internal static bool IsRangeTypeC(CObject5573_190* self, int @anlage)
    {
        int group = anlage / 10;
        int rest = anlage % 10;
        // Since && binds tighter than ||, this is false for a code ending in 0 outside groups 2
        // and 11, and for 35. For example, 10 and 35 are false, while 20, 110 and 12 are true.
        return !(rest == 0 && group != 11 && group != 2 || group == 3 && rest == 5);
    }

    /// <summary>
    /// True for codes whose units digit is 2, 4, 6 or 8. Codes ending in 0 or an odd digit are true
    /// only for 19 and 119. For example, 14 is true, and 15 and 20 are false.
    /// </summary>
    internal static bool IsRangeTypeD(CObject5573_190* self, int @anlage)
    {
        int group = anlage / 10;
        int rest = anlage % 10;
        if (rest == 0 || rest % 2 != 0)
        {
            return (group == 1 || group == 11) && rest == 9;
        }

        return true;
    }

    /// <summary>
    /// True for groups 7, 8 and 11, and for code 19. For example, 75 and 113 are true, and 29 is
    /// false.
    /// </summary>
    internal static bool IsRangeTypeE(CObject5573_190* self, int @anlage)
    {
        int group = anlage / 10;
        switch (group)
        {
            case 7:
            case 8:
            case 11:
                return true;
        }

        return group == 1 && anlage % 10 == 9;
    }

    internal static bool IsAnlage20(CObject5573_190* self, int @anlage)
    {
        return anlage == 20;
    }

    /// <summary>
    /// Like the other function-word checks, this first calls SetzeAnlagenFunktionsweise with the
    /// plant code and configuration bit 18 from offset 41. Only then does it read the shared
    /// bFktw1_gl or bFktw2_gl, so the test always follows that call for the given plant.
    /// </summary>
    internal static bool HasFunctionBit7(CObject5573_190* self, int @anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, (byte*)((nint)self + 41)));
        return ((bFktw1_gl >> 7) & 1) != 0;
    }

    internal static bool HasFunctionBit9(CObject5573_190* self, int @anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, (byte*)((nint)self + 41)));
        return ((bFktw1_gl >> 9) & 1) != 0;
    }

    /// <summary>
    /// 0xC00 covers bits 10 and 11 of bFktw1_gl, so the result is true only when both are clear.
    /// For example, 0x400 gives false.
    /// </summary>
    internal static bool HasNoFunctionBits3072(CObject5573_190* self, int @anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, (byte*)((nint)self + 41)));
        return (bFktw1_gl & 0xC00) == 0;
    }

    internal static bool HasFunctionBit13(CObject5573_190* self, int @anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, (byte*)((nint)self + 41)));
        return ((bFktw1_gl >> 13) & 1) != 0;
    }

    internal static bool HasFunctionBit15(CObject5573_190* self, int @anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, (byte*)((nint)self + 41)));
        return ((bFktw1_gl >> 15) & 1) != 0;
    }

    internal static bool HasFunctionBit8(CObject5573_190* self, int @anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, (byte*)((nint)self + 41)));
        return ((bFktw1_gl >> 8) & 1) != 0;
    }

    internal static bool HasFunctionWord2Bit0(CObject5573_190* self, int @anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, (byte*)((nint)self + 41)));
        return (bFktw2_gl & 1) != 0;
    }

    internal static bool HasFunctionWord2Bit1(CObject5573_190* self, int @anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, (byte*)((nint)self + 41)));
        return ((bFktw2_gl >> 1) & 1) != 0;
    }

    /// <summary>
    /// Requires bit 13 (0x2000) of bFktw1_gl. The words are then set up again with the same
    /// arguments, and the result is true if bit 9 (0x200) is clear or the plant is range type B.
    /// </summary>
    internal static bool IsFunctionModeActive(CObject5573_190* self, int @anlage)
    {
        byte* ptr = (byte*)((nint)self + 41);
        SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, ptr));
        if ((bFktw1_gl & 0x2000) != 0)
        {
            SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, ptr));
            if ((bFktw1_gl & 0x200) == 0 || IsRangeTypeB(self, anlage))
            {
                return true;
            }
        }

        return false;
    }

    internal static bool HasFunctionWord2Bit4(CObject5573_190* self, int @anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, (byte*)((nint)self + 41)));
        return ((bFktw2_gl >> 4) & 1) != 0;
    }

    /// <summary>
    /// Uses the plant code at offset 62 and picks one test by nIndex, returning 1 or 0. Most cases
    /// pair a range check with one configuration bit from the bytes at offset 50, 47 or 44. Indices
    /// 12, 13 and anything above 14 give 0.
    /// </summary>
    internal static byte EvaluateInputCondition(CObject5573_190* self, byte @nIndex)
    {
        short anlage = *(short*)((nint)self + 62);
        bool result;
        switch (nIndex)
        {
            case 0:
                result = IsRangeTypeA(self, anlage) && GetConfBit(self, 2, (byte*)((nint)self + 50)) != 0;
                break;
            case 1:
                result = IsRangeTypeB(self, anlage) && GetConfBit(self, 2, (byte*)((nint)self + 47)) != 0;
                break;
            case 5:
                result = IsRangeTypeB(self, anlage) && GetConfBit(self, 1, (byte*)((nint)self + 47)) != 0;
                break;
            case 2:
                result = IsRangeTypeC(self, anlage) && GetConfBit(self, 1, (byte*)((nint)self + 44)) != 0;
                break;
            case 3:
                result = IsRangeTypeC(self, anlage) && GetConfBit(self, 2, (byte*)((nint)self + 44)) != 0;
                break;
            // Case 14 checks no plant range. It is true when bit 7 of bFktw1_gl is set or
            // configuration bit 11 at offset 41 is set.
            case 14:
            {
                byte* ptr = (byte*)((nint)self + 41);
                SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, ptr));
                result = (bFktw1_gl & 0x80) != 0 || GetConfBit(self, 11, ptr) != 0;
                break;
            }
            case 10:
                result = IsRangeTypeA(self, anlage) && GetConfBit(self, 3, (byte*)((nint)self + 50)) != 0;
                break;
            // Either route is enough: type B with bit 3 at offset 47, or type E with bit 3 at
            // offset 44.
            case 11:
                result = IsRangeTypeB(self, anlage) && GetConfBit(self, 3, (byte*)((nint)self + 47)) != 0 ||
                         IsRangeTypeE(self, anlage) && GetConfBit(self, 3, (byte*)((nint)self + 44)) != 0;
                break;
            case 6:
                result = IsRangeTypeA(self, anlage);
                break;
            case 7:
                // Because && binds tighter than ||, this reads as type B, or else type E while bit
                // 8 of bFktw1_gl is clear.
                result = IsRangeTypeB(self, anlage) || IsRangeTypeE(self, anlage) && !HasFunctionBit8(self, anlage);
                break;
            case 8:
                result = HasFunctionBit7(self, anlage);
                break;
            case 4:
                result = IsRangeTypeA(self, anlage) && GetConfBit(self, 1, (byte*)((nint)self + 50)) != 0;
                break;
            case 9:
                result = IsRangeTypeC(self, anlage) && GetConfBit(self, 5, (byte*)((nint)self + 44)) != 0;
                break;
            default:
                result = false;
                break;
        }

        return result ? (byte)1 : (byte)0;
    }

    /// <summary>
    /// Matches IsRangeTypeE without groups 7 and 8. It is true only for group 11 and code 19.
    /// </summary>
    internal static bool IsRangeTypeF(CObject5573_190* self, int @anlage)
    {
        int group = anlage / 10;
        if (group == 11)
        {
            return true;
        }

        return group == 1 && anlage % 10 == 9;
    }

    /// <summary>
    /// Needs bits 3 and 2 set and bit 11 clear at offset 50, plus bit 0 clear at offset 41. The
    /// plant code plays no part.
    /// </summary>
    internal static bool IsCombinedStateA(CObject5573_190* self, int @anlage)
    {
        byte* ptr = (byte*)((nint)self + 50);
        return GetConfBit(self, 3, ptr) != 0 && GetConfBit(self, 2, ptr) != 0 && GetConfBit(self, 11, ptr) == 0 &&
               GetConfBit(self, 0, (byte*)((nint)self + 41)) == 0;
    }

    /// <summary>
    /// Bit 2 may come from either offset 50 or offset 47. Bits 3 and 11 are read only from offset
    /// 47.
    /// </summary>
    internal static bool IsCombinedStateB(CObject5573_190* self, int @anlage)
    {
        byte* ptr = (byte*)((nint)self + 47);
        return GetConfBit(self, 3, ptr) != 0 &&
               (GetConfBit(self, 2, (byte*)((nint)self + 50)) != 0 || GetConfBit(self, 2, ptr) != 0) &&
               GetConfBit(self, 11, ptr) == 0 && GetConfBit(self, 0, (byte*)((nint)self + 41)) == 0;
    }

    /// <summary>
    /// Returns false early when bit 9 of bFktw1_gl is set while bit 5 (0x20) of bFktw2_gl is clear.
    /// Otherwise the plant must be type A, with bit 5 clear, bit 2 set and bit 11 clear at offset
    /// 50.
    /// </summary>
    internal static bool IsCombinedStateC(CObject5573_190* self, int @anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, (byte*)((nint)self + 41)));
        if ((bFktw1_gl & 0x200) != 0 && (bFktw2_gl & 0x20) == 0)
        {
            return false;
        }

        if (!IsRangeTypeA(self, anlage))
        {
            return false;
        }

        byte* ptr = (byte*)((nint)self + 50);
        return GetConfBit(self, 5, ptr) == 0 && GetConfBit(self, 2, ptr) != 0 && GetConfBit(self, 11, ptr) == 0;
    }

    internal static bool IsCombinedStateD(CObject5573_190* self, int @analge)
    {
        byte* ptr = (byte*)((nint)self + 50);
        // The configuration bit 5 check runs first, so a clear bit skips the range test through
        // short-circuit evaluation.
        return GetConfBit(self, 5, ptr) != 0 && IsRangeTypeA(self, analge) && GetConfBit(self, 11, ptr) == 0;
    }

    /// <summary>
    /// There are two ways to get true. One is bit 9 clear with a type A plant. The other is bit 5
    /// of bFktw2_gl set with bit 11 at offset 50 clear, which does not check the plant range at
    /// all. For example, 0x200 set, 0x20 set and bit 11 clear gives true for any code.
    /// </summary>
    internal static bool IsCombinedStateE(CObject5573_190* self, int @anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, (byte*)((nint)self + 41)));
        if ((bFktw1_gl & 0x200) == 0 && IsRangeTypeA(self, anlage))
        {
            return true;
        }

        if ((bFktw2_gl & 0x20) == 0 || GetConfBit(self, 11, (byte*)((nint)self + 50)) != 0)
        {
            return false;
        }

        return true;
    }

    internal static bool IsCombinedStateF(CObject5573_190* self, int @anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, (byte*)((nint)self + 41)));
        // The gate opens when bit 9 is clear, or when bit 5 of bFktw2_gl is set and bit 11 at
        // offset 50 is clear. The plant must then be type A with bit 5 at offset 50 clear.
        if ((bFktw1_gl & 0x200) == 0 || (bFktw2_gl & 0x20) != 0 && GetConfBit(self, 11, (byte*)((nint)self + 50)) == 0)
        {
            if (IsRangeTypeA(self, anlage) && GetConfBit(self, 5, (byte*)((nint)self + 50)) == 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The function words are set up only when bit 11 at offset 50 is set. The result is then true
    /// unless bit 9 is set while bit 5 of bFktw2_gl is clear.
    /// </summary>
    internal static bool IsCombinedStateG(CObject5573_190* self, int @anlage)
    {
        if (GetConfBit(self, 11, (byte*)((nint)self + 50)) != 0)
        {
            SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, (byte*)((nint)self + 41)));
            if ((bFktw1_gl & 0x200) == 0 || (bFktw2_gl & 0x20) != 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Needs bits 11 and 3 set at offset 50, bit 9 of bFktw1_gl set, bit 5 of bFktw2_gl clear and
    /// bit 0 at offset 41 clear. This is the opposite gate to IsCombinedStateG.
    /// </summary>
    internal static bool IsCombinedStateH(CObject5573_190* self, int @anlage)
    {
        byte* ptr = (byte*)((nint)self + 50);
        if (GetConfBit(self, 11, ptr) != 0 && GetConfBit(self, 3, ptr) != 0)
        {
            byte* ptr2 = (byte*)((nint)self + 41);
            SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, ptr2));
            if ((bFktw1_gl & 0x200) != 0 && (bFktw2_gl & 0x20) == 0 && GetConfBit(self, 0, ptr2) == 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Uses the same gate as IsCombinedStateG, then requires a type A plant with bit 2 set at
    /// offset 50.
    /// </summary>
    internal static bool IsCombinedStateI(CObject5573_190* self, int @anlage)
    {
        SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, (byte*)((nint)self + 41)));
        if ((bFktw1_gl & 0x200) == 0 || (bFktw2_gl & 0x20) != 0)
        {
            if (IsRangeTypeA(self, anlage) && GetConfBit(self, 2, (byte*)((nint)self + 50)) != 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Ignores the anlage parameter and uses the code at offset 60. It is true at once when bit 15
    /// at offset 50 is set, or when bit 12 (0x1000) of bFktw1_gl is set. Otherwise it needs bit 13
    /// (0x2000) set and a type E code.
    /// </summary>
    internal static bool IsCombinedStateJ(CObject5573_190* self, int @anlage)
    {
        if (GetConfBit(self, 15, (byte*)((nint)self + 50)) == 0)
        {
            byte* ptr = (byte*)((nint)self + 41);
            short b = *(short*)((nint)self + 60);
            SetzeAnlagenFunktionsweise(b, GetConfBit(self, 18, ptr));
            if ((bFktw1_gl & 0x1000) == 0)
            {
                SetzeAnlagenFunktionsweise(b, GetConfBit(self, 18, ptr));
                if ((bFktw1_gl & 0x2000) == 0 || !IsRangeTypeE(self, b))
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Bit 2 may come from offset 47 or offset 50. Either one passes when the plant is type B.
    /// </summary>
    internal static bool IsCombinedStateK(CObject5573_190* self, int @anlage)
    {
        return IsRangeTypeB(self, anlage) &&
               (GetConfBit(self, 2, (byte*)((nint)self + 47)) != 0 || GetConfBit(self, 2, (byte*)((nint)self + 50)) != 0);
    }

    /// <summary>
    /// Works on the code at offset 60, not the parameter. It needs type C, bit 1 set at offset 44,
    /// and bit 8 (0x100) of bFktw1_gl clear.
    /// </summary>
    internal static bool IsCombinedStateL(CObject5573_190* self, int @anlage)
    {
        short num = *(short*)((nint)self + 60);
        if (IsRangeTypeC(self, num) && GetConfBit(self, 1, (byte*)((nint)self + 44)) != 0)
        {
            SetzeAnlagenFunktionsweise(num, GetConfBit(self, 18, (byte*)((nint)self + 41)));
            if ((bFktw1_gl & 0x100) == 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// For a code at offset 60 that is not type E, at least one of these must hold: bit 13 of
    /// bFktw1_gl, configuration bit 13 at offset 35, or bit 5 of bFktw2_gl. After that it needs bit
    /// 1 at offset 44 and bit 8 of bFktw1_gl clear.
    /// </summary>
    internal static bool IsCombinedStateM(CObject5573_190* self, int @anlage)
    {
        short num = *(short*)((nint)self + 60);
        if (!IsRangeTypeE(self, num))
        {
            SetzeAnlagenFunktionsweise(num, GetConfBit(self, 18, (byte*)((nint)self + 41)));
            if ((bFktw1_gl & 0x2000) == 0 && GetConfBit(self, 13, (byte*)((nint)self + 35)) == 0 &&
                (bFktw2_gl & 0x20) == 0)
            {
                return false;
            }
        }

        if (GetConfBit(self, 1, (byte*)((nint)self + 44)) != 0)
        {
            SetzeAnlagenFunktionsweise(num, GetConfBit(self, 18, (byte*)((nint)self + 41)));
            if ((bFktw1_gl & 0x100) == 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The type D check uses the anlage parameter. The function words and the type E check use the
    /// code at offset 60.
    /// </summary>
    internal static bool IsCombinedStateN(CObject5573_190* self, int @anlage)
    {
        if (IsRangeTypeD(self, anlage))
        {
            short num3 = *(short*)((nint)self + 60);
            SetzeAnlagenFunktionsweise(num3, GetConfBit(self, 18, (byte*)((nint)self + 41)));
            if ((bFktw1_gl & 0x2000) != 0 || IsRangeTypeE(self, num3))
            {
                if (GetConfBit(self, 5, (byte*)((nint)self + 44)) != 0)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// The range check uses the code at offset 60, but the function words are set up for the anlage
    /// parameter. The result is true when bit 4 of bFktw2_gl is clear.
    /// </summary>
    internal static bool IsCombinedStateO(CObject5573_190* self, int @anlage)
    {
        int num = *(short*)((nint)self + 60);
        if (IsRangeTypeC(self, num))
        {
            SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, (byte*)((nint)self + 41)));
            if ((bFktw2_gl & 0x10) == 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// When bits 3 and 20 at offset 44 are both clear, it also needs bit 3 at offset 50 and bit 13
    /// of bFktw1_gl. In every case that gets that far, the result depends on bit 0 at offset 41
    /// being clear.
    /// </summary>
    internal static bool IsCombinedStateP(CObject5573_190* self, int @anlage)
    {
        byte* ptr = (byte*)((nint)self + 44);
        if (GetConfBit(self, 3, ptr) == 0 && GetConfBit(self, 20, ptr) == 0)
        {
            if (GetConfBit(self, 3, (byte*)((nint)self + 50)) == 0)
            {
                return false;
            }

            SetzeAnlagenFunktionsweise(anlage, GetConfBit(self, 18, (byte*)((nint)self + 41)));
            if ((bFktw1_gl & 0x2000) == 0)
            {
                return false;
            }
        }

        return GetConfBit(self, 0, (byte*)((nint)self + 41)) == 0;
    }

    /// <summary>
    /// Bit nr lives in byte nr / 8 of xconf, at position nr % 8. For example, nr 18 gives byte 2
    /// with mask 4. Because nr is a byte, the byte index runs from 0 to 31.
    /// </summary>
    internal static int GetConfigBit(CObject5573_200* self, byte @nr, byte* @xconf)
    {
        byte b = (byte)(@nr % 8);
        byte b2 = (byte)((uint)@nr >> 3);
        byte b3 = 1;
        if (b > 0)
        {
            do
            {
                // Adding 255 to a byte wraps around, which is the same as subtracting 1. The loop
                // therefore shifts the mask left nr % 8 times, and is skipped when the position is
                // 0.
                b = (byte)(b + 255);
                b3 = (byte)((uint)b3 << 1);
            } while (b > 0);
        }

        // The mask has exactly one bit, so comparing with the mask is the same as testing for
        // nonzero. The result is 1 or 0.
        return (*(byte*)(b2 + (nint)xconf) & b3) == b3 ? 1 : 0;
    }

    /// <summary>
    /// Uses the same addressing as GetConfigBit.
    /// </summary>
    internal static void ClearConfigBit(CObject5573_200* self, byte @nr, byte* @xconf)
    {
        byte b = (byte)(@nr % 8);
        byte b2 = (byte)((uint)@nr >> 3);
        byte b3 = 1;
        if (b > 0)
        {
            do
            {
                b = (byte)(b + 255);
                b3 = (byte)((uint)b3 << 1);
            } while (b > 0);
        }

        // Masking with the inverse mask clears only the target bit. For example, nr 11 turns byte
        // 1 from 0xFF into 0xF7.
        byte* ptr = (byte*)((nint)xconf + b2);
        *ptr = (byte)(~b3 & *ptr);
    }

    internal static void SetConfigBit(CObject5573_200* self, byte @nr, byte* @xconf)
    {
        byte b = (byte)(@nr % 8);
        byte b2 = (byte)((uint)@nr >> 3);
        byte b3 = 1;
        if (b > 0)
        {
            do
            {
                b = (byte)(b + 255);
                b3 = (byte)((uint)b3 << 1);
            } while (b > 0);
        }

        // ORing with the mask sets only the target bit. For example, nr 0 sets bit 0 of byte 0,
        // and the loop is skipped.
        byte* ptr = (byte*)((nint)xconf + b2);
        *ptr = (byte)(*ptr | b3);
    }

    /// <summary>
    /// Groups are 3 bytes wide and start at offset 4, so nConf 2 begins at offset 10. nBit is cast
    /// to a byte first, so 256 wraps to 0. Bits 0 to 23 stay inside one group, and 24 falls on the
    /// next group's first byte.
    /// </summary>
    internal static int GetConfigBitGroupA(CObject5573_200* self, int @nConf, int @nBit)
    {
        return GetConfigBit(self, (byte)nBit, (byte*)((nint)self + nConf * 3 + 4));
    }

    /// <summary>
    /// Same layout as group A, but based at offset 32. For example, nConf 1 starts at offset 35.
    /// </summary>
    internal static int GetConfigBitGroupB(CObject5573_200* self, int @nConf, int @nBit)
    {
        return GetConfigBit(self, (byte)nBit, (byte*)((nint)self + nConf * 3 + 32));
    }
}
