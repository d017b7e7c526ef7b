    unsafe internal partial class Module1
    {
        /// <summary>
        /// Emits the configuration flags of a CObject5575_140 in a fixed sequence (configurations
        /// 6, 5, 4, 3, 2, then 1) as values to bvz, each followed by bvs(dataMngr, 1). The encoding
        /// is inverted: 0 means the tested condition holds, in most entries axa and awy both being
        /// nonzero for the same configuration and bit. Each do-while runs exactly its starting
        /// count or step range, because the counter is set before entry.
        /// </summary>
        internal static void ayj(CObject5575_140* i, CDataManager* dataMngr)
        {
            // Filled by steps 2 and 3 of the bit 14 loop and compared in step 4.
            int firstValue = 0;
            int secondValue = 0;
            int state;
            uint count;
            int step;

            // First entry: 0 only when axa and awy are both nonzero for configuration 6 bit 3.
            if ((axa(i, 6, 3) != 0) && (awy(i, 6, 3) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);

            if ((axa(i, 6, 9) != 0) && (awy(i, 6, 9) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);

            // Bit 12 of configuration 6 splits seven entries: if set, four 0s followed by three
            // copies of axa's own value; if clear, four 1s followed by three 0s.
            count = 4;
            do
            {
                if (axa(i, 6, 12) == 0)
                    state = 1;
                else
                    state = 0;
                bvz(dataMngr, state);
                bvs(dataMngr, 1);
                count -= 1;
            }
            while (count > 0);

            count = 3;
            do
            {
                // Unlike the other entries, this passes axa's raw return value instead of an
                // inverted 0/1 test.
                state = axa(i, 6, 12);
                bvz(dataMngr, state);
                bvs(dataMngr, 1);
                count -= 1;
            }
            while (count > 0);

            if ((axa(i, 6, 13) != 0) && (awy(i, 6, 13) != 0))
                state = 0;
            else
                state = 1;

            bvz(dataMngr, state);
            bvs(dataMngr, 1);

            if ((axa(i, 6, 14) != 0) && (awy(i, 6, 14) != 0))
                state = 0;
            else
                state = 1;

            bvz(dataMngr, state);
            bvs(dataMngr, 1);

            // Bit 17 appears only for configuration 6; configuration 5 below has no such entry.
            if ((axa(i, 6, 17) != 0) && (awy(i, 6, 17) != 0))
                state = 0;
            else
                state = 1;

            bvz(dataMngr, state);
            bvs(dataMngr, 1);

            // Bit 5 is tested through axa alone, without awy, here and for configuration 5.
            count = 4;
            do
            {
                if (axa(i, 6, 5) == 0)
                    state = 1;
                else
                    state = 0;
                bvz(dataMngr, state);
                bvs(dataMngr, 1);
                count -= 1;
            } while (count > 0);

            // Configuration 5 repeats the configuration 6 pattern with bits 3, 9, 12, 13, 14 and
            // 5.
            if ((axa(i, 5, 3) != 0) && (awy(i, 5, 3) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 5, 9) != 0) && (awy(i, 5, 9) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            count = 4;
            do
            {
                if (axa(i, 5, 12) == 0)
                    state = 1;
                else
                    state = 0;
                bvz(dataMngr, state);
                bvs(dataMngr, 1);
                count = count - 1;
            }
            while (count > 0);
            count = 3;
            do
            {
                state = axa(i, 5, 12);
                bvz(dataMngr, state);
                bvs(dataMngr, 1);
                count -= 1;
            } while (count > 0);
            if ((axa(i, 5, 13) != 0) && (awy(i, 5, 13) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 5, 14) != 0) && (awy(i, 5, 14) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            count = 4;
            do
            {
                if (axa(i, 5, 5) == 0)
                    state = 1;
                else
                    state = 0;
                bvz(dataMngr, state);
                bvs(dataMngr, 1);
                count -= 1;
            }
            while (count > 0);
            // Configuration 4 entries: bit 3, bit 6 twice, bit 8 twice and bit 9, each needing axa
            // and awy.
            if ((axa(i, 4, 3) != 0) && (awy(i, 4, 3) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 4, 6) != 0) && (awy(i, 4, 6) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 4, 6) != 0) && (awy(i, 4, 6) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 4, 8) != 0) && (awy(i, 4, 8) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 4, 8) != 0) && (awy(i, 4, 8) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 4, 9) != 0) && (awy(i, 4, 9) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            count = 4;
            do
            {
                // *(short*)((long)i + 54) reads the short at byte offset 54 of the instance, the
                // same anlage that azq uses. azs gates these seven bit 12 entries, so when azs is
                // false all seven are 1.
                if ((axa(i, 4, 12) != 0) && azs(i, *(short*)((long)i + 54)))
                    state = 0;
                else
                    state = 1;
                bvz(dataMngr, state);
                bvs(dataMngr, 1);
                count -= 1;
            }
            while (count > 0);
            count = 3;
            do
            {
                if ((axa(i, 4, 12) == 0) && azs(i, *(short*)((long)i + 54)))
                    state = 0;
                else
                    state = 1;
                bvz(dataMngr, state);
                bvs(dataMngr, 1);
                count -= 1;
            }
            while (count > 0);
            if ((axa(i, 4, 13) != 0) && (awy(i, 4, 13) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            // Five steps for bit 14 of configuration 4: steps 0 and 1 write plain entries; steps 2
            // and 3 each pass the same value to bvz and read bvu, with no bvs; step 4 writes 0
            // only when both reads matched and bit 14 is set.
            step = 0;
            do
            {
                switch (step)
                {
                    case 0:
                    case 1:
                        state = (axa(i, 4, 14) == 0) ? 1 : 0;
                        bvz(dataMngr, state);
                        bvs(dataMngr, 1);
                        break;
                    case 2:
                        state = (axa(i, 4, 14) == 0) ? 1 : 0;
                        bvz(dataMngr, state);
                        firstValue = bvu(dataMngr);
                        break;
                    case 3:
                        state = (axa(i, 4, 14) == 0) ? 1 : 0;
                        bvz(dataMngr, state);
                        secondValue = bvu(dataMngr);
                        break;
                    case 4:
                        if ((firstValue == secondValue) && axa(i, 4, 14) != 0)
                            state = 0;
                        else
                            state = 1;
                        bvz(dataMngr, state);
                        bvs(dataMngr, 1);
                        break;
                }
                step += 1;
            }
            while (step <= 4);
            // Five identical entries for bit 4 of configuration 3.
            count = 5;
            do
            {
                if ((axa(i, 3, 4) != 0) && (awy(i, 3, 4) != 0))
                    state = 0;
                else
                    state = 1;
                bvz(dataMngr, state);
                bvs(dataMngr, 1);
                count -= 1;
            }
            while (count > 0);

            // Bits 5 and 6 of configuration 3 exclude each other: each entry is 0 only when its
            // own bit is set, the other bit is clear and awy agrees, so with both bits set both
            // entries are 1.
            if ((axa(i, 3, 5) != 0) && (axa(i, 3, 6) == 0) && (awy(i, 3, 5) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 3, 6) != 0) && (axa(i, 3, 5) == 0) && (awy(i, 3, 6) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            // Four steps for bit 10: steps 0 and 3 test the bit alone, while steps 1 and 2 also
            // need azo(anlage). E.g. bit set and azo false writes 0, 1, 1, 0.
            step = 0;
            do
            {
                switch (step)
                {
                    case 1:
                    case 2:
                        if ((axa(i, 3, 10) != 0) && azo(i, *(short*)((long)i + 54)))
                            state = 0;
                        else
                            state = 1;
                        bvz(dataMngr, state);
                        bvs(dataMngr, 1);
                        break;
                    default:
                        state = (axa(i, 3, 10) == 0) ? 1 : 0;
                        bvz(dataMngr, state);
                        bvs(dataMngr, 1);
                        break;
                }
                step += 1;
            }
            while (step <= 3);
            // Six steps for bit 11: steps 0 to 2 and 5 test the bit alone, while steps 3 and 4 add
            // azo. Bit set with azo false gives 0, 0, 0, 1, 1, 0.
            step = 0;
            do
            {
                switch (step)
                {
                    case 3:
                    case 4:
                        if ((axa(i, 3, 11) != 0) && azo(i, *(short*)((long)i + 54)))
                            state = 0;
                        else
                            state = 1;
                        bvz(dataMngr, state);
                        bvs(dataMngr, 1);
                        break;
                    default:
                        state = (axa(i, 3, 11) == 0) ? 1 : 0;
                        bvz(dataMngr, state);
                        bvs(dataMngr, 1);
                        break;
                }
                step += 1;
            }
            while (step <= 5);
            // bvs is called once here with no bvz value before it.
            bvs(dataMngr, 1);
            // A plain inversion of axa's result: 0 becomes 1 and any nonzero value becomes 0.
            state = axa(i, 3, 12);
            if (state == 0)
                state = 1;
            else
                state = 0;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            // Two entries for bit 19 of configuration 3.
            count = 2;
            do
            {
                state = (axa(i, 3, 19) == 0) ? 1 : 0;
                bvz(dataMngr, state);
                bvs(dataMngr, 1);
                count -= 1;
            }
            while (count > 0);
            // Nine identical entries for bit 10 of configuration 2.
            count = 9;
            do
            {
                state = (axa(i, 2, 10) == 0) ? 1 : 0;
                bvz(dataMngr, state);
                bvs(dataMngr, 1);
                count -= 1;
            }
            while (count > 0);
            // Same four-step pattern as configuration 3 bit 10, here for configuration 2 bit 11;
            // the next loop repeats it for bit 12 with an if instead of a switch.
            step = 0;
            do
            {
                switch (step)
                {
                    case 1:
                    case 2:
                        if ((axa(i, 2, 11) != 0) && azo(i, *(short*)((long)i + 54)))
                            state = 0;
                        else
                            state = 1;
                        bvz(dataMngr, state);
                        bvs(dataMngr, 1);
                        break;
                    default:
                        state = (axa(i, 2, 11) == 0) ? 1 : 0;
                        bvz(dataMngr, state);
                        bvs(dataMngr, 1);
                        break;
                }
                step += 1;
            }
            while (step <= 3);
            step = 0;
            do
            {
                if (step == 1 || step == 2)
                {
                    if ((axa(i, 2, 12) != 0) && azo(i, *(short*)((long)i + 54)))
                    {
                        state = 0;
                    }
                    else
                    {
                        state = 1;
                    }
                    bvz(dataMngr, state);
                    bvs(dataMngr, 1);
                }
                else
                {
                    state = (axa(i, 2, 12) == 0) ? 1 : 0;
                    bvz(dataMngr, state);
                    bvs(dataMngr, 1);
                }
                step++;
            }
            while (step <= 3);
            // Configuration 1 entries each need axa and awy for the same bit; bit 20 fills two
            // entries.
            if ((axa(i, 1, 1) != 0) && (awy(i, 1, 1) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 1, 3) != 0) && (awy(i, 1, 3) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 1, 4) != 0) && (awy(i, 1, 4) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 1, 6) != 0) && (awy(i, 1, 6) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 1, 7) != 0) && (awy(i, 1, 7) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);

            if ((axa(i, 1, 8) != 0) && (awy(i, 1, 8) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 1, 9) != 0) && (awy(i, 1, 9) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 1, 10) != 0) && (awy(i, 1, 10) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 1, 11) != 0) && (awy(i, 1, 11) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 1, 13) != 0) && (awy(i, 1, 13) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 1, 14) != 0) && (awy(i, 1, 14) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 1, 15) != 0) && (awy(i, 1, 15) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            count = 2;
            do
            {
                if ((axa(i, 1, 20) != 0) && (awy(i, 1, 20) != 0))
                    state = 0;
                else
                    state = 1;
                bvz(dataMngr, state);
                bvs(dataMngr, 1);
                count -= 1;
            }
            while (count > 0);
            if ((axa(i, 1, 21) != 0) && (awy(i, 1, 21) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
            if ((axa(i, 1, 22) != 0) && (awy(i, 1, 22) != 0))
                state = 0;
            else
                state = 1;
            bvz(dataMngr, state);
            bvs(dataMngr, 1);
        }

        /// <summary>
        /// Reads 33 values with bvu and hands each to axx with indexes 1 to 33 in order; no bvs is
        /// called between the reads. The counts of this and the following pairs (33, 31, 12, 2, 12)
        /// match ReadFlagBlock1 to ReadFlagBlock5.
        /// </summary>
        internal static void ayk(CObject5575_140* i, CDataManager* dataMngr)
        {
            int index;

            index = 1;
            do
            {
                axx(i, index, bvu(dataMngr));
                index += 1;
            }
            while (index <= 33);
        }

        /// <summary>
        /// Writes indexes 1 to 33 in the same order through axy and bwa, each followed by
        /// bvs(dataMngr, 1).
        /// </summary>
        internal static void ayl(CObject5575_140* i, CDataManager* dataMngr)
        {
            int index;

            index = 1;
            do
            {
                bwa(dataMngr, axy(i, index));
                bvs(dataMngr, 1);
                index += 1;
            }
            while (index <= 33);
        }

        /// <summary>
        /// Reads 31 values into axz with indexes 1 to 31.
        /// </summary>
        internal static void aym(CObject5575_140* i, CDataManager* dataMngr)
        {
            int index;

            index = 1;
            do
            {
                axz(i, index, bvu(dataMngr));
                index += 1;
            }
            while (index <= 31);
        }

        /// <summary>
        /// Writes indexes 1 to 31 from aya, each followed by bvs.
        /// </summary>
        internal static void ayn(CObject5575_140* i, CDataManager* dataMngr)
        {
            int index;

            index = 1;
            do
            {
                bwa(dataMngr, aya(i, index));
                bvs(dataMngr, 1);
                index += 1;
            }
            while (index <= 31);
        }

        /// <summary>
        /// Reads 12 values into ayb with indexes 1 to 12.
        /// </summary>
        internal static void ayo(CObject5575_140* i, CDataManager* dataMngr)
        {
            int index;

            index = 1;
            do
            {
                ayb(i, index, bvu(dataMngr));
                index += 1;
            }
            while (index <= 12);
        }

        /// <summary>
        /// Writes indexes 1 to 12 from ayc, each followed by bvs.
        /// </summary>
        internal static void ayp(CObject5575_140* i, CDataManager* dataMngr)
        {
            int index;

            index = 1;
            do
            {
                bwa(dataMngr, ayc(i, index));
                bvs(dataMngr, 1);
                index += 1;
            }
            while (index <= 12);
        }

        /// <summary>
        /// Reads two values into ayd with indexes 1 and 2.
        /// </summary>
        internal static void ayq(CObject5575_140* i, CDataManager* dataMngr)
        {
            int index;

            index = 1;
            do
            {
                ayd(i, index, bvu(dataMngr));
                index += 1;
            }
            while (index <= 2);
        }

        /// <summary>
        /// Writes indexes 1 and 2 from aye, each followed by bvs.
        /// </summary>
        internal static void ayr(CObject5575_140* i, CDataManager* dataMngr)
        {
            int index;

            index = 1;
            do
            {
                bwa(dataMngr, aye(i, index));
                bvs(dataMngr, 1);
                index += 1;
            }
            while (index <= 2);
        }

        /// <summary>
        /// Reads 12 values into ayf with indexes 1 to 12.
        /// </summary>
        internal static void ays(CObject5575_140* i, CDataManager* dataMngr)
        {
            int index;

            index = 1;
            do
            {
                ayf(i, index, bvu(dataMngr));
                index += 1;
            }
            while (index <= 12);
        }

        /// <summary>
        /// Writes indexes 1 to 12 from ayg, each followed by bvs.
        /// </summary>
        internal static void ayt(CObject5575_140* i, CDataManager* dataMngr)
        {
            int index;

            index = 1;
            do
            {
                bwa(dataMngr, ayg(i, index));
                bvs(dataMngr, 1);
                index += 1;
            }
            while (index <= 12);
        }

        /// <summary>
        /// Writes three plain 1/0 values through bwa, each followed by bvs: configuration 6 bit 3
        /// or bit 2 set; bit 2 set with the short at offset 56 equal to 2 or 3; bit 2 set with that
        /// short equal to 3. E.g. bit 2 set and 2 at offset 56 gives 1, 1, 0.
        /// </summary>
        internal static void ayu(CObject5575_140* i, CDataManager* dataMngr)
        {
            int state;

            // Tests the negation, both bits clear, so the branches read 0 and then 1.
            if (axa(i, 6, 3) == 0 && axa(i, 6, 2) == 0)
            {
                state = 0;
            }
            else
            {
                state = 1;
            }
            bwa(dataMngr, state);
            bvs(dataMngr, 1);
            if (axa(i, 6, 2) != 0 && (*(short*)((long)i + 56) == 2 || *(short*)((long)i + 56) == 3))
            {
                state = 1;
            }
            else
            {
                state = 0;
            }
            bwa(dataMngr, state);
            bvs(dataMngr, 1);
            if (axa(i, 6, 2) != 0 && *(short*)((long)i + 56) == 3)
            {
                state = 1;
            }
            else
            {
                state = 0;
            }
            bwa(dataMngr, state);
            bvs(dataMngr, 1);
        }

        /// <summary>
        /// Writes 25 plain values through bwa, each followed by bvs: mostly azq results by feature
        /// index in a fixed order, with constant 0s at some positions. Indexes 12, 13, 15 and 16
        /// have no case in azq and so also give 0, and indexes 6, 7, 10, 11 and 16 appear twice.
        /// </summary>
        internal static void ayv(CObject5575_140* i, CDataManager* dataMngr)
        {
            byte third;
            byte heating;
            byte combined;

            bwa(dataMngr, azq(i, 0));
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 1));
            bvs(dataMngr, 1);
            bwa(dataMngr, 0);
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 6));
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 7));
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 8));
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 9));
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 10));
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 11));
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 16));
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 4));
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 5));
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 15));
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 12));
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 13));
            bvs(dataMngr, 1);
            bwa(dataMngr, 0);
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 2));
            bvs(dataMngr, 1);
            third = azq(i, 3);
            // azq(i, 14) is already 1 whenever azg(anlage) holds, so heating equals azg(anlage),
            // and combined is 1 when azq(i, 3) or heating is nonzero. E.g. anlage 13: azg matches
            // units digit 3, so combined is 1 whatever azq(i, 3) returns.
            if (azq(i, 14) != 0 && azg(i, *(short*)((long)i + 54)))
            {
                heating = 1;
            }
            else
            {
                heating = 0;
            }

            if (third == 0 && heating == 0)
            {
                combined = 0;
            }
            else
            {
                combined = 1;
            }

            bwa(dataMngr, combined);
            bvs(dataMngr, 1);
            bwa(dataMngr, 0);
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 6));
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 7));
            bvs(dataMngr, 1);
            bwa(dataMngr, 0);
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 10));
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 11));
            bvs(dataMngr, 1);
            bwa(dataMngr, azq(i, 16));
            bvs(dataMngr, 1);
        }

        /// <summary>
        /// Runs ayy with anlage, then writes four groups of two iterations. The groups keyed by the
        /// ints at offsets 76 and 80 use axa(i, 6, 5); those keyed at 84 and 88 use axa(i, 5, 5).
        /// In each iteration a nonzero key writes the inverted level and then the level, e.g. level
        /// 0 gives 1 then 0.
        /// </summary>
        internal static void ayw(CObject5575_140* i, CDataManager* dataMngr)
        {
            ayy(i, *(short*)((long)i + 54));
            // Read once before the loops and used by both groups keyed at 76 and 80.
            var level = axa(i, 6, 5);
            uint count = 2;
            do
            {
                // bvs is called after each slot whether or not bwa ran, so each group makes four
                // bvs calls.
                if (*(int*)((long)i + 76) != 0)
                {
                    var inverted = (level == 0) ? 1 : 0;
                    bwa(dataMngr, inverted);
                }
                bvs(dataMngr, 1);
                if (*(int*)((long)i + 76) != 0)
                {
                    bwa(dataMngr, level);
                }
                bvs(dataMngr, 1);
                count -= 1;
            }
            while (count > 0);

            count = 2;
            do
            {
                if (*(int*)((long)i + 80) != 0)
                {
                    bwa(dataMngr, (level == 0) ? 1 : 0);
                }
                bvs(dataMngr, 1);
                if (*(int*)((long)i + 80) != 0)
                {
                    bwa(dataMngr, level);
                }
                bvs(dataMngr, 1);
                count -= 1;
            }
            while (count > 0);
            // Read once and used by both groups keyed at 84 and 88.
            var secondLevel = axa(i, 5, 5);
            count = 2;
            do
            {
                if (*(int*)((long)i + 84) != 0)
                {
                    bwa(dataMngr, (secondLevel == 0) ? 1 : 0);
                }
                bvs(dataMngr, 1);
                if (*(int*)((long)i + 84) != 0)
                {
                    bwa(dataMngr, secondLevel);
                }
                bvs(dataMngr, 1);
                count -= 1;
            }
            while (count > 0);

            count = 2;
            do
            {
                if (*(int*)((long)i + 88) != 0)
                {
                    var inverted = (secondLevel == 0) ? 1 : 0;
                    bwa(dataMngr, inverted);
                }

                bvs(dataMngr, 1);
                if (*(int*)((long)i + 88) != 0)
                {
                    bwa(dataMngr, secondLevel);
                }

                bvs(dataMngr, 1);
                count -= 1;
            }
            while (count > 0);
        }
        /// <summary>
        /// Runs ayy first, then writes the ints at offsets 76, 84 and 92 twice, with bvs given 3
        /// and then 5 instead of 1 after each round. It finishes with the ints at 108, 84, 92 and
        /// 96.
        /// </summary>
        internal static void ayx(CObject5575_140* i, CDataManager* dataMngr)
        {
            ayy(i, *(short*)((long)i + 54));
            bwa(dataMngr, *(int*)((long)i + 76));
            bvs(dataMngr, 1);
            bwa(dataMngr, *(int*)((long)i + 84));
            bvs(dataMngr, 1);
            bwa(dataMngr, *(int*)((long)i + 92));
            bvs(dataMngr, 1);
            bvs(dataMngr, 3);

            bwa(dataMngr, *(int*)((long)i + 76));
            bvs(dataMngr, 1);
            bwa(dataMngr, *(int*)((long)i + 84));
            bvs(dataMngr, 1);
            bwa(dataMngr, *(int*)((long)i + 92));
            bvs(dataMngr, 1);
            bvs(dataMngr, 5);

            bwa(dataMngr, *(int*)((long)i + 108));
            bvs(dataMngr, 1);
            bwa(dataMngr, *(int*)((long)i + 84));
            bvs(dataMngr, 1);
            bwa(dataMngr, *(int*)((long)i + 92));
            bvs(dataMngr, 1);
            bwa(dataMngr, *(int*)((long)i + 96));
            bvs(dataMngr, 1);
        }
        /// <summary>
        /// Tests for a tens group from 1 to 11 with one unsigned compare: tens minus 1, cast to
        /// uint, exceeds 10 for tens 0 (it wraps to 4294967295), for negative tens and for tens 12
        /// or more. E.g. 5 gives false, 10 true, 119 true, 120 false.
        /// </summary>
        internal static bool ayz(CObject5575_140* i, int anlage)
        {
            int flag;

            if ((uint)(anlage / 10 - 1) > 10u)
            {
                flag = 0;
            }
            else
            {
                flag = 1;
            }
            var result = flag != 0;

            return result;

        }

        /// <summary>
        /// True for tens groups 3, 4 and 10 (30 to 49 and 100 to 109), whatever the units digit.
        /// </summary>
        internal static bool aza(CObject5575_140* i, int anlage)
        {
            int tens, flag;
            tens = anlage / 10;
            switch (tens)
            {
                case 3:
                case 4:
                case 10:
                    flag = 1;
                    break;
                default:
                    flag = 0;
                    break;
            }
            var result = flag != 0;
            return result;
        }
        /// <summary>
        /// False only when the units digit is 0 and the tens group is neither 2 nor 11, e.g. 30
        /// gives false, 31 true, 20 true, 110 true.
        /// </summary>
        internal static bool azb(CObject5575_140* i, int anlage)
        {
            int tens, flag;

            tens = anlage / 10;
            if ((anlage - tens * 10 == 0) && (tens != 11) && (tens != 2))
            {
                flag = 0;
            }
            else
            {
                flag = 1;
            }

            var result = flag != 0;

            return result;
        }
        /// <summary>
        /// True for a nonzero even units digit (2, 4, 6 or 8), e.g. 34 gives true, 30 false, 35
        /// false.
        /// </summary>
        internal static bool azc(CObject5575_140* i, int anlage)
        {
            int units, result;

            units = anlage - anlage / 10 * 10;

            if (units != 0 && units % 2 == 0)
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
        /// True for tens groups 7, 8 and 11, i.e. 70 to 89 and 110 to 119.
        /// </summary>
        internal static bool azd(CObject5575_140* i, int anlage)
        {
            int tens, flag;

            tens = anlage / 10;
            switch (tens)
            {
                case 11:
                case 7:
                case 8:
                    flag = 1;
                    break;
                default:
                    flag = 0;
                    break;
            }

            var result = flag != 0;
            return result;
        }
        /// <summary>
        /// True only for exactly 20.
        /// </summary>
        internal static bool aze(CObject5575_140* i, int anlage)
        {
            var result = (anlage == 20) ? 1 : 0;
            return result != 0;
        }

        /// <summary>
        /// The only test here that reads the instance: it passes anlage and the int at byte offset
        /// 332 to mitZP.
        /// </summary>
        internal static bool azf(CObject5575_140* i, int anlage)
        {
            return mitZP(anlage, *(int*)((long)i + 332));
        }
        /// <summary>
        /// True for units digit 3 or 4 in any tens group, and also for 17 and 18. E.g. 13 gives
        /// true, 43 true, 17 true, 27 false.
        /// </summary>
        internal static bool azg(CObject5575_140* i, int anlage)
        {
            int tens, units, flag;

            tens = anlage / 10;
            units = anlage - tens * 10;
            switch (units)
            {
                case 3:
                case 4:
                    flag = 1;
                    break;
                default:
                    if (tens == 1)
                    {
                        switch (units)
                        {
                            case 7:
                            case 8:
                                flag = 1;
                                break;
                            default:
                                flag = 0;
                                break;
                        }
                    }
                    else
                    {
                        flag = 0;
                    }
                    break;
            }
            return flag != 0;
        }

        /// <summary>
        /// True for tens groups 3 and 7 and for 15 to 19.
        /// </summary>
        internal static bool azh(CObject5575_140* i, int anlage)
        {
            int tens, flag;

            tens = anlage / 10;
            switch (tens)
            {
                case 3:
                case 7:
                    flag = 1;
                    break;
                default:
                    if (tens == 1 && (anlage - tens * 10) >= 5)
                    {
                        flag = 1;
                    }
                    else
                    {
                        flag = 0;
                    }
                    break;
            }

            return flag != 0;
        }

        /// <summary>
        /// True for tens groups 3 and 4, i.e. 30 to 49.
        /// </summary>
        internal static bool azi(CObject5575_140* i, int anlage)
        {
            int flag;
            int tens;

            tens = anlage / 10;
            switch (tens)
            {
                case 3:
                case 4:
                    flag = 1;
                    break;
                default:
                    flag = 0;
                    break;
            }

            return flag != 0;
        }
        /// <summary>
        /// True for 15 to 19, all of the twenties, 31 to 39, 41 to 44, and the seventies and
        /// eighties; 30, 40 and 45 to 49 fail.
        /// </summary>
        internal static bool azj(CObject5575_140* i, int anlage)
        {
            int tens, units, flag;

            tens = anlage / 10;
            units = anlage - tens * 10;
            if ((tens == 1 && units >= 5) || (tens == 2) || (tens == 3 && units >= 1)
                || (tens == 4 && units >= 1 && units < 5) || tens == 7 || tens == 8)
            {
                flag = 1;
            }
            else
            {
                flag = 0;
            }
            return flag != 0;
        }

        /// <summary>
        /// True for 20 to 29, 41 to 44 and 80 to 89.
        /// </summary>
        internal static bool azk(CObject5575_140* i, int anlage)
        {
            int tens, units, flag;

            tens = anlage / 10;
            units = anlage - tens * 10;
            if (tens == 2 || (tens == 4 && units < 5 && units >= 1) || tens == 8)
            {
                flag = 1;
            }
            else
            {
                flag = 0;
            }
            return flag != 0;
        }
        /// <summary>
        /// True only for 110 and 113.
        /// </summary>
        internal static bool azl(CObject5575_140* i, int anlage)
        {
            int tens, units, result;
            tens = anlage / 10;
            units = anlage - tens * 10;
            if (tens == 11 && (units == 0 || units == 3))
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
        /// Matches exactly 16, 18, 72, 82, 111, 112 and 114.
        /// </summary>
        internal static bool azm(CObject5575_140* i, int anlage)
        {
            int tens, units, flag;

            tens = anlage / 10;
            units = anlage - tens * 10;
            if ((tens == 1 && (units == 8 || units == 6)) || ((tens == 7 || tens == 8) && units == 2) || (tens == 11 && (units == 2 || units == 4 || units == 1)))
            {
                flag = 1;
            }
            else
            {
                flag = 0;
            }

            return flag != 0;
        }

        /// <summary>
        /// True only for exactly 45.
        /// </summary>
        internal static bool azn(CObject5575_140* i, int anlage)
        {
            var result = (anlage == 45) ? 1 : 0;

            return result != 0;
        }
        /// <summary>
        /// Requires azj, and either azh false or aza true. E.g. 41 gives true (azh false); 35 true
        /// (azh and aza both true); 72 false (azh true, aza false); 30 false (azj false).
        /// </summary>
        internal static bool azo(CObject5575_140* i, int anlage)
        {
            int flag;

            if (azj(i, anlage) && (!azh(i, anlage) || aza(i, anlage)))
            {
                flag = 1;
            }
            else
            {
                flag = 0;
            }

            var result = flag != 0;
            return result;
        }
        /// <summary>
        /// True when the units digit is 9, e.g. 19 or 109; negative values never match, because
        /// their units digit is negative.
        /// </summary>
        internal static bool azp(CObject5575_140* i, int anlage)
        {
            var result = (anlage - anlage / 10 * 10 == 9) ? 1 : 0;
            return result != 0;
        }
    }
