internal unsafe partial class Module1
{
    #region Felder

    /// <summary>
    /// Byte offsets into the record that the CObject5579_160 pointer addresses. Each 3-byte
    /// configuration group holds bits 0 to 23, so fast groups 0 to 7 fill bytes 4 to 27 and end
    /// where ConfOffset begins.
    /// </summary>
    private const int FastConfOffset = 4;
    /// <summary>
    /// Conf group n starts at 28 + 3n. For example, group 4 is at 40, group 5 at 43, group 6 at 46
    /// and group 7 at 49, just below AnlageOffset.
    /// </summary>
    private const int ConfOffset = 28;
    /// <summary>
    /// A short read at 52 whose decimal digits drive every Scale test below. For example, 35 splits
    /// into tens 3 and units 5.
    /// </summary>
    private const int AnlageOffset = 52;
    private const int Fast4Offset = 54;
    /// <summary>
    /// Bits 1 to 33 are used here, and bit 33 lands in byte 4 (offset 62), the last byte before
    /// TelId16000Offset.
    /// </summary>
    private const int AbloseDatenOffset = 58;
    /// <summary>
    /// Bits 1 to 31 are used, reaching byte 3 (offset 66). The next group starts at 68.
    /// </summary>
    private const int TelId16000Offset = 63;
    private const int TelId16001Offset = 68;
    /// <summary>
    /// Bits 1 to 12 are used, filling bytes 73 and 74. Schrittkette follows at 75.
    /// </summary>
    private const int TelId16004Offset = 73;
    /// <summary>
    /// Only bits 1 and 2 are used, so one byte is enough before FastDatenOffset.
    /// </summary>
    private const int SchrittketteOffset = 75;
    /// <summary>
    /// Bits 1 to 12 are used, covering bytes 76 and 77. The int fields read later start at 80.
    /// </summary>
    private const int FastDatenOffset = 76;

    /// <summary>
    /// Plain byte-pointer arithmetic from the record start, with no bounds check. Every accessor
    /// and bit helper in this class goes through it.
    /// </summary>
    private static byte* Feld(CObject5579_160* i, int offset)
    {
        return (byte*)i + offset;
    }

    /// <summary>
    /// Uses a 3-byte stride, the same one the fast groups use in FastBit and SetzeFastBit.
    /// </summary>
    private static byte* Conf(CObject5579_160* i, int nConf)
    {
        return Feld(i, ConfOffset + nConf * 3);
    }

    /// <summary>
    /// Reads a 16-bit value. Scale and the Sondersignal methods pass it to the decimal range tests
    /// as an int.
    /// </summary>
    private static short Anlage(CObject5579_160* i)
    {
        return *(short*)Feld(i, AnlageOffset);
    }

    private static short Fast4(CObject5579_160* i)
    {
        return *(short*)Feld(i, Fast4Offset);
    }

    /// <summary>
    /// Reads four bytes at the given offset. The Sondersignal methods use it at offsets 80 to 112
    /// in steps of 4.
    /// </summary>
    private static int IntFeld(CObject5579_160* i, int offset)
    {
        return *(int*)Feld(i, offset);
    }
    #endregion Felder

    #region internal

    /// <summary>
    /// Clears bits in fast group 0 and never sets any. Scale index k maps to bit k+1 for k 0 to 5
    /// and to bit k+2 for k 6 to 14, so bits 7 and 14 are never touched.
    /// </summary>
    internal static void BeginZaehlungNeuEvent(CObject5579_160* i)
    {
        if (Scale(i, 0) != 0)
        {
            SetzeFastBit(i, 0, 1, 0);
        }
        if (Scale(i, 1) != 0)
        {
            SetzeFastBit(i, 0, 2, 0);
        }
        if (Scale(i, 2) != 0)
        {
            SetzeFastBit(i, 0, 3, 0);
        }
        if (Scale(i, 3) != 0)
        {
            SetzeFastBit(i, 0, 4, 0);
        }
        if (Scale(i, 4) != 0)
        {
            SetzeFastBit(i, 0, 5, 0);
        }
        if (Scale(i, 5) != 0)
        {
            SetzeFastBit(i, 0, 6, 0);
        }
        if (Scale(i, 6) != 0)
        {
            SetzeFastBit(i, 0, 8, 0);
        }
        if (Scale(i, 7) != 0)
        {
            SetzeFastBit(i, 0, 9, 0);
        }
        if (Scale(i, 8) != 0)
        {
            SetzeFastBit(i, 0, 10, 0);
        }
        if (Scale(i, 9) != 0)
        {
            SetzeFastBit(i, 0, 11, 0);
        }
        if (Scale(i, 10) != 0)
        {
            SetzeFastBit(i, 0, 12, 0);
        }
        if (Scale(i, 11) != 0)
        {
            SetzeFastBit(i, 0, 13, 0);
        }
        // Scale returns 0 for index 12, so only the group 6 bit 14 test can clear fast bit 15
        // here.
        if (Scale(i, 12) != 0 || TestBit(i, 14, Conf(i, 6)) != 0)
        {
            SetzeFastBit(i, 0, 15, 0);
        }
        // Scale returns 0 for index 13, so fast bit 16 depends only on bit 14 of group 5.
        if (Scale(i, 13) != 0 || TestBit(i, 14, Conf(i, 5)) != 0)
        {
            SetzeFastBit(i, 0, 16, 0);
        }
        // Fast bit 17 is cleared by Scale index 14, by bit 16 or 17 of group 6, by group 4 bit 14
        // while the two start and stop globals differ, or by a nonzero g_intExtKurzAdap_160.
        if (Scale(i, 14) != 0 || TestBit(i, 16, Conf(i, 6)) != 0 || TestBit(i, 17, Conf(i, 6)) != 0
            || ((TestBit(i, 14, Conf(i, 4)) != 0) && (g_intStartZeit_160 != g_intStopZeitt_160)) || g_intExtKurzAdap_160 != 0)
        {
            SetzeFastBit(i, 0, 17, 0);
        }
    }
    #endregion internal

    #region Bit

    /// <summary>
    /// Bit number nr is split into byte index nr / 8 and bit position nr % 8. For example, nr = 17
    /// gives byte 2 with mask 0x02. The result is 1 when that bit is set and 0 otherwise.
    /// </summary>
    internal static int TestBit(CObject5579_160* i, byte nr, byte* xconf)
    {
        byte maske, nByte;
        int Index1;
        nByte = (byte)(nr % 8);
        nr = (byte)(nr >> 3);
        maske = 1;
        // Builds the mask by shifting 1 left nByte times. nByte is 0 to 7, so the mask stays
        // within a byte.
        for (Index1 = 1; Index1 <= nByte; Index1 = Index1 + 1)
        {
            maske = (byte)(maske << 1);
        }
        return (xconf[nr] & maske) == maske ? 1 : 0;
    }

    /// <summary>
    /// Uses the same byte and mask split as TestBit, then ANDs the byte with the inverted mask, so
    /// the other seven bits in that byte are kept.
    /// </summary>
    internal static void LoescheBit(CObject5579_160* i, byte nr, byte* xconf)
    {
        byte maske, nByte;
        int Index2;
        nByte = (byte)(nr % 8);
        nr = (byte)(nr >> 3);
        maske = 1;
        for (Index2 = 1; Index2 <= nByte; Index2 = Index2 + 1)
        {
            maske = (byte)(maske << 1);
        }
        xconf[nr] = (byte)(~maske & xconf[nr]);
    }

    /// <summary>
    /// Uses the same byte and mask split as TestBit, then ORs in the mask. Setting a bit that is
    /// already set leaves the byte unchanged.
    /// </summary>
    internal static void SetzeBit(CObject5579_160* i, byte nr, byte* xconf)
    {
        byte maske, nByte;
        int Index3;
        nByte = (byte)(nr % 8);
        nr = (byte)(nr >> 3);
        maske = 1;
        for (Index3 = 1; Index3 <= nByte; Index3 = Index3 + 1)
        {
            maske = (byte)(maske << 1);
        }
        xconf[nr] = (byte)(xconf[nr] | maske);
    }
    /// <summary>
    /// Reads bit nBit of fast group nConf at offset 4 + 3 * nConf. nBit is cast to byte, so values
    /// above 255 wrap before the split.
    /// </summary>
    internal static int FastBit(CObject5579_160* i, int nConf, int nBit)
    {
        return TestBit(i, (byte)nBit, Feld(i, FastConfOffset + nConf * 3));
    }

    /// <summary>
    /// Any nonzero bSet sets the bit and zero clears it. BeginZaehlungNeuEvent only ever passes 0.
    /// </summary>
    internal static void SetzeFastBit(CObject5579_160* i, int nConf, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            SetzeBit(i, (byte)nBit, Feld(i, FastConfOffset + nConf * 3));
        }
        else
        {
            LoescheBit(i, (byte)nBit, Feld(i, FastConfOffset + nConf * 3));
        }
    }
    /// <summary>
    /// Reads a bit from the Conf groups at 28 + 3 * nConf. FastDatenFehlerBitAusgaenge and
    /// SondersignalEingaenge use it with groups 5 and 6.
    /// </summary>
    internal static int bxv(CObject5579_160* i, int nConf, int nBit)
    {
        return TestBit(i, (byte)nBit, Conf(i, nConf));
    }

    /// <summary>
    /// Writes into the bit block at AbloseDatenOffset. Bits 1 to 33 span its five bytes.
    /// </summary>
    internal static void SetzeAbloseDatenBit(CObject5579_160* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            SetzeBit(i, (byte)nBit, Feld(i, AbloseDatenOffset));
        }
        else
        {
            LoescheBit(i, (byte)nBit, Feld(i, AbloseDatenOffset));
        }
    }
    internal static int AbloseDatenBit(CObject5579_160* i, int nBit)
    {
        return TestBit(i, (byte)nBit, Feld(i, AbloseDatenOffset));
    }

    /// <summary>
    /// Sets or clears bit nBit in the block at TelId16000Offset. The two TelId16000 loops use bits
    /// 1 to 31.
    /// </summary>
    internal static void SetzeTelId16000(CObject5579_160* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            SetzeBit(i, (byte)nBit, Feld(i, TelId16000Offset));
        }
        else
        {
            LoescheBit(i, (byte)nBit, Feld(i, TelId16000Offset));
        }
    }
    internal static int nTelId16000Bit(CObject5579_160* i, int nBit)
    {
        return TestBit(i, (byte)nBit, Feld(i, TelId16000Offset));
    }

    /// <summary>
    /// Same set or clear pattern for the block at TelId16001Offset, also driven by loops over bits
    /// 1 to 31.
    /// </summary>
    internal static void SetzeTelId16001(CObject5579_160* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            SetzeBit(i, (byte)nBit, Feld(i, TelId16001Offset));
        }
        else
        {
            LoescheBit(i, (byte)nBit, Feld(i, TelId16001Offset));
        }
    }
    internal static int nTelId16001Bit(CObject5579_160* i, int nBit)
    {
        return TestBit(i, (byte)nBit, Feld(i, TelId16001Offset));
    }

    /// <summary>
    /// Same set or clear pattern for the block at TelId16004Offset, whose loops use bits 1 to 12.
    /// </summary>
    internal static void SetzeTelId16004(CObject5579_160* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            SetzeBit(i, (byte)nBit, Feld(i, TelId16004Offset));
        }
        else
        {
            LoescheBit(i, (byte)nBit, Feld(i, TelId16004Offset));
        }
    }
    internal static int nTelId16004Bit(CObject5579_160* i, int nBit)
    {
        return TestBit(i, (byte)nBit, Feld(i, TelId16004Offset));
    }

    /// <summary>
    /// Same set or clear pattern for the block at SchrittketteOffset. Only bits 1 and 2 are used.
    /// </summary>
    internal static void SetzeSchrittketteBit(CObject5579_160* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            SetzeBit(i, (byte)nBit, Feld(i, SchrittketteOffset));
        }
        else
        {
            LoescheBit(i, (byte)nBit, Feld(i, SchrittketteOffset));
        }
    }
    internal static int SchrittketteBit(CObject5579_160* i, int nBit)
    {
        return TestBit(i, (byte)nBit, Feld(i, SchrittketteOffset));
    }

    /// <summary>
    /// Same set or clear pattern for the block at FastDatenOffset, whose loops use bits 1 to 12.
    /// </summary>
    internal static void SetzeFastDatenBit(CObject5579_160* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            SetzeBit(i, (byte)nBit, Feld(i, FastDatenOffset));
        }
        else
        {
            LoescheBit(i, (byte)nBit, Feld(i, FastDatenOffset));
        }
    }
    internal static int FastDatenBit(CObject5579_160* i, int nBit)
    {
        return TestBit(i, (byte)nBit, Feld(i, FastDatenOffset));
    }
    #endregion Bit

    #region Input

    /// <summary>
    /// Stores one dfu result per bit for bits 1 to 33, in ascending order. Bit 0 of the block is
    /// never written, and any nonzero result sets the bit.
    /// </summary>
    internal static void AbloseEingaenge(CObject5579_160* i, CDataManager* dataMngr)
    {
        int cj;
        for (cj = (1); cj <= (33); cj = cj + 1)
        {
            SetzeAbloseDatenBit(i, cj, dfu(dataMngr));
        }
    }

    /// <summary>
    /// Mirrors AbloseEingaenge. It sends bits 1 to 33 in the same order, each as a 0 or 1 via dgb
    /// and followed by dfs(dataMngr, 1).
    /// </summary>
    internal static void AbloseAusgaenge(CObject5579_160* i, CDataManager* dataMngr)
    {
        int cj;
        for (cj = (1); cj <= (33); cj = cj + 1)
        {
            dgb(dataMngr, AbloseDatenBit(i, cj));
            dfs(dataMngr, 1);
        }
    }

    /// <summary>
    /// Takes bits 1 to 31 in order from dfu. The count and order must match TelId16000Ausgaenge, or
    /// bits would shift between the two.
    /// </summary>
    internal static void TelId16000Eingaenge(CObject5579_160* i, CDataManager* dataMngr)
    {
        int cj;
        for (cj = (1); cj <= (31); cj = cj + 1)
        {
            SetzeTelId16000(i, cj, dfu(dataMngr));
        }
    }
    /// <summary>
    /// Emits bits 1 to 31, each as a dgb call followed by dfs(dataMngr, 1).
    /// </summary>
    internal static void TelId16000Ausgaenge(CObject5579_160* i, CDataManager* dataMngr)
    {
        int cj;
        for (cj = (1); cj <= (31); cj = cj + 1)
        {
            dgb(dataMngr, nTelId16000Bit(i, cj));
            dfs(dataMngr, 1);
        }
    }

    /// <summary>
    /// Same pattern as TelId16000Eingaenge, for the block at TelId16001Offset, bits 1 to 31.
    /// </summary>
    internal static void TelId16001Eingaenge(CObject5579_160* i, CDataManager* dataMngr)
    {
        int cj;
        for (cj = (1); cj <= (31); cj = cj + 1)
        {
            SetzeTelId16001(i, cj, dfu(dataMngr));
        }
    }
    /// <summary>
    /// Same pattern as TelId16000Ausgaenge, for bits 1 to 31 of the block at TelId16001Offset.
    /// </summary>
    internal static void TelId16001Ausgaenge(CObject5579_160* i, CDataManager* dataMngr)
    {
        int cj;
        for (cj = (1); cj <= (31); cj = cj + 1)
        {
            dgb(dataMngr, nTelId16001Bit(i, cj));
            dfs(dataMngr, 1);
        }
    }

    /// <summary>
    /// Reads 12 bits, 1 to 12, into the block at TelId16004Offset.
    /// </summary>
    internal static void TelId16004Eingaenge(CObject5579_160* i, CDataManager* dataMngr)
    {
        int cj;
        for (cj = (1); cj <= (12); cj = cj + 1)
        {
            SetzeTelId16004(i, cj, dfu(dataMngr));
        }
    }

    /// <summary>
    /// Emits the same 12 bits in the same order as TelId16004Eingaenge reads them.
    /// </summary>
    internal static void TelId16004Ausgaenge(CObject5579_160* i, CDataManager* dataMngr)
    {
        int cj;
        for (cj = (1); cj <= (12); cj = cj + 1)
        {
            dgb(dataMngr, nTelId16004Bit(i, cj));
            dfs(dataMngr, 1);
        }
    }

    /// <summary>
    /// Only two bits, 1 and 2, are exchanged for the Schrittkette block.
    /// </summary>
    internal static void SchrittketteEingaenge(CObject5579_160* i, CDataManager* dataMngr)
    {
        int cj;
        for (cj = (1); cj <= (2); cj = cj + 1)
        {
            SetzeSchrittketteBit(i, cj, dfu(dataMngr));
        }
    }

    /// <summary>
    /// Emits Schrittkette bits 1 and 2 in the order SchrittketteEingaenge reads them.
    /// </summary>
    internal static void SchrittketteAusgaenge(CObject5579_160* i, CDataManager* dataMngr)
    {
        int cj;
        for (cj = (1); cj <= (2); cj = cj + 1)
        {
            dgb(dataMngr, SchrittketteBit(i, cj));
            dfs(dataMngr, 1);
        }
    }

    /// <summary>
    /// Reads bits 1 to 12 of the FastDaten block from dfu.
    /// </summary>
    internal static void FastDatenEingaenge(CObject5579_160* i, CDataManager* dataMngr)
    {
        int cj;
        for (cj = (1); cj <= (12); cj = cj + 1)
        {
            SetzeFastDatenBit(i, cj, dfu(dataMngr));
        }
    }

    /// <summary>
    /// Emits FastDaten bits 1 to 12 in the same order FastDatenEingaenge reads them.
    /// </summary>
    internal static void FastDatenAusgaenge(CObject5579_160* i, CDataManager* dataMngr)
    {
        int cj;
        for (cj = (1); cj <= (12); cj = cj + 1)
        {
            dgb(dataMngr, FastDatenBit(i, cj));
            dfs(dataMngr, 1);
        }
    }

    /// <summary>
    /// Derives three flags from group 6 bits 2 and 3 and from Fast4, and emits them in this order.
    /// Because each flag requires the one before it, the outputs are ordered: bit 2 set with Fast4
    /// = 3 gives 1,1,1, Fast4 = 2 gives 1,1,0, and only bit 3 set gives 1,0,0.
    /// </summary>
    internal static void FastDatenFehlerBitAusgaenge(CObject5579_160* i, CDataManager* dataMngr)
    {
        int autoStart;
        int stBit;
        int übertragung;
        // The first flag is 0 only when both group 6 bits 3 and 2 are clear.
        if ((bxv(i, 6, 3) == 0) && (bxv(i, 6, 2) == 0))
        {
            übertragung = 0;
        }
        else
        {
            übertragung = 1;
        }
        dgb(dataMngr, übertragung);
        dfs(dataMngr, 1);
        stBit = 0;
        // The second flag needs group 6 bit 2 and a Fast4 value of exactly 2 or 3. Any other Fast4
        // value, including 0, leaves it at 0.
        if (bxv(i, 6, 2) != 0)
        {
            if ((Fast4(i) == (2)) || (Fast4(i) == (3)))
            {
                stBit = (1);
            }
        }
        dgb(dataMngr, stBit);
        dfs(dataMngr, 1);
        autoStart = 0;
        // The third flag is the narrower case of the second: bit 2 set and Fast4 equal to 3.
        if ((bxv(i, 6, 2) != 0) && (Fast4(i) == (3)))
        {
            autoStart = (1);
        }
        dgb(dataMngr, autoStart);
        dfs(dataMngr, 1);
    }


    #endregion Input

    #region Output

    /// <summary>
    /// Emits 25 values, each followed by dfs(dataMngr, 1). Positions 3, 16 and 22 are the constant
    /// 0, and Scale indices 6, 7, 10, 11 and 16 each appear twice. Scale returns 0 for indices 12
    /// and 13, so positions 14 and 15 are always 0.
    /// </summary>
    internal static void UniversalOutputs(CObject5579_160* i, CDataManager* dataMngr)
    {
        dgb(dataMngr, Scale(i, 0));
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 1));
        dfs(dataMngr, 1);
        dgb(dataMngr, 0);
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 6));
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 7));
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 8));
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 9));
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 10));
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 11));
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 16));
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 4));
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 5));
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 15));
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 12));
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 13));
        dfs(dataMngr, 1);
        dgb(dataMngr, 0);
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 2));
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 3));
        dfs(dataMngr, 1);
        // Scale index 14 is IsHintererTunnel or group 3 bit 11. ANDing it with IsHintererTunnel
        // reduces this value to IsHintererTunnel(Anlage) alone. For example, Anlage 23 gives 1 and
        // Anlage 25 gives 0 whatever the conf bit holds.
        dgb(dataMngr, (Scale(i, 14) != 0 && IsHintererTunnel(i, Anlage(i))) ? (1) : 0);
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 6));
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 7));
        dfs(dataMngr, 1);
        dgb(dataMngr, 0);
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 10));
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 11));
        dfs(dataMngr, 1);
        dgb(dataMngr, Scale(i, 16));
        dfs(dataMngr, 1);
    }

    /// <summary>
    /// Handles four int fields, at 80 and 84 with group 6 bit 5 and at 88 and 92 with group 5 bit
    /// 5. Each field gets two passes that send the inverted flag and then the flag. There are
    /// always 16 dfs(dataMngr, 1) calls. A field of zero only skips its dgb calls, so the dfs
    /// sequence does not depend on the field values.
    /// </summary>
    internal static void SondersignalEingaenge(CObject5579_160* i, CDataManager* dataMngr)
    {
        int cj;
        int sg;
        // cbm is called with the current Anlage before the int fields are read, so the reads below
        // follow whatever that call does.
        cbm(i, Anlage(i));
        sg = bxv(i, 6, 5);
        for (cj = (1); cj <= (2); cj = cj + 1)
        {
            if (IntFeld(i, 80) != 0)
            {
                // Sends the inverse of the flag: sg = 0 gives 1, and sg = 1 gives 0.
                dgb(dataMngr, (sg == (0)) ? (1) : 0);
            }
            dfs(dataMngr, 1);
            if (IntFeld(i, 80) != 0)
            {
                dgb(dataMngr, sg);
            }
            dfs(dataMngr, 1);
        }
        for (cj = (1); cj <= (2); cj = cj + 1)
        {
            if (IntFeld(i, 84) != 0)
            {
                dgb(dataMngr, (sg == (0)) ? (1) : 0);
            }
            dfs(dataMngr, 1);
            if (IntFeld(i, 84) != 0)
            {
                dgb(dataMngr, sg);
            }
            dfs(dataMngr, 1);
        }
        // The second pair of fields, at 88 and 92, switches to bit 5 of group 5.
        sg = bxv(i, 5, 5);
        for (cj = (1); cj <= (2); cj = cj + 1)
        {
            if (IntFeld(i, 88) != 0)
            {
                dgb(dataMngr, (sg == (0)) ? (1) : 0);
            }
            dfs(dataMngr, 1);
            if (IntFeld(i, 88) != 0)
            {
                dgb(dataMngr, sg);
            }
            dfs(dataMngr, 1);
        }
        for (cj = (1); cj <= (2); cj = cj + 1)
        {
            if (IntFeld(i, 92) != 0)
            {
                dgb(dataMngr, (sg == (0)) ? (1) : 0);
            }
            dfs(dataMngr, 1);
            if (IntFeld(i, 92) != 0)
            {
                dgb(dataMngr, sg);
            }
            dfs(dataMngr, 1);
        }
    }
    /// <summary>
    /// Calls cbm first, then emits int fields in a fixed order: 80, 88, 104, 96, then dfs(dataMngr,
    /// 5), the same four again with another dfs(dataMngr, 5), then 112, 88, 104, 96 and 100, and
    /// finally a 0 or 1 for g_intTarifUmSchaltung_160.
    /// </summary>
    internal static void SondersignalAusgaenge(CObject5579_160* i, CDataManager* dataMngr)
    {
        cbm(i, Anlage(i));
        dgb(dataMngr, IntFeld(i, 80));
        dfs(dataMngr, 1);
        dgb(dataMngr, IntFeld(i, 88));
        dfs(dataMngr, 1);
        dgb(dataMngr, IntFeld(i, 104));
        dfs(dataMngr, 1);
        dgb(dataMngr, IntFeld(i, 96));
        dfs(dataMngr, 1);
        // Between the first and second groups of four, dfs is called with 5 and no dgb value.
        dfs(dataMngr, 5);
        dgb(dataMngr, IntFeld(i, 80));
        dfs(dataMngr, 1);
        dgb(dataMngr, IntFeld(i, 88));
        dfs(dataMngr, 1);
        dgb(dataMngr, IntFeld(i, 104));
        dfs(dataMngr, 1);
        dgb(dataMngr, IntFeld(i, 96));
        dfs(dataMngr, 1);
        dfs(dataMngr, 5);
        dgb(dataMngr, IntFeld(i, 112));
        dfs(dataMngr, 1);
        dgb(dataMngr, IntFeld(i, 88));
        dfs(dataMngr, 1);
        dgb(dataMngr, IntFeld(i, 104));
        dfs(dataMngr, 1);
        dgb(dataMngr, IntFeld(i, 96));
        dfs(dataMngr, 1);
        dgb(dataMngr, IntFeld(i, 100));
        dfs(dataMngr, 1);
        // Any nonzero tariff value is reduced to 1.
        dgb(dataMngr, (g_intTarifUmSchaltung_160 == 0) ? (0) : (1));
        dfs(dataMngr, 1);
    }
    #endregion Output

    #region Scale

    /// <summary>
    /// Splits anlage into tens (ganz) and units (frac) by integer division. The result is true for
    /// 10 to 259 except 19. For example, 19 gives false, 20 gives true and 9 gives false because
    /// its tens digit is 0.
    /// </summary>
    internal static bool IsScale167(CObject5579_160* i, int anlage)
    {
        int ganz;
        int frac;
        ganz = anlage / 10;
        frac = anlage - ganz * 10;
        if (ganz >= 1 && ganz <= 25 && (ganz != 1 || frac != 9))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True for 35, 40 to 59, 60, 100 to 109 and 250. For example, 36 gives false because the tens
    /// digit is 3 but the units digit is not 5, and 61 gives false because only 60 counts among the
    /// 60s.
    /// </summary>
    internal static bool IsScale187(CObject5579_160* i, int anlage)
    {
        int ganz;
        int frac;
        int maßstab;
        ganz = anlage / 10;
        frac = anlage - ganz * 10;
        switch (ganz)
        {
            case 3:
                if (frac != 5)
                {
                    maßstab = 0;
                }
                else
                {
                    maßstab = 1;
                }
                break;
            case 4:
                maßstab = 1;
                break;
            case 5:
                maßstab = 1;
                break;
            case 10:
                maßstab = 1;
                break;
            case 6:
                if (frac != 0)
                {
                    maßstab = 0;
                }
                else
                {
                    maßstab = 1;
                }
                break;
            case 25:
                if (frac != 0)
                {
                    maßstab = 0;
                }
                else
                {
                    maßstab = 1;
                }
                break;
            default:
                maßstab = 0;
                break;
        }
        return (byte)(maßstab == 1 ? 1 : 0) != 0;
    }

    /// <summary>
    /// True for 50 to 59, 60, 90 to 99, 120 to 139, 210 to 219 and 250. Values 60 and 250 need
    /// units digit 0.
    /// </summary>
    internal static bool IsScale238(CObject5579_160* i, int anlage)
    {
        int ganz;
        int frac;
        int maßstab;
        ganz = anlage / 10;
        frac = anlage - ganz * 10;
        switch (ganz)
        {
            case 5:
                maßstab = 1;
                break;
            case 9:
                maßstab = 1;
                break;
            case 12:
                maßstab = 1;
                break;
            case 13:
                maßstab = 1;
                break;
            case 21:
                maßstab = 1;
                break;
            case 6:
                if (frac != 0)
                {
                    maßstab = 0;
                }
                else
                {
                    maßstab = 1;
                }
                break;
            case 25:
                if (frac != 0)
                {
                    maßstab = 0;
                }
                else
                {
                    maßstab = 1;
                }
                break;
            default:
                maßstab = 0;
                break;
        }
        return (byte)(maßstab == 1 ? 1 : 0) != 0;
    }
    /// <summary>
    /// False when the units digit is 0, except for 20 and 110. Also false for 35. True everywhere
    /// else, for example 40 gives false, 41 gives true and 110 gives true.
    /// </summary>
    internal static bool OhneUnterscheidung(CObject5579_160* i, int anlage)
    {
        int ganz;
        int frac;
        int maßstab;
        ganz = anlage / 10;
        frac = anlage - ganz * 10;
        if ((frac == 0 && ganz != 11 && ganz != 2) || (ganz == 3 && frac == 5))
        {
            maßstab = 0;
        }
        else
        {
            maßstab = 1;
        }
        return (byte)(maßstab == 1 ? 1 : 0) != 0;
    }

    /// <summary>
    /// An even nonzero units digit gives true, for example 42. A units digit of 0 or an odd one
    /// gives false unless the value is 19, 119, 129, 139 or 219. For example, 43 gives false and
    /// 129 gives true.
    /// </summary>
    internal static bool IsScale122(CObject5579_160* i, int anlage)
    {
        int ganz;
        int frac;
        int maßstab;
        ganz = anlage / 10;
        frac = anlage - ganz * 10;
        if (frac == 0 || frac % 2 != 0)
        {
            if ((ganz == 1 || ganz == 11 || ganz == 12 || ganz == 13 || ganz == 21) && frac == 9)
            {
                maßstab = 1;
            }
            else
            {
                maßstab = 0;
            }
        }
        else
        {
            maßstab = 1;
        }
        return (byte)(maßstab == 1 ? 1 : 0) != 0;
    }

    /// <summary>
    /// True for tens 7, 8, 9, 11, 12, 13 and 21, whatever the units digit, plus the single value
    /// 19.
    /// </summary>
    internal static bool IsScale204(CObject5579_160* i, int anlage)
    {
        int ganz;
        int maßstab;
        ganz = anlage / 10;
        switch (ganz)
        {
            case 7:
            case 8:
            case 9:
            case 11:
            case 12:
            case 13:
            case 21:
                maßstab = 1;
                break;
            default:
                if (ganz == 1 && anlage - ganz * 10 == 9)
                {
                    maßstab = 1;
                }
                else
                {
                    maßstab = 0;
                }
                break;
        }
        return (byte)(maßstab == 1 ? 1 : 0) != 0;
    }

    /// <summary>
    /// True only for anlage exactly 20.
    /// </summary>
    internal static bool mitF(CObject5579_160* i, int anlage)
    {
        return (byte)(anlage == 20 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Delegates to mitZP with only the anlage value.
    /// </summary>
    internal static bool IsMitZP(CObject5579_160* i, int anlage)
    {
        return mitZP(anlage);
    }

    /// <summary>
    /// True when the units digit is 3 or 4 at any tens, for example 23 or 114, and also for 17 and
    /// 18.
    /// </summary>
    internal static bool IsHintererTunnel(CObject5579_160* i, int anlage)
    {
        int ganz;
        int frac;
        int maßstab;
        ganz = anlage / 10;
        frac = anlage - ganz * 10;
        if (frac == 3 || frac == 4 || (ganz == 1 && (frac == 7 || frac == 8)))
        {
            maßstab = 1;
        }
        else
        {
            maßstab = 0;
        }
        return (byte)(maßstab == 1 ? 1 : 0) != 0;
    }
    /// <summary>
    /// True for 15 to 19, 30 to 39, 50 to 59, 70 to 79, 91, 92 and 120 to 129.
    /// </summary>
    internal static bool GanzHintererTunnel(CObject5579_160* i, int anlage)
    {
        int ganz;
        int frac;
        int maßstab;
        ganz = anlage / 10;
        frac = anlage - ganz * 10;
        if (ganz == 3 || ganz == 7 || ganz == 5 || ganz == 12
            || (ganz == 1 && frac >= 5)
            || (ganz == 9 && frac >= 1 && frac <= 2))
        {
            maßstab = 1;
        }
        else
        {
            maßstab = 0;
        }
        return (byte)(maßstab == 1 ? 1 : 0) != 0;
    }

    /// <summary>
    /// True for 30 to 39 except 35, for 40 to 59 and for 60.
    /// </summary>
    internal static bool GanzHintererTunnel1(CObject5579_160* i, int anlage)
    {
        int ganz;
        int maßstab;
        ganz = anlage / 10;
        if ((ganz == 3 && anlage - ganz * 10 != 5) || ganz == 4 || ganz == 5 || anlage == 60)
        {
            maßstab = 1;
        }
        else
        {
            maßstab = 0;
        }
        return (byte)(maßstab == 1 ? 1 : 0) != 0;
    }

    /// <summary>
    /// True for 15 to 18, 20 to 29, 31 to 39 except 35, 41 to 44, 51, 52 and 70 to 99.
    /// </summary>
    internal static bool IsScale250(CObject5579_160* i, int anlage)
    {
        int ganz;
        int frac;
        int maßstab;
        ganz = anlage / 10;
        frac = anlage - ganz * 10;
        if ((ganz == 1 && frac >= 5 && frac != 9)
            || ganz == 2
            || (ganz == 3 && frac >= 1 && frac != 5)
            || (ganz == 4 && frac >= 1 && frac < 5)
            || (ganz == 5 && frac >= 1 && frac <= 2)
            || ganz == 7 || ganz == 8 || ganz == 9)
        {
            maßstab = 1;
        }
        else
        {
            maßstab = 0;
        }
        return (byte)(maßstab == 1 ? 1 : 0) != 0;
    }

    /// <summary>
    /// True for 20 to 29, 41 to 44, 80 to 89, 95 and 96.
    /// </summary>
    internal static bool IsScale295(CObject5579_160* i, int anlage)
    {
        int ganz;
        int frac;
        int maßstab;
        ganz = anlage / 10;
        frac = anlage - ganz * 10;
        if (ganz == 2
            || (ganz == 4 && frac >= 1 && frac < 5)
            || ganz == 8
            || (ganz == 9 && (frac == 5 || frac == 6)))
        {
            maßstab = 1;
        }
        else
        {
            maßstab = 0;
        }
        return (byte)(maßstab == 1 ? 1 : 0) != 0;
    }

    /// <summary>
    /// True only for 110, 113, 120, 130 and 210.
    /// </summary>
    internal static bool IsScale56(CObject5579_160* i, int anlage)
    {
        int ganz;
        int frac;
        int maßstab;
        ganz = anlage / 10;
        frac = anlage - ganz * 10;
        if ((ganz == 11 && (frac == 0 || frac == 3))
            || anlage == 120 || anlage == 130 || anlage == 210)
        {
            maßstab = 1;
        }
        else
        {
            maßstab = 0;
        }
        return (byte)(maßstab == 1 ? 1 : 0) != 0;
    }

    /// <summary>
    /// True only for 16, 18, 72, 82, 111, 112 and 114.
    /// </summary>
    internal static bool IsScale124(CObject5579_160* i, int anlage)
    {
        int ganz;
        int frac;
        int maßstab;
        ganz = anlage / 10;
        frac = anlage - ganz * 10;
        if ((ganz == 1 && (frac == 6 || frac == 8))
            || ((ganz == 7 || ganz == 8) && frac == 2)
            || (ganz == 11 && (frac == 1 || frac == 2 || frac == 4)))
        {
            maßstab = 1;
        }
        else
        {
            maßstab = 0;
        }
        return (byte)(maßstab == 1 ? 1 : 0) != 0;
    }

    /// <summary>
    /// True only for 45, 119, 129, 139 and 219.
    /// </summary>
    internal static bool IsScale163(CObject5579_160* i, int anlage)
    {
        int ganz;
        int frac;
        int maßstab;
        ganz = anlage / 10;
        frac = anlage - ganz * 10;
        if (anlage == 45
            || ((ganz == 11 || ganz == 12 || ganz == 13 || ganz == 21) && frac == 9))
        {
            maßstab = 1;
        }
        else
        {
            maßstab = 0;
        }
        return (byte)(maßstab == 1 ? 1 : 0) != 0;
    }

    /// <summary>
    /// True only for 19, 119, 129, 139 and 219, the units-9 exceptions that IsScale122 also
    /// accepts.
    /// </summary>
    internal static bool IsScale194(CObject5579_160* i, int anlage)
    {
        int ganz;
        int frac;
        int maßstab;
        ganz = anlage / 10;
        frac = anlage - ganz * 10;
        if ((ganz == 1 || ganz == 11 || ganz == 12 || ganz == 13 || ganz == 21) && frac == 9)
        {
            maßstab = 1;
        }
        else
        {
            maßstab = 0;
        }
        return (byte)(maßstab == 1 ? 1 : 0) != 0;
    }
    /// <summary>
    /// Needs IsScale250, and then either the value is outside GanzHintererTunnel or IsScale187
    /// accepts it. For example, 41 gives true, 31 gives false because it is in the tunnel set but
    /// not in 187, and 51 gives true because it is in both.
    /// </summary>
    internal static bool IsScale220165(CObject5579_160* i, int anlage)
    {
        int p;
        if (IsScale250(i, anlage) && (!GanzHintererTunnel(i, anlage) || IsScale187(i, anlage)))
        {
            p = 1;
        }
        else
        {
            p = 0;
        }
        return (byte)(p == 1 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Maps an index to 1 or 0 by combining the current Anlage range tests with Conf bits. Indices
    /// 12, 13 and anything above 16 reach the final branch and return 0. Indices 6, 7 and 8 depend
    /// only on Anlage, and index 14 can be 1 from a Conf bit alone.
    /// </summary>
    internal static byte Scale(CObject5579_160* i, byte nIndex)
    {
        bool ergebnis;
        if (nIndex == 0)
        {
            ergebnis = IsScale167(i, Anlage(i)) && TestBit(i, 2, Conf(i, 6)) != 0;
        }
        else if (nIndex == 1)
        {
            ergebnis = IsScale187(i, Anlage(i)) && TestBit(i, 2, Conf(i, 5)) != 0;
        }
        else if (nIndex == 5)
        {
            ergebnis = IsScale187(i, Anlage(i)) && TestBit(i, 1, Conf(i, 5)) != 0;
        }
        else if (nIndex == 2)
        {
            ergebnis = OhneUnterscheidung(i, Anlage(i)) && TestBit(i, 1, Conf(i, 4)) != 0;
        }
        else if (nIndex == 3)
        {
            ergebnis = OhneUnterscheidung(i, Anlage(i)) && TestBit(i, 2, Conf(i, 4)) != 0;
        }
        else if (nIndex == 14)
        {
            // Index 14 is an OR, so group 3 bit 11 makes it 1 even when the Anlage range test
            // fails.
            ergebnis = IsHintererTunnel(i, Anlage(i)) || TestBit(i, 11, Conf(i, 3)) != 0;
        }
        else if (nIndex == 10)
        {
            ergebnis = IsScale167(i, Anlage(i)) && TestBit(i, 3, Conf(i, 6)) != 0;
        }
        else if (nIndex == 11)
        {
            int ganz = Anlage(i);
            // Index 11 is 1 when either range test passes together with its own bit 3, in group 5
            // for the 187 set or in group 4 for the 204 set.
            ergebnis = (IsScale187(i, ganz) && TestBit(i, 3, Conf(i, 5)) != 0)
                || (IsScale204(i, ganz) && TestBit(i, 3, Conf(i, 4)) != 0);
        }
        else if (nIndex == 6)
        {
            ergebnis = IsScale167(i, Anlage(i));
        }
        else if (nIndex == 7)
        {
            int skala2 = Anlage(i);
            // For example, Anlage 113 is in the 204 set but also in the 56 set, so index 7 is 0.
            // Anlage 111 gives 1.
            ergebnis = IsScale187(i, skala2) || (IsScale204(i, skala2) && !IsScale56(i, skala2));
        }
        else if (nIndex == 8)
        {
            int skala2 = Anlage(i);
            ergebnis = IsHintererTunnel(i, skala2) || IsScale238(i, skala2);
        }
        else if (nIndex == 4)
        {
            ergebnis = IsScale167(i, Anlage(i)) && TestBit(i, 1, Conf(i, 6)) != 0;
        }
        else if (nIndex == 15)
        {
            ergebnis = IsScale238(i, Anlage(i)) && TestBit(i, 1, Conf(i, 7)) != 0;
        }
        else if (nIndex == 16)
        {
            ergebnis = IsScale238(i, Anlage(i)) && TestBit(i, 3, Conf(i, 7)) != 0;
        }
        else if (nIndex == 9)
        {
            ergebnis = OhneUnterscheidung(i, Anlage(i)) && TestBit(i, 5, Conf(i, 4)) != 0;
        }
        else
        {
            ergebnis = false;
        }
        return (byte)(ergebnis ? 1 : 0);
    }
    #endregion Scale
}
