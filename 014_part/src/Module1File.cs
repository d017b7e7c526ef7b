/*
 * Turns the configuration held in a CObject5573_190 block into per-entry flags in the list kept by
 * a CDataManager, and moves groups of configuration bits between that list and the block. Every
 * writer walks the list strictly in order. Each flag is set with SetLockFlag or SetVisibleFlag,
 * then SkipListNodes(dataMngr, 1) moves on one entry, so a call's position, not any key, decides
 * which entry it affects. Flags come from bits read with GetConfBit at fixed byte offsets of the
 * block, from GetConfigBit and GetAltConfigBit by group and bit number, and from the short fields
 * at offsets 60, 62 and 64. The LoadBits and StoreBits methods come in pairs over the same offset:
 * Load pops one numeric value per bit and sets or clears that bit, and Store writes each bit back
 * out as a visibility flag. None of these methods searches the list, so the caller must have the
 * data manager at the first entry of the matching section.
 */
using System.Windows.Forms;



partial class Module1
{
    /// <summary>
    /// Writes one lock flag per entry through a long fixed sequence that is the layout of this
    /// section, so inserting, removing or reordering any SetLockFlag/SkipListNodes pair shifts
    /// every later flag onto the wrong entry. Nearly every flag follows one rule: 0 when both
    /// tested bits are non-zero, 1 otherwise.
    /// </summary>
    internal static unsafe void WriteStatusFlags(CObject5573_190* i, CDataManager* dataMngr)
    {
        {
            int flag;
            int counter;
            // Both start at 0 and are filled by the pops at positions 2 and 3 of the seven-entry
            // loop further down, then compared at position 4 of that loop.
            int poppedFirst = 0, poppedSecond = 0;
            int functionCode;
            byte* firstCircuit;
            byte* secondCircuit;

            // Example: if GetAltConfigBit(i, 6, 3) returns non-zero but GetConfigBit(i, 6, 3)
            // returns 0, the && fails and the flag is 1; only both non-zero gives 0.
            if (GetAltConfigBit(i, 6, 3) != 0 && GetConfigBit(i, 6, 3) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            // The flag just set belongs to the entry before this skip; every write below is
            // followed by one skip in the same way.
            SkipListNodes(dataMngr, 1);

            // firstCircuit points at the byte block at offset 50 of i. Most checks in this first
            // part test the same bit number here and in the block at offset 22, and give 0 only
            // when the bit is set in both.
            firstCircuit = (byte*)i + 50;
            // The counter only repeats the step and is never read inside, so a loop of two writes
            // the identical flag to two consecutive entries.
            for (counter = 2; counter > 0; --counter)
            {
                if (GetConfBit(i, 9, firstCircuit) != 0 && GetConfBit(i, 9, (byte*)i + 22) != 0)
                    flag = 0;
                else
                    flag = 1;

                SetLockFlag(dataMngr, flag);
                SkipListNodes(dataMngr, 1);
            }

            // Complementary groups: these four entries get the inverse of bit 12 in the offset-50
            // block, and the three after them get GetConfBit's result as returned. When GetConfBit
            // returns 0, the four become 1 and the three become 0.
            for (counter = 4; counter > 0; --counter)
            {
                flag = GetConfBit(i, 12, firstCircuit) == 0 ? 1 : 0;
                SetLockFlag(dataMngr, flag);
                SkipListNodes(dataMngr, 1);
            }

            for (counter = 3; counter > 0; --counter)
            {
                // The GetConfBit result goes straight to SetLockFlag without being reduced to 0 or
                // 1.
                SetLockFlag(dataMngr, GetConfBit(i, 12, firstCircuit));
                SkipListNodes(dataMngr, 1);
            }

            // Bits 13, 14 and 17 each govern one entry, and each is checked in both blocks.
            if (GetConfBit(i, 13, firstCircuit) != 0 && GetConfBit(i, 13, (byte*)i + 22) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetConfBit(i, 14, firstCircuit) != 0 && GetConfBit(i, 14, (byte*)i + 22) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetConfBit(i, 17, firstCircuit) != 0 && GetConfBit(i, 17, (byte*)i + 22) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            // Bit 5 of both blocks governs these four entries. A further entry below uses bit 5 of
            // the offset-50 block alone.
            for (counter = 4; counter > 0; --counter)
            {
                if (GetConfBit(i, 5, firstCircuit) != 0 && GetConfBit(i, 5, (byte*)i + 22) != 0)
                    flag = 0;
                else
                    flag = 1;

                SetLockFlag(dataMngr, flag);
                SkipListNodes(dataMngr, 1);
            }

            // Bit 18 of both blocks governs these two entries and one more after the single bit-5
            // entry.
            for (counter = 2; counter > 0; --counter)
            {
                if (GetConfBit(i, 18, firstCircuit) != 0 && GetConfBit(i, 18, (byte*)i + 22) != 0)
                    flag = 0;
                else
                    flag = 1;

                SetLockFlag(dataMngr, flag);
                SkipListNodes(dataMngr, 1);
            }

            // Unlike the paired bit-5 check above, this entry depends only on the offset-50 block:
            // the flag is 1 when bit 5 there is clear, whatever the offset-22 block holds.
            flag = GetConfBit(i, 5, firstCircuit) == 0 ? 1 : 0;
            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);

            if (GetConfBit(i, 18, firstCircuit) != 0 && GetConfBit(i, 18, (byte*)i + 22) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);

            // From here the same pattern runs for the block at offset 47, paired with the block at
            // offset 19. Some entries instead pair a bit of this block with GetConfigBit, or
            // depend on GetAltConfigBit alone.
            secondCircuit = (byte*)i + 47;
            if (GetConfBit(i, 3, secondCircuit) != 0 && GetConfBit(i, 3, (byte*)i + 19) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);

            for (counter = 2; counter > 0; --counter)
            {
                // The second condition here is GetConfigBit(i, 5, 9), not a bit of the offset-19
                // block, so both entries are 0 only when bit 9 of the offset-47 block and that
                // config bit are non-zero.
                if (GetConfBit(i, 9, secondCircuit) != 0 && GetConfigBit(i, 5, 9) != 0)
                    flag = 0;
                else
                    flag = 1;

                SetLockFlag(dataMngr, flag);
                SkipListNodes(dataMngr, 1);
            }

            // Same four-then-three complementary split as for the first block, but driven by
            // GetAltConfigBit(i, 5, 12) rather than by a block bit.
            for (counter = 4; counter > 0; --counter)
            {
                flag = GetAltConfigBit(i, 5, 12) == 0 ? 1 : 0;
                SetLockFlag(dataMngr, flag);
                SkipListNodes(dataMngr, 1);
            }

            for (counter = 3; counter > 0; --counter)
            {
                SetLockFlag(dataMngr, GetAltConfigBit(i, 5, 12));
                SkipListNodes(dataMngr, 1);
            }

            // Bits 13 and 14 are checked in the offset-47 and offset-19 blocks, one entry each.
            if (GetConfBit(i, 13, secondCircuit) != 0 && GetConfBit(i, 13, (byte*)i + 19) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetConfBit(i, 14, secondCircuit) != 0 && GetConfBit(i, 14, (byte*)i + 19) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);

            // Five consecutive entries, four in this loop and one after it, all get the inverse of
            // GetAltConfigBit(i, 5, 5).
            for (counter = 4; counter > 0; --counter)
            {
                flag = GetAltConfigBit(i, 5, 5) == 0 ? 1 : 0;
                SetLockFlag(dataMngr, flag);
                SkipListNodes(dataMngr, 1);
            }

            flag = GetAltConfigBit(i, 5, 5) == 0 ? 1 : 0;
            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);

            // Group 4 entries: each is 0 only when GetAltConfigBit and GetConfigBit for the same
            // group and bit number are both non-zero. Bits 6 and 8 each govern two consecutive
            // entries, written by repeated identical steps.
            if (GetAltConfigBit(i, 4, 3) != 0 && GetConfigBit(i, 4, 3) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 4, 4) != 0 && GetConfigBit(i, 4, 4) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 4, 6) != 0 && GetConfigBit(i, 4, 6) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 4, 6) != 0 && GetConfigBit(i, 4, 6) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 4, 8) != 0 && GetConfigBit(i, 4, 8) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 4, 8) != 0 && GetConfigBit(i, 4, 8) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 4, 9) != 0 && GetConfigBit(i, 4, 9) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);

            // The two loops split on GetAltConfigBit(i, 4, 12) only while IsRangeTypeF holds for
            // the short at offset 62. In that case these four entries are 0 when the bit is set
            // and the three below are 0 when it is clear, so exactly one group is 0. If
            // IsRangeTypeF is false, all seven entries get 1.
            for (counter = 4; counter > 0; --counter)
            {
                if (GetAltConfigBit(i, 4, 12) != 0 && IsRangeTypeF(i, *(short*)((byte*)i + 62)))
                    flag = 0;
                else
                    flag = 1;

                SetLockFlag(dataMngr, flag);
                SkipListNodes(dataMngr, 1);
            }

            for (counter = 3; counter > 0; --counter)
            {
                if (GetAltConfigBit(i, 4, 12) == 0 && IsRangeTypeF(i, *(short*)((byte*)i + 62)))
                    flag = 0;
                else
                    flag = 1;

                SetLockFlag(dataMngr, flag);
                SkipListNodes(dataMngr, 1);
            }

            // Single entry for group 4 bit 13, using the same pair rule.
            if (GetAltConfigBit(i, 4, 13) != 0 && GetConfigBit(i, 4, 13) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);

            // Seven entries addressed by position through counter. Positions 0, 1 and 6 take the
            // inverse of GetAltConfigBit(i, 4, 14). Positions 2 and 3 do the same and also capture
            // values, position 4 compares those values, and position 5 tests the function code.
            for (counter = 0; counter < 7; ++counter)
            {
                switch (counter)
                {
                case 0:
                case 1:
                case 6:
                    flag = GetAltConfigBit(i, 4, 14) == 0 ? 1 : 0;
                    SetLockFlag(dataMngr, flag);
                    SkipListNodes(dataMngr, 1);
                    break;
                case 2:
                    flag = GetAltConfigBit(i, 4, 14) == 0 ? 1 : 0;
                    SetLockFlag(dataMngr, flag);
                    // No SkipListNodes call follows here; PopNumericValueAsInt is called in its
                    // place, and its result is kept in poppedFirst for position 4.
                    poppedFirst = PopNumericValueAsInt(dataMngr);
                    break;
                case 3:
                    flag = GetAltConfigBit(i, 4, 14) == 0 ? 1 : 0;
                    SetLockFlag(dataMngr, flag);
                    // Same as position 2, but the popped value goes to poppedSecond.
                    poppedSecond = PopNumericValueAsInt(dataMngr);
                    break;
                case 4:
                    // Example: if positions 2 and 3 popped 7 and 7 and GetAltConfigBit(i, 4, 14)
                    // is non-zero, the flag is 0; popped values 7 and 8 give 1 whatever the bit
                    // is.
                    if (poppedFirst == poppedSecond && GetAltConfigBit(i, 4, 14) != 0)
                        flag = 0;
                    else
                        flag = 1;

                    SetLockFlag(dataMngr, flag);
                    SkipListNodes(dataMngr, 1);
                    break;
                case 5:
                    // This position reads the short at offset 60, not the one at offset 62 used by
                    // the range tests elsewhere. The flag is 0 when GetAltConfigBit(i, 4, 14) is
                    // set and either function test passes for that value.
                    functionCode = *(short*)((byte*)i + 60);
                    if (GetAltConfigBit(i, 4, 14) != 0 && (HasFunctionBit8(i, functionCode) || HasFunctionWord2Bit4(i, functionCode)))
                        flag = 0;
                    else
                        flag = 1;

                    SetLockFlag(dataMngr, flag);
                    SkipListNodes(dataMngr, 1);
                    break;
                }
            }

            // Five entries. Positions 1 and 3 can be 0 only if GetAltConfigBit(i, 8, 2) is also 0;
            // the others use only the group 3 bit 4 pair. The skip after the switch serves both
            // branches, so every position still advances exactly one entry.
            for (counter = 0; counter < 5; ++counter)
            {
                switch (counter)
                {
                case 1:
                case 3:
                    if (GetAltConfigBit(i, 3, 4) != 0 && GetConfigBit(i, 3, 4) != 0 && GetAltConfigBit(i, 8, 2) == 0)
                        flag = 0;
                    else
                        flag = 1;

                    SetLockFlag(dataMngr, flag);
                    break;
                default:
                    if (GetAltConfigBit(i, 3, 4) != 0 && GetConfigBit(i, 3, 4) != 0)
                        flag = 0;
                    else
                        flag = 1;

                    SetLockFlag(dataMngr, flag);
                    break;
                }

                SkipListNodes(dataMngr, 1);
            }

            // These two entries exclude each other: the first needs GetAltConfigBit(i, 3, 6) clear
            // and the second needs it set, so at most one of them can be 0.
            if (GetAltConfigBit(i, 3, 5) != 0 && GetAltConfigBit(i, 3, 6) == 0 && GetConfigBit(i, 3, 5) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 3, 6) != 0 && GetAltConfigBit(i, 3, 5) == 0 && GetConfigBit(i, 3, 6) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);

            // Positions 1 and 2 of these four entries also require IsFunctionModeActive for the
            // short at offset 62; positions 0 and 3 depend on the bit-10 pair alone.
            for (counter = 0; counter < 4; ++counter)
            {
                switch (counter)
                {
                case 1:
                case 2:
                    if (GetAltConfigBit(i, 3, 10) != 0 && GetConfigBit(i, 3, 10) != 0 && IsFunctionModeActive(i, *(short*)((byte*)i + 62)))
                        flag = 0;
                    else
                        flag = 1;

                    SetLockFlag(dataMngr, flag);
                    SkipListNodes(dataMngr, 1);
                    break;
                default:
                    if (GetAltConfigBit(i, 3, 10) != 0 && GetConfigBit(i, 3, 10) != 0)
                        flag = 0;
                    else
                        flag = 1;

                    SetLockFlag(dataMngr, flag);
                    SkipListNodes(dataMngr, 1);
                    break;
                }
            }

            // Six entries on the bit-11 pair; only positions 3 and 4 also require
            // IsFunctionModeActive for the short at offset 62.
            for (counter = 0; counter < 6; ++counter)
            {
                switch (counter)
                {
                case 3:
                case 4:
                    if (GetAltConfigBit(i, 3, 11) != 0 && GetConfigBit(i, 3, 11) != 0 && IsFunctionModeActive(i, *(short*)((byte*)i + 62)))
                        flag = 0;
                    else
                        flag = 1;

                    SetLockFlag(dataMngr, flag);
                    SkipListNodes(dataMngr, 1);
                    break;
                default:
                    if (GetAltConfigBit(i, 3, 11) != 0 && GetConfigBit(i, 3, 11) != 0)
                        flag = 0;
                    else
                        flag = 1;

                    SetLockFlag(dataMngr, flag);
                    SkipListNodes(dataMngr, 1);
                    break;
                }
            }

            // This method sets no flag on this entry; it only steps past it.
            SkipListNodes(dataMngr, 1);

            flag = GetAltConfigBit(i, 3, 12) == 0 ? 1 : 0;
            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);

            // Two entries both get the inverse of GetAltConfigBit(i, 3, 19).
            for (counter = 2; counter > 0; --counter)
            {
                flag = GetAltConfigBit(i, 3, 19) == 0 ? 1 : 0;
                SetLockFlag(dataMngr, flag);
                SkipListNodes(dataMngr, 1);
            }

            // Same shape as the bit-10 block, but positions 1 and 2 test IsFunctionModeActive on
            // the short at offset 60 instead of offset 62.
            for (counter = 0; counter < 4; ++counter)
            {
                switch (counter)
                {
                case 1:
                case 2:
                    if (GetAltConfigBit(i, 3, 13) != 0 && GetConfigBit(i, 3, 13) != 0 && IsFunctionModeActive(i, *(short*)((byte*)i + 60)))
                        flag = 0;
                    else
                        flag = 1;

                    SetLockFlag(dataMngr, flag);
                    SkipListNodes(dataMngr, 1);
                    break;
                default:
                    if (GetAltConfigBit(i, 3, 13) != 0 && GetConfigBit(i, 3, 13) != 0)
                        flag = 0;
                    else
                        flag = 1;

                    SetLockFlag(dataMngr, flag);
                    SkipListNodes(dataMngr, 1);
                    break;
                }
            }

            // Bit 23 of group 3 governs two consecutive entries.
            for (counter = 2; counter > 0; --counter)
            {
                if (GetAltConfigBit(i, 3, 23) != 0 && GetConfigBit(i, 3, 23) != 0)
                    flag = 0;
                else
                    flag = 1;

                SetLockFlag(dataMngr, flag);
                SkipListNodes(dataMngr, 1);
            }

            if (GetAltConfigBit(i, 3, 15) != 0 && GetConfigBit(i, 3, 15) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);

            // Nineteen consecutive entries all take the inverse of GetAltConfigBit(i, 2, 10).
            for (counter = 19; counter > 0; --counter)
            {
                flag = GetAltConfigBit(i, 2, 10) == 0 ? 1 : 0;
                SetLockFlag(dataMngr, flag);
                SkipListNodes(dataMngr, 1);
            }

            // Positions 0 and 3 get the inverse of GetAltConfigBit(i, 2, 11). Positions 1 and 2
            // are 0 only if that bit is set and IsFunctionModeActive holds for the short at offset
            // 62.
            for (counter = 0; counter < 4; ++counter)
            {
                switch (counter)
                {
                case 1:
                case 2:
                    if (GetAltConfigBit(i, 2, 11) != 0 && IsFunctionModeActive(i, *(short*)((byte*)i + 62)))
                        flag = 0;
                    else
                        flag = 1;

                    SetLockFlag(dataMngr, flag);
                    SkipListNodes(dataMngr, 1);
                    break;
                default:
                    flag = GetAltConfigBit(i, 2, 11) == 0 ? 1 : 0;
                    SetLockFlag(dataMngr, flag);
                    SkipListNodes(dataMngr, 1);
                    break;
                }
            }

            // Same four-entry layout as the loop above, driven by GetAltConfigBit(i, 2, 12).
            for (counter = 0; counter < 4; ++counter)
            {
                switch (counter)
                {
                case 1:
                case 2:
                    if (GetAltConfigBit(i, 2, 12) != 0 && IsFunctionModeActive(i, *(short*)((byte*)i + 62)))
                        flag = 0;
                    else
                        flag = 1;

                    SetLockFlag(dataMngr, flag);
                    SkipListNodes(dataMngr, 1);
                    break;
                default:
                    flag = GetAltConfigBit(i, 2, 12) == 0 ? 1 : 0;
                    SetLockFlag(dataMngr, flag);
                    SkipListNodes(dataMngr, 1);
                    break;
                }
            }

            // Group 1 entries, one per bit number in ascending order, each 0 only when both the
            // alternate and the normal config bit are non-zero; bit 20 below covers two entries.
            if (GetAltConfigBit(i, 1, 1) != 0 && GetConfigBit(i, 1, 1) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 1, 3) != 0 && GetConfigBit(i, 1, 3) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 1, 4) != 0 && GetConfigBit(i, 1, 4) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 1, 6) != 0 && GetConfigBit(i, 1, 6) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 1, 7) != 0 && GetConfigBit(i, 1, 7) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 1, 8) != 0 && GetConfigBit(i, 1, 8) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 1, 9) != 0 && GetConfigBit(i, 1, 9) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 1, 10) != 0 && GetConfigBit(i, 1, 10) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 1, 11) != 0 && GetConfigBit(i, 1, 11) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 1, 13) != 0 && GetConfigBit(i, 1, 13) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 1, 14) != 0 && GetConfigBit(i, 1, 14) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 1, 15) != 0 && GetConfigBit(i, 1, 15) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);

            for (counter = 2; counter > 0; --counter)
            {
                if (GetAltConfigBit(i, 1, 20) != 0 && GetConfigBit(i, 1, 20) != 0)
                    flag = 0;
                else
                    flag = 1;

                SetLockFlag(dataMngr, flag);
                SkipListNodes(dataMngr, 1);
            }

            if (GetAltConfigBit(i, 1, 21) != 0 && GetConfigBit(i, 1, 21) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);
            if (GetAltConfigBit(i, 1, 22) != 0 && GetConfigBit(i, 1, 22) != 0)
                flag = 0;
            else
                flag = 1;

            SetLockFlag(dataMngr, flag);
            SkipListNodes(dataMngr, 1);

            // The last 21 entries always get 0, whatever the configuration, and two more entries
            // follow with no flag set.
            for (counter = 21; counter > 0; --counter)
            {
                SetLockFlag(dataMngr, 0);
                SkipListNodes(dataMngr, 1);
            }

            SkipListNodes(dataMngr, 1);
            SkipListNodes(dataMngr, 1);
        }
    }


    /// <summary>
    /// Reads 33 numeric values from the list in turn and sets bit n of the block at offset 68 when
    /// the n-th value is non-zero, or clears it when it is zero; bits are numbered from 1. No
    /// SkipListNodes call is made between pops. Pairs with StoreBits33, which walks the same bits
    /// in the same order.
    /// </summary>
    internal static unsafe void LoadBits33(CObject5573_190* i, CDataManager* dataMngr)
    {
        {
            int bit = 1;
            CObject5573_190* bits = (CObject5573_190*)((byte*)i + 68);
            // With bit starting at 1 and the test bit <= 33, the do/while runs exactly 33 times.
            // The (byte) casts never lose data because bit stays at most 33.
            do
            {
                if (PopNumericValueAsInt(dataMngr) != 0)
                    SetConfBit(i, (byte)bit, (byte*)bits);
                else
                    ClearConfBit(i, (byte)bit, (byte*)bits);
                bit = bit + 1;
            }
            while (bit <= 33);
        }
    }


    /// <summary>
    /// Reverse direction of LoadBits33: for bits 1 to 33 of the block at offset 68, it sets the
    /// visibility flag of the current entry to the bit's value and moves on one entry, writing 33
    /// entries in bit order.
    /// </summary>
    internal static unsafe void StoreBits33(CObject5573_190* i, CDataManager* dataMngr)
    {
        {
            int bit = 1;
            CObject5573_190* bits = (CObject5573_190*)((byte*)i + 68);
            do
            {
                // GetConfBit's result is passed as returned, so a set bit yields whatever non-zero
                // value GetConfBit gives.
                SetVisibleFlag(dataMngr, GetConfBit(i, (byte)bit, (byte*)bits));
                SkipListNodes(dataMngr, 1);
                bit = bit + 1;
            }
            while (bit <= 33);
        }
    }


    /// <summary>
    /// Same as LoadBits33 but over bits 1 to 31 of the block at offset 73. Changing the count
    /// changes both how many values are popped and how many bits are touched.
    /// </summary>
    internal static unsafe void LoadBits31(CObject5573_190* i, CDataManager* dataMngr)
    {
        {
            int bit = 1;
            CObject5573_190* bits = (CObject5573_190*)((byte*)i + 73);
            do
            {
                if (PopNumericValueAsInt(dataMngr) != 0)
                    SetConfBit(i, (byte)bit, (byte*)bits);
                else
                    ClearConfBit(i, (byte)bit, (byte*)bits);
                bit = bit + 1;
            }
            while (bit <= 31);
        }
    }


    /// <summary>
    /// Writes bits 1 to 31 of the offset-73 block as 31 visibility flags, one entry each, in the
    /// order LoadBits31 reads them.
    /// </summary>
    internal static unsafe void StoreBits31(CObject5573_190* i, CDataManager* dataMngr)
    {
        {
            int bit = 1;
            CObject5573_190* bits = (CObject5573_190*)((byte*)i + 73);
            do
            {
                SetVisibleFlag(dataMngr, GetConfBit(i, (byte)bit, (byte*)bits));
                SkipListNodes(dataMngr, 1);
                bit = bit + 1;
            }
            while (bit <= 31);
        }
    }


    /// <summary>
    /// Pops twelve values into bits 1 to 12 of the block at offset 78: a non-zero value sets the
    /// bit and zero clears it.
    /// </summary>
    internal static unsafe void LoadBits12(CObject5573_190* i, CDataManager* dataMngr)
    {
        {
            int bit = 1;
            CObject5573_190* bits = (CObject5573_190*)((byte*)i + 78);
            do
            {
                if (PopNumericValueAsInt(dataMngr) != 0)
                    SetConfBit(i, (byte)bit, (byte*)bits);
                else
                    ClearConfBit(i, (byte)bit, (byte*)bits);
                bit = bit + 1;
            }
            while (bit <= 12);
        }
    }


    /// <summary>
    /// Counterpart of LoadBits12: twelve visibility flags from bits 1 to 12 of the offset-78 block,
    /// each followed by a one-entry skip.
    /// </summary>
    internal static unsafe void StoreBits12(CObject5573_190* i, CDataManager* dataMngr)
    {
        {
            int bit = 1;
            CObject5573_190* bits = (CObject5573_190*)((byte*)i + 78);
            do
            {
                SetVisibleFlag(dataMngr, GetConfBit(i, (byte)bit, (byte*)bits));
                SkipListNodes(dataMngr, 1);
                bit = bit + 1;
            }
            while (bit <= 12);
        }
    }


    /// <summary>
    /// Only two iterations, for bits 1 and 2 of the block at offset 80. The do/while form runs the
    /// first pass before any test.
    /// </summary>
    internal static unsafe void LoadBits2(CObject5573_190* i, CDataManager* dataMngr)
    {
        {
            int bit = 1;
            CObject5573_190* bits = (CObject5573_190*)((byte*)i + 80);
            do
            {
                if (PopNumericValueAsInt(dataMngr) != 0)
                    SetConfBit(i, (byte)bit, (byte*)bits);
                else
                    ClearConfBit(i, (byte)bit, (byte*)bits);
                bit = bit + 1;
            }
            while (bit <= 2);
        }
    }


    /// <summary>
    /// Writes bits 1 and 2 of the offset-80 block to two consecutive entries.
    /// </summary>
    internal static unsafe void StoreBits2(CObject5573_190* i, CDataManager* dataMngr)
    {
        {
            int bit = 1;
            CObject5573_190* bits = (CObject5573_190*)((byte*)i + 80);
            do
            {
                SetVisibleFlag(dataMngr, GetConfBit(i, (byte)bit, (byte*)bits));
                SkipListNodes(dataMngr, 1);
                bit = bit + 1;
            }
            while (bit <= 2);
        }
    }


    /// <summary>
    /// Like LoadBits12, but the twelve bits are in the block at offset 81.
    /// </summary>
    internal static unsafe void LoadBits12Shifted(CObject5573_190* i, CDataManager* dataMngr)
    {
        {
            int bit = 1;
            CObject5573_190* bits = (CObject5573_190*)((byte*)i + 81);
            do
            {
                if (PopNumericValueAsInt(dataMngr) != 0)
                    SetConfBit(i, (byte)bit, (byte*)bits);
                else
                    ClearConfBit(i, (byte)bit, (byte*)bits);
                bit = bit + 1;
            }
            while (bit <= 12);
        }
    }


    /// <summary>
    /// Writes bits 1 to 12 of the offset-81 block, matching the order LoadBits12Shifted uses.
    /// </summary>
    internal static unsafe void StoreBits12Shifted(CObject5573_190* i, CDataManager* dataMngr)
    {
        {
            int bit = 1;
            CObject5573_190* bits = (CObject5573_190*)((byte*)i + 81);
            do
            {
                SetVisibleFlag(dataMngr, GetConfBit(i, (byte)bit, (byte*)bits));
                SkipListNodes(dataMngr, 1);
                bit = bit + 1;
            }
            while (bit <= 12);
        }
    }


    /// <summary>
    /// Writes three visibility flags from bits 2 and 3 of the block at offset 50 and the short at
    /// offset 64, each flag narrower than the last. The first is 1 when bit 3 or bit 2 is set, the
    /// second when bit 2 is set and the short is 2 or 3, and the third when bit 2 is set and the
    /// short is 3. Example: bit 2 set, bit 3 clear and short 2 give 1, 1, 0; bit 2 clear gives 0
    /// for the last two whatever the short holds.
    /// </summary>
    internal static unsafe void WriteDiagnosticFlags(CObject5573_190* i, CDataManager* dataMngr)
    {
        CObject5573_190* circuit = (CObject5573_190*)((byte*)i + 50);
        int modeThree, modeTwoOrThree;
        short mode;
        int active;
        if (GetConfBit(i, 3, (byte*)circuit) == 0 && GetConfBit(i, 2, (byte*)circuit) == 0)
            active = 0;
        else
            active = 1;

        SetVisibleFlag(dataMngr, active);
        SkipListNodes(dataMngr, 1);

        // The short at offset 64 is read only when bit 2 is set; otherwise the flag is 0 at once.
        if (GetConfBit(i, 2, (byte*)circuit) != 0)
        {
            mode = *(short*)((byte*)i + 64);
            if (mode == 2 || mode == 3)
                modeTwoOrThree = 1;
            else
                modeTwoOrThree = 0;
        }
        else
            modeTwoOrThree = 0;

        SetVisibleFlag(dataMngr, modeTwoOrThree);
        SkipListNodes(dataMngr, 1);

        if (GetConfBit(i, 2, (byte*)circuit) != 0 && *(short*)((byte*)i + 64) == 3)
            modeThree = 1;
        else
            modeThree = 0;

        SetVisibleFlag(dataMngr, modeThree);
        SkipListNodes(dataMngr, 1);
    }


    /// <summary>
    /// Writes a fixed run of visibility flags, most of them from the scheme value in the short at
    /// offset 62, combined with bits of the blocks at offsets 50, 47, 44 and 41. Entries written
    /// with a constant 0 hold their positions in the sequence, so removing one shifts every later
    /// flag.
    /// </summary>
    internal static unsafe void WriteStateFlags(CObject5573_190* i, CDataManager* dataMngr)
    {
        int scheme;
        int schemeGroup;
        int allowed;
        int flag;
        int secondFlag;
        int schemeCode;
        short functionCode;

        scheme = *(short*)((byte*)i + 62);
        // Integer division splits the scheme into tens and units: scheme 25 gives schemeGroup 2
        // and units 25 - 20 = 5.
        schemeGroup = scheme / 10;
        // Allowed for groups 1 to 11 except scheme 19 (group 1, units 9). Examples: 19 gives 0, 25
        // gives 1, and 120 gives group 12 and so 0. Values below 10 give group 0 and 0.
        if (schemeGroup >= 1 && schemeGroup <= 11)
        {
            if (schemeGroup != 1 || scheme - schemeGroup * 10 != 9)
                allowed = 1;
            else
                allowed = 0;
        }
        else
            allowed = 0;

        // The (byte) cast leaves allowed unchanged, since it is only ever 0 or 1. The flag is 1
        // only when the scheme is allowed and bit 2 of the offset-50 block is set.
        if ((byte)allowed != 0 && GetConfBit(i, 2, (byte*)i + 50) != 0)
            flag = 1;
        else
            flag = 0;

        SetVisibleFlag(dataMngr, flag);
        SkipListNodes(dataMngr, 1);

        scheme = *(short*)((byte*)i + 62);
        schemeGroup = scheme / 10;
        // Second scheme rule: group 3 except scheme 35, or groups 4 and 10. Examples: 35 gives 0,
        // 31 gives 1, 42 gives 1, 105 gives 1 and 55 gives 0.
        if (schemeGroup == 3)
        {
            if (scheme - schemeGroup * 10 != 5)
                allowed = 1;
            else
                allowed = 0;
        }
        else if (schemeGroup == 4 || schemeGroup == 10)
            allowed = 1;
        else
            allowed = 0;

        // Same test as the first flag, but against bit 2 of the block at offset 47 instead of
        // offset 50.
        if ((byte)allowed != 0 && GetConfBit(i, 2, (byte*)i + 47) != 0)
            flag = 1;
        else
            flag = 0;

        SetVisibleFlag(dataMngr, flag);
        SkipListNodes(dataMngr, 1);

        // This entry always gets 0.
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);

        if (IsRangeTypeA(i, *(short*)((byte*)i + 62)))
            flag = 1;
        else
            flag = 0;

        SetVisibleFlag(dataMngr, flag);
        SkipListNodes(dataMngr, 1);

        functionCode = *(short*)((byte*)i + 62);
        // && binds tighter than ||, so this reads IsRangeTypeB || (IsRangeTypeE &&
        // !HasFunctionBit8). Range B alone is enough, while range E counts only when
        // HasFunctionBit8 fails.
        if (IsRangeTypeB(i, functionCode) || IsRangeTypeE(i, functionCode) && !HasFunctionBit8(i, functionCode))
            flag = 1;
        else
            flag = 0;

        SetVisibleFlag(dataMngr, flag);
        SkipListNodes(dataMngr, 1);

        if (HasFunctionBit7(i, *(short*)((byte*)i + 62)))
            flag = 1;
        else
            flag = 0;

        SetVisibleFlag(dataMngr, flag);
        SkipListNodes(dataMngr, 1);

        if (IsRangeTypeC(i, *(short*)((byte*)i + 62)) && GetConfBit(i, 5, (byte*)i + 44) != 0)
            flag = 1;
        else
            flag = 0;

        SetVisibleFlag(dataMngr, flag);
        SkipListNodes(dataMngr, 1);

        if (IsRangeTypeA(i, *(short*)((byte*)i + 62)) && GetConfBit(i, 3, (byte*)i + 50) != 0)
            flag = 1;
        else
            flag = 0;

        SetVisibleFlag(dataMngr, flag);
        SkipListNodes(dataMngr, 1);

        functionCode = *(short*)((byte*)i + 62);
        // Grouped as (range B and bit 3 of offset 47) or (range E and bit 3 of offset 44).
        if (IsRangeTypeB(i, functionCode) && GetConfBit(i, 3, (byte*)i + 47) != 0 || IsRangeTypeE(i, functionCode) && GetConfBit(i, 3, (byte*)i + 44) != 0)
            flag = 1;
        else
            flag = 0;

        SetVisibleFlag(dataMngr, flag);
        SkipListNodes(dataMngr, 1);

        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);

        if (IsRangeTypeA(i, *(short*)((byte*)i + 62)) && GetConfBit(i, 1, (byte*)i + 50) != 0)
            flag = 1;
        else
            flag = 0;

        SetVisibleFlag(dataMngr, flag);
        SkipListNodes(dataMngr, 1);

        // Repeats the scheme rule of the second flag, now paired with bit 1 of the block at offset
        // 47.
        scheme = *(short*)((byte*)i + 62);
        schemeGroup = scheme / 10;
        if (schemeGroup == 3)
        {
            if (scheme - schemeGroup * 10 != 5)
                allowed = 1;
            else
                allowed = 0;
        }
        else if (schemeGroup == 4 || schemeGroup == 10)
            allowed = 1;
        else
            allowed = 0;

        if ((byte)allowed != 0 && GetConfBit(i, 1, (byte*)i + 47) != 0)
            flag = 1;
        else
            flag = 0;

        SetVisibleFlag(dataMngr, flag);
        SkipListNodes(dataMngr, 1);

        // Four entries in a row always get 0.
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);
        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);

        if (IsRangeTypeC(i, *(short*)((byte*)i + 62)) && GetConfBit(i, 1, (byte*)i + 44) != 0)
            flag = 1;
        else
            flag = 0;

        SetVisibleFlag(dataMngr, flag);
        SkipListNodes(dataMngr, 1);

        functionCode = *(short*)((byte*)i + 62);
        // flag starts as range C together with bit 2 of the offset-44 block, and is later ORed
        // with secondFlag.
        if (IsRangeTypeC(i, functionCode) && GetConfBit(i, 2, (byte*)i + 44) != 0)
            flag = 1;
        else
            flag = 0;

        // SetzeAnlagenFunktionsweise is called with the scheme value and bit 18 of the offset-41
        // block before the global bFktw1_gl is tested. Bit 128 of bFktw1_gl or bit 11 of that
        // block opens the branch. secondFlag is 1 only if bit 128 of bFktw1_gl is set when tested
        // again after the second identical call.
        SetzeAnlagenFunktionsweise(functionCode, GetConfBit(i, 18, (byte*)i + 41));
        if ((bFktw1_gl & 128) != 0 || GetConfBit(i, 11, (byte*)i + 41) != 0)
        {
            SetzeAnlagenFunktionsweise(functionCode, GetConfBit(i, 18, (byte*)i + 41));
            if ((bFktw1_gl & 128) != 0)
                secondFlag = 1;
            else
                secondFlag = 0;
        }
        else
            secondFlag = 0;

        // Logical OR of the two conditions. Example: range C false, but bFktw1_gl & 128 non-zero
        // after the second call, gives 1.
        if (flag == 0 && secondFlag == 0)
            flag = 0;
        else
            flag = 1;

        SetVisibleFlag(dataMngr, flag);
        SkipListNodes(dataMngr, 1);

        functionCode = *(short*)((byte*)i + 62);
        SetzeAnlagenFunktionsweise(functionCode, GetConfBit(i, 18, (byte*)i + 41));
        if ((bFktw1_gl & 128) != 0 || GetConfBit(i, 11, (byte*)i + 41) != 0)
            SetzeAnlagenFunktionsweise(functionCode, GetConfBit(i, 18, (byte*)i + 41));

        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);

        // Repeats the range A test of the fourth flag for a later entry.
        if (IsRangeTypeA(i, *(short*)((byte*)i + 62)))
            flag = 1;
        else
            flag = 0;

        SetVisibleFlag(dataMngr, flag);
        SkipListNodes(dataMngr, 1);

        // Same B-or-(E without HasFunctionBit8) grouping as the fifth flag.
        functionCode = *(short*)((byte*)i + 62);
        if (IsRangeTypeB(i, functionCode) || IsRangeTypeE(i, functionCode) && !HasFunctionBit8(i, functionCode))
            flag = 1;
        else
            flag = 0;

        SetVisibleFlag(dataMngr, flag);
        SkipListNodes(dataMngr, 1);

        SetVisibleFlag(dataMngr, 0);
        SkipListNodes(dataMngr, 1);

        // Same range A and bit 3 of the offset-50 block test as the earlier entry.
        if (IsRangeTypeA(i, *(short*)((byte*)i + 62)) && GetConfBit(i, 3, (byte*)i + 50) != 0)
            flag = 1;
        else
            flag = 0;

        SetVisibleFlag(dataMngr, flag);
        SkipListNodes(dataMngr, 1);

        // EvaluateInputCondition's result for argument 11 goes into this entry as returned, and
        // the result for 16 goes into the last entry.
        schemeCode = EvaluateInputCondition(i, 11);
        SetVisibleFlag(dataMngr, schemeCode);
        SkipListNodes(dataMngr, 1);

        schemeCode = EvaluateInputCondition(i, 16);
        SetVisibleFlag(dataMngr, schemeCode);
        SkipListNodes(dataMngr, 1);
    }


    /// <summary>
    /// Writes 16 entries in four groups of four, each group gated by one int field of i at offsets
    /// 84, 88, 92 and 96. Within a group the entries alternate, inverse of the state bit then the
    /// state bit itself, twice. The first two groups use bit 5 of the offset-50 block and the last
    /// two use bit 5 of the offset-47 block. When a gating int is 0, its four entries are still
    /// stepped past but get no visibility flag.
    /// </summary>
    internal static unsafe void WriteCounterFlags(CObject5573_190* i, CDataManager* dataMngr)
    {
        // ApplyFunctionMode runs with the scheme value before any of the gating ints at offsets 84
        // to 96 are read here.
        ApplyFunctionMode(i, *(short*)((byte*)i + 62));
        int secondState;
        // firstState is read once and reused for both offset-50 groups.
        int firstState = GetConfBit(i, 5, (byte*)i + 50);
        uint counter;
        int inverted;

        for (counter = 2u; counter > 0u; --counter)
        {
            // The gate is re-read on each iteration. Example: with the gate non-zero and
            // firstState 1, the two entries get 0 then 1, and the loop does this twice.
            if (*(int*)((byte*)i + 84) != 0)
            {
                inverted = firstState == 0 ? 1 : 0;
                SetVisibleFlag(dataMngr, inverted);
            }

            // The skip is outside the if, so the position advances whether or not a flag was
            // written. Moving it inside would put later flags on the wrong entries whenever the
            // gate is 0.
            SkipListNodes(dataMngr, 1);

            if (*(int*)((byte*)i + 84) != 0)
                SetVisibleFlag(dataMngr, firstState);

            SkipListNodes(dataMngr, 1);
        }

        // Second offset-50 group, gated by the int at offset 88, with the same alternating
        // pattern.
        for (counter = 2u; counter > 0u; --counter)
        {
            if (*(int*)((byte*)i + 88) != 0)
            {
                inverted = firstState == 0 ? 1 : 0;
                SetVisibleFlag(dataMngr, inverted);
            }

            SkipListNodes(dataMngr, 1);

            if (*(int*)((byte*)i + 88) != 0)
                SetVisibleFlag(dataMngr, firstState);

            SkipListNodes(dataMngr, 1);
        }

        // secondState comes from the offset-47 block and drives the last two groups in the same
        // way.
        secondState = GetConfBit(i, 5, (byte*)i + 47);
        for (counter = 2u; counter > 0u; --counter)
        {
            if (*(int*)((byte*)i + 92) != 0)
            {
                inverted = secondState == 0 ? 1 : 0;
                SetVisibleFlag(dataMngr, inverted);
            }

            SkipListNodes(dataMngr, 1);

            if (*(int*)((byte*)i + 92) != 0)
                SetVisibleFlag(dataMngr, secondState);

            SkipListNodes(dataMngr, 1);
        }

        // Last group, gated by the int at offset 96. With the gate at 0 the final four entries are
        // only stepped past.
        for (counter = 2u; counter > 0u; --counter)
        {
            if (*(int*)((byte*)i + 96) != 0)
            {
                inverted = secondState == 0 ? 1 : 0;
                SetVisibleFlag(dataMngr, inverted);
            }

            SkipListNodes(dataMngr, 1);

            if (*(int*)((byte*)i + 96) != 0)
                SetVisibleFlag(dataMngr, secondState);

            SkipListNodes(dataMngr, 1);
        }
    }
}
