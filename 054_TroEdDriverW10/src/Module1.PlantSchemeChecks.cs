
internal partial class Module1
{

/// <summary>
/// Ignores i and passes anlage straight to mitZP; unlike most of the 190-based checks below, it
/// sets no Funktionsweise first.
/// </summary>
internal static unsafe bool cet (CObject5576_180* i, int anlage)
{
    // betrifft ZP
    return mitZP(anlage);
}

/// <summary>
/// Splits anlage into tens (tmp) and last digit (nf). The result is true for any anlage ending in 3
/// or 4, and otherwise only for 17 and 18. E.g. 33 gives nf 3, so true; 17 gives tmp 1 and nf 7, so
/// true; 27 gives tmp 2 and nf 7, so false.
/// </summary>
internal static unsafe bool ceu (CObject5576_180* i, int anlage)
{
    bool functionReturnValue = default;
    int tmp = 0;
    int res = 0;
    int nf = 0;
    
    // Integer division and the subtraction give the tens and the last digit. For a negative anlage
    // C# truncates toward zero, so -13 gives tmp -1 and nf -3, and no case matches.
    tmp = anlage / 10;
    nf = anlage - (tmp * 10);
    switch(nf)
    {
        // Kaskade
        case 3: res = 1; break;
        case 4: res = 1; break;

        default:
            if (tmp == 1)
            {
              if (nf == 7) res = 1;
              else if (nf == 8) res = 1;
              else res = 0;
            }
            else res = 0;
            break;
    }
    functionReturnValue = res != 0;
    return functionReturnValue;
}

/// <summary>
/// True for tens 3 and 7 (30–39, 70–79) and for 15–19. Every other tens value finds no case, so res
/// keeps its initial 0 and the result is false. E.g. 14 gives tmp 1 with digit 4 &lt; 5, so false.
/// </summary>
internal static unsafe bool cev (CObject5576_180* i, int anlage)
{
    bool functionReturnValue = default;
    int tmp = 0;
    int res = 0;
    
    tmp = anlage / 10;
    switch(tmp)
    {
        // Kaskade
        case 3:
        res = 1;
        break;

        case 7:
        res = 1;
        break;

        // K1T
        case 1:
        // kein Pufferspeicher
        if (anlage - (tmp * 10) < 5) res = 0;
        else res = 1;
        break;
    }
    functionReturnValue = res != 0;
    return functionReturnValue;
}

/// <summary>
/// Passes anlage to HK1UPGlobal without setting the Funktionsweise; ckw sets it from chr(i, 3, 18)
/// before the same query.
/// </summary>
internal static unsafe bool cew (CObject5576_180* i, int anlage)
{
    bool functionReturnValue = default;
    functionReturnValue = HK1UPGlobal(anlage);
    return functionReturnValue;
}

/// <summary>
/// True for 30–39 except 35, and for all of 40–49. E.g. 35 gives tmp 3 and digit 5, so false; 36
/// gives true.
/// </summary>
internal static unsafe bool cex (CObject5576_180* i, int anlage)
{
    bool functionReturnValue = default;
    int tmp = 0;
    int res = 0;
    
    tmp = anlage / 10;
    switch(tmp)
    {
        case 3:
        if (anlage - (tmp * 10) == 5) res = 0;
        else res = 1;
        break;
        case 4:
        // Kaskade mit Pufferspeicher
        res = 1;
        break;

        default:
        res = 0;
        break;
    }
    
    functionReturnValue = res != 0;
    return functionReturnValue;
}

/// <summary>
/// Accepts 15–18, all of 20–29, 31–39 without 35, 41–44 and all of 70–89; tens values without a
/// case stay false. E.g. 19 has nf 9, which is excluded, so false; 30 fails nf &gt;= 1, so false.
/// </summary>
internal static unsafe bool cey (CObject5576_180* i, int anlage)
{
    bool functionReturnValue = default;
    int tmp = 0;
    int nf = 0;
    int res = 0;
    
    tmp = anlage / 10;
    nf = anlage - (tmp * 10);
  switch(tmp)
  {
        case 1:
        // keine Teilkreise HK1
        if (nf >= 5 && nf != 9) res = 1;
        else res = 0;
        break;

        case 2:
        // K2T
        res = 1;
        break;

        case 3:
        // Kaskade
        if (nf >= 1 && nf != 5) res = 1;
        else res = 0;
        break;

        case 4:
        // Kaskade mit Pufferspeicher
        if (nf >= 1 && nf <= 4) res = 1;
        else res = 0;
        break;

        case 7:
        // SKT Solar
        res = 1;
        break;

        case 8:
        // STC
        res = 1;
        break;
  }
  functionReturnValue = res != 0;
    return functionReturnValue;
}

/// <summary>
/// Case 2 has no statements and falls into case 8, so all of 20–29 and 80–89 are true, plus 41–44.
/// E.g. 45 has nf 5 &gt; 4, so false.
/// </summary>
internal static unsafe bool cez (CObject5576_180* i, int anlage)
{
    bool functionReturnValue = default;
    int tmp = 0;
    int nf = 0;
    int res = 0;
    
    tmp = anlage / 10;
    nf = anlage - (tmp * 10);
    switch(tmp)
    {
        case 2:
        // K2T
        case 8:
        // STC ...
        res = 1;
        break;
        case 4:
        // ... Kaskade mit Pufferspeicher
        if (nf >= 1 && nf <= 4) res = 1;
        else res = 0;
        break;

        default:
        res = 0;
        break;
    }
    functionReturnValue = res != 0;
    return functionReturnValue;
}

/// <summary>
/// True only for anlage 110 and 113: tmp == 11 limits it to 110–119, and nf picks digits 0 and 3.
/// </summary>
internal static unsafe bool cfa (CObject5576_180* i, int anlage)
{
    int nf = 0;
    int tmp = 0;
    int res = 0;
    
    tmp = anlage / 10;
    nf = anlage - (tmp * 10);
    if ((tmp == 11) && (nf == 0 || nf == 3)) res = 1;
    else res = 0;
    return res != 0;
}

/// <summary>
/// Accepts exactly 16, 18, 72, 82, 111, 112 and 114. Cases 7 and 8 share one test for last digit 2,
/// and the nested switches leave every other digit false.
/// </summary>
internal static unsafe bool cfb (CObject5576_180* i, int anlage)
{
    bool functionReturnValue = default;
    int nf = 0;
    int tmp = 0;
    int res = 0;
    
    tmp = anlage / 10;
    nf = anlage - (tmp * 10);
    switch(tmp)
    {
        case 1:
        // Solar + Gas
        switch(nf)
        {
            case 6: res = 1; break;
            // Solar + PE
            case 8: res = 1; break;
            default: res = 0; break;
        }
        break;

        // Kaskaden Gas WP-Solar
        // Kaskaden PE WP-Solar
        case 7: case 8:
        if (nf == 2) res = 1;
        else res = 0;
        break;

        case 11:
        // WP + WP + PE
        // WP + WP + Gas
        switch(nf)
        {
            case 1: res = 1; break;
            case 2: res = 1; break;
            // WP + PE + Gas
            case 4: res = 1; break;
            default: res = 0; break;
        }
        break;

        default:
        res = 0;
        break;
    }
    functionReturnValue = res != 0;
    return functionReturnValue;
}

/// <summary>
/// True for 45, 19 and 119. The anlage == 45 test looks at the whole number; the other branch needs
/// tens 1 or 11 with last digit 9.
/// </summary>
internal static unsafe bool cfc (CObject5576_180* i, int anlage)
{
    bool functionReturnValue = default;
    int tmp = 0;
    int nf = 0;
    int res = 0;
    
    tmp = anlage / 10;
    nf = anlage - (tmp * 10);
    if ((anlage == 45) ||
       (((tmp == 1) || (tmp == 11)) && (nf == 9)))
    {
        res = 1;
    } else {
        res = 0;
    }
    functionReturnValue = res != 0;
    return functionReturnValue;
}

/// <summary>
/// True when cey accepts anlage and either cev rejects it or ceo accepts it. E.g. 42: cey is true
/// (41–44) and cev is false (tens 4 has no case), so true without ceo. For 16, cey and cev are both
/// true, so ceo decides.
/// </summary>
internal static unsafe bool cfd (CObject5576_180* i, int anlage)
{
    bool functionReturnValue = default;
    // SKT
    int res = 0;
    
    if (cey(i, anlage))
    {
        // ceo is called only when cev returned true, because || stops at the first true operand.
        if (!cev(i, anlage) || ceo(i, anlage))
        {
            res = 1;
        } else {
            res = 0;
        }
    } else {
        res = 0;
    }
    functionReturnValue = res != 0;
    return functionReturnValue;
}

/// <summary>
/// Same test as the second branch of cfc, so true only for 19 and 119. Unlike cfc, 45 gives false
/// here.
/// </summary>
internal static unsafe bool cfe (CObject5576_180* i, int anlage)
{
    bool functionReturnValue = default;
    int nf = 0;
    int tmp = 0;
    int res = 0;
    
    tmp = anlage / 10;
    nf = anlage - (tmp * 10);
    // WP
    if ((tmp == 1) || (tmp == 11))
    {
        if (nf == 9) res = 1;
        else res = 0;
    } else {
        res = 0;
    }
    functionReturnValue = res != 0;
    return functionReturnValue;
}

/// <summary>
/// Maps nIndex to one condition built from the anlage checks and bits of the 180 configuration
/// buffers. It returns 1 when that condition holds and 0 otherwise. Unlisted indexes, such as 12 or
/// anything above 14, pass every branch and return 0.
/// </summary>
internal static unsafe byte cff (CObject5576_180* i, byte nIndex)
{
    byte functionReturnValue = 0;
    
    short anlage = 0;

    // intAnlage_180 is kept in a short here and widened to int when passed to the checks.
    anlage = i->intAnlage_180;

    if (nIndex == 0)
    {
        if (cen(i, anlage) && IsBitSet(i, 2, i->HK_konf_180) != 0) functionReturnValue = 1;
    } else if (nIndex == 1)
    {
        if (ceo(i, anlage) && IsBitSet(i, 2, i->ANL_konf_180) != 0) functionReturnValue = 1;
    } else if (nIndex == 5)
    {
        if (ceo(i, anlage) && IsBitSet(i, 1, i->ANL_konf_180) != 0) functionReturnValue = 1;
    } else if (nIndex == 2)
    {
        if (cep(i, anlage) && IsBitSet(i, 1, i->HK2_konf_180) != 0) functionReturnValue = 1;
    } else if (nIndex == 3)
    {
        if (cep(i, anlage) && IsBitSet(i, 2, i->HK2_konf_180) != 0) functionReturnValue = 1;
    } else if (nIndex == 14)
    {
        // Uses || where the other indexes use &&, so bit 11 of WW_konf_180 alone yields 1 even
        // when ceu rejects anlage.
        if (ceu(i, anlage) || IsBitSet(i, 11, i->WW_konf_180) != 0) functionReturnValue = 1;
    } else if (nIndex == 10)
    {
        if (cen(i, anlage) && IsBitSet(i, 3, i->HK_konf_180) != 0) functionReturnValue = 1;
    } else if (nIndex == 11)
    {
        // The cer branch is tried only when the ceo condition fails.
        if (ceo(i, anlage) && IsBitSet(i, 3, i->ANL_konf_180) != 0) functionReturnValue = 1;
        else if (cer(i, anlage) && IsBitSet(i, 3, i->HK2_konf_180) != 0) functionReturnValue = 1;
    } else if (nIndex == 6)
    {
        if (cen(i, anlage)) functionReturnValue = 1;
    } else if (nIndex == 7)
    {
        // Index 7 needs no configuration bit. ceo alone gives 1; otherwise cer must hold and cfa
        // must reject anlage, which excludes 110 and 113.
        if (ceo(i, anlage)) functionReturnValue = 1;
        else if (cer(i, anlage) && !cfa(i, anlage)) functionReturnValue = 1;
    } else if (nIndex == 4)
    {
        if (cen(i, anlage) && IsBitSet(i, 1, i->HK_konf_180) != 0) functionReturnValue = 1;
    } else if (nIndex == 8)
    {
        if (ceu(i, anlage)) functionReturnValue = 1;
    } else if (nIndex == 9)
    {
        if (cep(i, anlage) && IsBitSet(i, 5, i->HK2_konf_180) != 0) functionReturnValue = 1;
    } else if (nIndex == 13)
    {
        // Index 13 ignores anlage and depends only on bit 13 of WW_konf_180.
        if (IsBitSet(i, 13, i->WW_konf_180) != 0) functionReturnValue = 1;
    }
    
    return functionReturnValue;
}

/// <summary>
/// Looks only at the tens: true for 30–49 and 100–109, false for everything else. The last digit
/// plays no part.
/// </summary>
internal static unsafe bool cfg (CObject5576_180* i, int anlage)
{
    bool functionReturnValue = default;
    // speziell K1T mit SP
    int tmp = anlage / 10;
    int res = 0;
    switch(tmp)
    {
        case 3:
        case 4:
        case 10:
        res = 1;
        break;
        default:
        // alle
        res = 0;
        break;
    }
    functionReturnValue = res != 0;
    return functionReturnValue;
}

/// <summary>
/// True for 70–89 and all of 110–119; from tens 1, only 19 is accepted.
/// </summary>
internal static unsafe bool cfh (CObject5576_180* i, int anlage)
{
    bool functionReturnValue = default;
    // speziell K2T mit SP
    int nf = 0;
    int tmp = 0;
    int res = 0;
    
    tmp = anlage / 10;
    nf = anlage - (tmp * 10);
    switch(tmp)
    {
        case 7: case 8:
        res = 1;
        break;
        // Kaskadenachfolger
        case 11:
        res = 1;
        break;
        // prAll + K2T mit SP
        case 1:
        if (nf == 9) res = 1;
        else res = 0;
        break;

        default:
        res = 0;
        break;
    }
    functionReturnValue = res != 0;
    return functionReturnValue;
}

/// <summary>
/// Needs cbu(i, 3, 0) to be 0 and at least one of the three other cbu tests to be nonzero. cey is
/// asked only when cbu(i, 6, 3) is nonzero, because &amp;&amp; stops early.
/// </summary>
internal static unsafe bool cfi (CObject5576_180* i, int anlage)
{
    bool functionReturnValue = default;
    int res = 0;
    // betrifft HK1: normale Heizkreise
    // Muss von wegen der wozu verwendeten Fernwartungssoftware
    // auf der CPU1 berechnet werden.
    if (((cbu(i, 4, 3) != 0) ||
        (cbu(i, 4, 20) != 0) ||
        ((cbu(i, 6, 3) != 0) && cey(i, anlage))) &&
        (cbu(i, 3, 0) == 0))
    {
            res = 1;
    } else {
            res = 0;
    }
    functionReturnValue = res != 0;
    return functionReturnValue;
}

/// <summary>
/// All four cbu tests must hold: 6/3 and 6/2 nonzero, 6/11 and 3/0 zero.
/// </summary>
internal static unsafe bool cfj (CObject5576_180* i, int anlage)
{
    bool functionReturnValue = default;
    // betrifft HK3: Gas/PE-Heizkreise
    // Muss von wegen der wozu verwendeten Fernwartungssoftware
    // auf der CPU1 berechnet werden.
    
    if ((cbu(i, 6, 3) != 0) &&
        (cbu(i, 6, 2) != 0) &&
        (cbu(i, 6, 11) == 0) &&
        (cbu(i, 3, 0) == 0))
    {
            functionReturnValue = true;
    } else {
            functionReturnValue = false;
    }
    return functionReturnValue;
}

/// <summary>
/// Same shape as cfj but on group 5. It needs 5/3 nonzero, 5/11 and 3/0 zero, and either 6/2 or 5/2
/// nonzero.
/// </summary>
internal static unsafe bool cfk (CObject5576_180* i, int anlage)
{
    bool functionReturnValue = default;
    // betrifft HK2: Gas/PE-Heizkreise
    // Muss von wegen der wozu verwendeten Fernwartungssoftware
    // auf der CPU1 berechnet werden.
    if ((cbu(i, 5, 3) != 0) && 
        ((cbu(i, 6, 2) != 0) || (cbu(i, 5, 2) != 0)) &&
        (cbu(i, 5, 11) == 0) && 
        (cbu(i, 3, 0) == 0))
    {
            functionReturnValue = true;
    } else {
            functionReturnValue = false;
    }
    return functionReturnValue;
}

/// <summary>
/// Like cfj without the 6/2 test: needs cbu(i, 6, 3) nonzero and both 6/11 and 3/0 zero.
/// </summary>
internal static unsafe bool cfl (CObject5576_180* i, int anlage)
{
    bool functionReturnValue = default;
    // betrifft W1: erstes Warmwasser
    // Muss von wegen der wozu verwendeten Fernwartungssoftware
    // auf der CPU1 berechnet werden.
    if ((cbu(i, 6, 3) != 0) &&
        (cbu(i, 6, 11) == 0) && 
        (cbu(i, 3, 0) == 0))
    {
            functionReturnValue = true;
    } else {
            functionReturnValue = false;
    }
    return functionReturnValue;
}

/// <summary>
/// Mirror of cfl for group 5: 5/3 nonzero, 5/11 and 3/0 zero. Each of cfi to cfm requires cbu(i, 3,
/// 0) == 0.
/// </summary>
internal static unsafe bool cfm (CObject5576_180* i, int anlage)
{
    bool functionReturnValue = default;
    // betrifft W2: zweites Warmwasser nur WP-Kaskaden
    // Muss von wegen der wozu verwendeten Fernwartungssoftware
    // auf der CPU1 berechnet werden.
    if ((cbu(i, 5, 3) != 0) &&
        (cbu(i, 5, 11) == 0) && 
        (cbu(i, 3, 0) == 0))
    {
            functionReturnValue = true;
    } else {
            functionReturnValue = false;
    }
    return functionReturnValue;
}

/// <summary>
/// Only clears bits. For each nonzero cli index, chq with bSet 0 removes the matching bit of
/// configuration 0 in KonfFlags, and nothing here sets a bit. Indexes 0–5 map to bits 1–6, and 6–14
/// map to bits 8–13 and 15–17, so bits 7 and 14 are left as they are. The last three bits also
/// clear on the listed configuration bits. The WW bit also clears when start and stop time are
/// equal with HK2 bit 14 set, or when g_intExtKurzAdap_190 is nonzero.
/// </summary>
internal static unsafe void cfu (CObject5576_190* i)
{
    // UP1
    if (cli(i, 0) != 0) chq(i, 0, 1, 0);
    // UP2
    if (cli(i, 1) != 0) chq(i, 0, 2, 0);
    // MS1
    if (cli(i, 2) != 0) chq(i, 0, 3, 0);
    // MS2
    if (cli(i, 3) != 0) chq(i, 0, 4, 0);
    // K1-FS
    if (cli(i, 4) != 0) chq(i, 0, 5, 0);
    // K2-FS
    if (cli(i, 5) != 0) chq(i, 0, 6, 0);
    // HK3
    if (cli(i, 6) != 0) chq(i, 0, 8, 0);
    // K1-VS
    if (cli(i, 7) != 0) chq(i, 0, 9, 0);
    // K2-VS
    if (cli(i, 8) != 0) chq(i, 0, 10, 0);
    // H3-VS
    if (cli(i, 9) != 0) chq(i, 0, 11, 0);
    // SOL
    if (cli(i, 10) != 0) chq(i, 0, 12, 0);
    // UP3
    if (cli(i, 11) != 0) chq(i, 0, 13, 0);
    // ST
    if (cli(i, 12) != 0 || chm(i, 14, i->HK_konf_180) != 0) chq(i, 0, 15, 0);
    // HK1
    if (cli(i, 13) != 0 || chm(i, 14, i->ANL_konf_180) != 0) chq(i, 0, 16, 0);
    // WW
    if (cli(i, 14) != 0 || chm(i, 16, i->HK_konf_180) != 0 || chm(i, 17, i->HK_konf_180) != 0 || (chm(i, 14, i->HK2_konf_180) != 0 && g_intStartZeit_190 == g_intStopZeit_190) || g_intExtKurzAdap_190 != 0) chq(i, 0, 17, 0);
}

/// <summary>
/// Tests bit nr in a byte array, using byte index nr / 8 and bit nr % 8. E.g. nr 14 gives i2 1 and
/// i1 6, and the loop doubles i3 six times to 64. The result is 1 when byte 1 has the 64 bit set,
/// else 0.
/// </summary>
internal static unsafe int chm (CObject5576_190* i, byte nr, byte* xconf) // Zugriff auf Konfigurations-Bitmap    
{
    int functionReturnValue = 0;
    
    byte i1 = 0;
    byte i2 = 0;
    byte i3 = 0;
    
    functionReturnValue = 0;
    i3 = 1;
    i1 = (byte)(nr % 8);
    i2 = (byte)(nr / 8);
    
    // Adding 255 to a byte wraps to i1 - 1, so the loop runs i1 times and leaves i3 = 1 << (nr %
    // 8). The i1 > 0 guard matters: a do-while entered at 0 would wrap to 255 and double i3 past
    // eight bits to 0. A zero mask would make every test return 1.
    if (i1 > 0) do { i1 = (byte)( i1 + 255); i3 = (byte)((int)(i3 * 2)); } while( i1 > 0);
    
    // With a single-bit mask, this equality means the same as the bit being nonzero.
    if ((xconf[i2] & i3) == i3) return 1;
    functionReturnValue = 0;
    
    return functionReturnValue;
}

/// <summary>
/// Computes the same byte index and mask as chm and clears only that bit, keeping the other bits of
/// xconf[i2]. E.g. nr 9 on a byte 1 of 0xFF gives mask 2 and leaves 0xFD.
/// </summary>
internal static unsafe void chn (CObject5576_190* i, byte nr, byte* xconf) // entfernt ein Konfigurations-Merkmal
{
    byte i1 = 0;
    byte i2 = 0;
    byte i3 = 0;
    
    i3 = 1;
    
    i1 = (byte)(nr % 8);
    i2 = (byte)(nr / 8);
    
    if (i1 > 0) do { i1 = (byte)( i1 + 255); i3 = (byte)((int)(i3 * 2)); } while( i1 > 0);
    
    // ~i3 is an int with all higher bits set; the & with the byte and the cast keep the result
    // within eight bits.
    xconf[i2] = (byte)(~i3 & xconf[i2]);
}

/// <summary>
/// Sets the single bit found as in chm; setting a bit that is already set changes nothing.
/// </summary>
internal static unsafe void cho (CObject5576_190* i, byte nr, byte* xconf) // setzt ein Konfigurations-Merkmal
{
    byte i1 = 0;
    byte i2 = 0;
    byte i3 = 0;
    
    i3 = 1;
    i1 = (byte)(nr % 8);
    i2 = (byte)(nr / 8);
    
    if (i1 > 0) do { i1 = (byte)( i1 + 255); i3 = (byte)((int)(i3 * 2)); } while( i1 > 0);
    
    xconf[i2] = (byte)(xconf[i2] | i3);
}

/// <summary>
/// Each configuration takes three bytes, so nConf selects the block at offset nConf * 3, and bits
/// 0–23 stay inside it; larger nBit values reach into the following blocks. Unlike chr, this reads
/// AnlagenData, not KonfFlags.
/// </summary>
internal static unsafe int chp (CObject5576_190* i, int nConf, int nBit)
{
    // Zugriff auf Konfigurations-Bitmap Anlagendaten
    return chm(i, (byte) nBit, i->AnlagenData + nConf * 3);
}

/// <summary>
/// Any nonzero bSet sets the bit and zero clears it. Both act on the three-byte block nConf of
/// KonfFlags, the same block chr reads.
/// </summary>
internal static unsafe void chq (CObject5576_190* i, int nConf, int nBit, int bSet)
{
    // setzt/entfernt ein Konf-Merkmal Anlagendaten
    if (bSet != 0)
    {
        // set
        cho(i, (byte) nBit, i->KonfFlags + nConf * 3);
        
    } else {
        // clear
        chn(i, (byte) nBit, i->KonfFlags + nConf * 3);
    }
}

/// <summary>
/// E.g. chr(i, 3, 18), used by the Funktionsweise checks, starts at block offset 9; bit 18 falls in
/// the block's third byte, so it tests byte 11 with mask 4.
/// </summary>
internal static unsafe int chr (CObject5576_190* i, int nConf, int nBit)
{
    // Zugriff auf Konfigurations-Bitmap Anlagendaten
    return chm(i, (byte) nBit, i->KonfFlags + nConf * 3);
}

/// <summary>
/// Same set/clear rule as chq, but on the single GlobaleUpKonfigFlags array with no block offset.
/// </summary>
internal static unsafe void cjl (CObject5576_190* i, int nBit, int bSet)
{
    // setzt/entfernt ein UP-Konfigurations-Merkmal
    if (bSet != 0)
    {
        // set
        cho(i, (byte) nBit, i->GlobaleUpKonfigFlags);
        
    } else {
        // clear
        chn(i, (byte) nBit, i->GlobaleUpKonfigFlags);
    }
}

/// <summary>
/// Returns 0 or 1, as chm does.
/// </summary>
internal static unsafe int cjm (CObject5576_190* i, int nBit)
{
    // Zugriff auf UP-Konfigurations-Bitmap
    return chm(i, (byte) nBit, i->GlobaleUpKonfigFlags);
}

/// <summary>
/// Applies the cjl pattern to GlobaleMsKonfigFlags; cjp, cjr and cjt repeat it for their own
/// arrays.
/// </summary>
internal static unsafe void cjn (CObject5576_190* i, int nBit, int bSet)
{
    // setzt/entfernt ein MS1-Konfigurations-Merkmal
    if (bSet != 0)
    {
        // set
        cho(i, (byte) nBit, i->GlobaleMsKonfigFlags);
        
    } else {
        // clear
        chn(i, (byte) nBit, i->GlobaleMsKonfigFlags);
    }
}

internal static unsafe int cjo (CObject5576_190* i, int nBit)
{
    // Zugriff auf MS1-Konfigurations-Bitmap
    return chm(i, (byte) nBit, i->GlobaleMsKonfigFlags);
}

internal static unsafe void cjp (CObject5576_190* i, int nBit, int bSet)
{
    // setzt/entfernt ein MS2-Konfigurations-Merkmal
    if (bSet != 0)
    {
        // set
        cho(i, (byte) nBit, i->GlobaleMs2KonfigFlags);
        
    } else {
        // clear
        chn(i, (byte) nBit, i->GlobaleMs2KonfigFlags);
    }
}

internal static unsafe int cjq (CObject5576_190* i, int nBit)
{
    // Zugriff auf MS2-Konfigurations-Bitmap
    return chm(i, (byte) nBit, i->GlobaleMs2KonfigFlags);
}

internal static unsafe void cjr (CObject5576_190* i, int nBit, int bSet)
{
    // setzt/entfernt ein K1-Konfigurations-Merkmal
    if (bSet != 0)
    {
        // set
        cho(i, (byte) nBit, i->GlobaleK1KonfigFlags);
        
    } else {
        // clear
        chn(i, (byte) nBit, i->GlobaleK1KonfigFlags);
    }
}

internal static unsafe int cjs (CObject5576_190* i, int nBit)
{
    // Zugriff auf K1-Konfigurations-Bitmap
    return chm(i, (byte) nBit, i->GlobaleK1KonfigFlags);
}

internal static unsafe void cjt (CObject5576_190* i, int nBit, int bSet)
{
    // setzt/entfernt ein K2-Konfigurations-Merkmal
    if (bSet != 0)
    {
        // set
        cho(i, (byte) nBit, i->GlobaleK2KonfigFlags);
        
    } else {
        // clear
        chn(i, (byte) nBit, i->GlobaleK2KonfigFlags);
    }
}

internal static unsafe int cju (CObject5576_190* i, int nBit)
{
    // Zugriff auf K2-Konfigurations-Bitmap
    return chm(i, (byte) nBit, i->GlobaleK2KonfigFlags);
}

/// <summary>
/// Fills bits 1–33 of GlobaleUpKonfigFlags from successive crt results, one per bit in ascending
/// order. Bit 0 is never touched, and bit 33 lies in byte 4, so the array must hold at least five
/// bytes.
/// </summary>
internal static unsafe void cjy (CObject5576_190* i, CDataManager* dataMngr)
{
    int n = 0;
    
    for (n = 1; n <= 33; n++)
    {
        // Each crt result is passed as bSet, so any nonzero value sets the bit and 0 clears it.
        cjl(i, n, crt(dataMngr));
    }}

/// <summary>
/// Walks the same bits 1–33 in the same order cjy reads them. Each 0/1 value goes to crz, followed
/// by crr(dataMngr, 1).
/// </summary>
internal static unsafe void cjz (CObject5576_190* i, CDataManager* dataMngr)
{
    int n = 0;
    
    for (n = 1; n <= 33; n++)
    {
        crz(dataMngr, cjm(i, n) );
        crr(dataMngr, 1);
    }}

/// <summary>
/// Same as cjy for the MS1 array, bits 1–31 (bytes 0–3).
/// </summary>
internal static unsafe void cka (CObject5576_190* i, CDataManager* dataMngr)
{
    int n = 0;
    
    for (n = 1; n <= 31; n++)
    {
        cjn(i, n, crt(dataMngr));
    }}

/// <summary>
/// Passes MS1 bits 1–31 to crz in the order cka reads them.
/// </summary>
internal static unsafe void ckb (CObject5576_190* i, CDataManager* dataMngr)
{
    int n = 0;
    
    for (n = 1; n <= 31; n++)
    {
        crz(dataMngr, cjo(i, n) );
        crr(dataMngr, 1);
    }}

/// <summary>
/// MS2 uses bits 1–13, which span bytes 0 and 1.
/// </summary>
internal static unsafe void ckc (CObject5576_190* i, CDataManager* dataMngr)
{
    int n = 0;
    
    for (n = 1; n <= 13; n++)
    {
        cjp(i, n, crt(dataMngr));
    }}

internal static unsafe void ckd (CObject5576_190* i, CDataManager* dataMngr)
{
    int n = 0;
    
    for (n = 1; n <= 13; n++)
    {
        crz(dataMngr, cjq(i, n) );
        crr(dataMngr, 1);
    }}

/// <summary>
/// K1 uses bits 1–4, all within byte 0.
/// </summary>
internal static unsafe void cke (CObject5576_190* i, CDataManager* dataMngr)
{
    int n = 0;
    
    for (n = 1; n <= 4; n++)
    {
        cjr(i, n, crt(dataMngr));
    }}

internal static unsafe void ckf (CObject5576_190* i, CDataManager* dataMngr)
{
    int n = 0;
    
    for (n = 1; n <= 4; n++)
    {
        crz(dataMngr, cjs(i, n) );
        crr(dataMngr, 1);
    }}

/// <summary>
/// K2 uses bits 1–12, which span bytes 0 and 1.
/// </summary>
internal static unsafe void ckg (CObject5576_190* i, CDataManager* dataMngr)
{
    int n = 0;
    
    for (n = 1; n <= 12; n++)
    {
        cjt(i, n, crt(dataMngr));
    }}

internal static unsafe void ckh (CObject5576_190* i, CDataManager* dataMngr)
{
    int n = 0;
    
    for (n = 1; n <= 12; n++)
    {
        crz(dataMngr, cju(i, n) );
        crr(dataMngr, 1);
    }}

/// <summary>
/// Emits three 0/1 values from block 6 of KonfFlags and iKaskType_190: bit 3 or 2 set; bit 2 with
/// KaskType 2 or 3; bit 2 with KaskType 3. E.g. bit 2 with KaskType 3 gives 1, 1, 1, and with
/// KaskType 2 gives 1, 1, 0. Only bit 3 set gives 1, 0, 0.
/// </summary>
internal static unsafe void cki (CObject5576_190* i, CDataManager* dataMngr)
{
    int tmp = 0;

    // ---- Block "Merkmale" ----
    
    if(chr(i, 6, 3) != 0 || chr(i, 6, 2) != 0) tmp = 1; else tmp = 0;
    crz(dataMngr, tmp );
    crr(dataMngr, 1);
    
    if(chr(i, 6, 2) != 0 && (i->iKaskType_190 == 2 || i->iKaskType_190 == 3)) tmp = 1; else tmp = 0;
    crz(dataMngr, tmp );
    crr(dataMngr, 1);
    
    if(chr(i, 6, 2) != 0 && i->iKaskType_190 == 3) tmp = 1; else tmp = 0;
    crz(dataMngr, tmp );
    crr(dataMngr, 1);
}

/// <summary>
/// Emits 25 values in a fixed order, each crz followed by crr(dataMngr, 1). Three constant 0
/// entries hold places for zones without a value. cli indexes 6, 7, 10, 11 and 16 are emitted
/// twice: once in zone 1 and again in zones 7, 9, 10 and 11.
/// </summary>
internal static unsafe void ckj (CObject5576_190* i, CDataManager* dataMngr)
{
    int tmp = 0;

    // ---- Merkmale der 12 Zonen (Block7) ----
    
    // Zone 0
    tmp = cli(i, 0);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);
    tmp = cli(i, 1);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);
    crz(dataMngr, 0 );
    crr(dataMngr, 1);

    // Zone 1
    tmp = cli(i, 6);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);
    tmp = cli(i, 7);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);
    tmp = cli(i, 8);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);
    tmp = cli(i, 9);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);
    tmp = cli(i, 10);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);
    tmp = cli(i, 11);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);

    tmp = cli(i, 16);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);

    // Zone 2
    tmp = cli(i, 4);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);
    tmp = cli(i, 5);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);

    // Zone 3
    tmp = cli(i, 15);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);

    // Zone 4
    tmp = cli(i, 12);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);
    tmp = cli(i, 13);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);
   
    // Zone auf Ebene 1 nicht vorgesehen
    crz(dataMngr, 0 );
    crr(dataMngr, 1);

    // Zone 5
    tmp = cli(i, 2);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);
    tmp = cli(i, 3);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);

    // Zone 6
    if ((cli(i, 14) != 0) && cku(i, i->intAnlage_180) ) tmp = 1; else tmp = 0;
    // The value is 1 only when cli(i, 14) is nonzero and cku accepts intAnlage_180. cku is skipped
    // otherwise, and when it is called it first sets the Funktionsweise from chr(i, 3, 18).
    crz(dataMngr, tmp );
    crr(dataMngr, 1);
 
    // Zone 7
    tmp = cli(i, 6); crz(dataMngr, tmp );
    crr(dataMngr, 1);
    tmp = cli(i, 7); crz(dataMngr, tmp );
    crr(dataMngr, 1);
    
    // Zone 8 nicht vorgesehen
    crz(dataMngr, 0 );
    crr(dataMngr, 1);
    
    // Zone 9
    tmp = cli(i, 10);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);

    // Zone 10
    tmp = cli(i, 11);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);
    
    // Zone 11
    tmp = cli(i, 16);
    crz(dataMngr, tmp );
    crr(dataMngr, 1);
}

/// <summary>
/// Calls ckm on intAnlage_180, then emits four groups for HK1_konf, HK2_konf, HK3_konf and WW_konf.
/// Each group holds two pairs, each pair being the inverse of tmp followed by tmp. HK1 and HK2 use
/// bit 5 of block 6; HK3 and WW use bit 5 of block 5. E.g. tmp 0 gives 1, 0, 1, 0 per group.
/// </summary>
internal static unsafe void ckk (CObject5576_190* i, CDataManager* dataMngr)
{
    int tmp = 0;
    int j;

    // ckm is called before the HK1_konf to WW_konf fields are tested below.
    ckm(i, i->intAnlage_180);

    tmp = chr(i, 6, 5);


    for (j = 0; j < 2; j++)
    {
        // crr runs on every pass, even when a zero HK1_konf skips crz, so each group always makes
        // four crr calls whatever the field holds.
        if (i->HK1_konf != 0) crz(dataMngr, tmp == 0 ? 1 : 0 );
        crr(dataMngr, 1);
        if (i->HK1_konf != 0) crz(dataMngr, tmp );
        crr(dataMngr, 1);
    }
    for (j = 0; j < 2; j++)
    {
        if (i->HK2_konf != 0) crz(dataMngr, tmp == 0 ? 1 : 0 );
        crr(dataMngr, 1);
        if (i->HK2_konf != 0) crz(dataMngr, tmp );
        crr(dataMngr, 1);
    }
    // Switches tmp to bit 5 of block 5 for the HK3 and WW groups.
    tmp = chr(i, 5, 5);


    for (j = 0; j < 2; j++)
    {
        if (i->HK3_konf != 0) crz(dataMngr, tmp == 0 ? 1 : 0 );
        crr(dataMngr, 1);
        if (i->HK3_konf != 0) crz(dataMngr, tmp );
        crr(dataMngr, 1);
    }
    for (j = 0; j < 2; j++)
    {
        if (i->WW_konf != 0) crz(dataMngr, tmp == 0 ? 1 : 0 );
        crr(dataMngr, 1);
        if (i->WW_konf != 0) crz(dataMngr, tmp );
        crr(dataMngr, 1);
    }
}

/// <summary>
/// Calls ckm, then passes configuration fields to crz, each followed by crr(dataMngr, 1). Some crr
/// calls have no crz before them, and crr(dataMngr, 5) closes each K1 section. Both K1 sections
/// emit HK1_konf, HK3_konf and HK4_konf in the same order.
/// </summary>
internal static unsafe void ckl (CObject5576_190* i, CDataManager* dataMngr)
{
    ckm(i, i->intAnlage_180);

    // ---------- K1-Konfiguration
    // Raumtemp-Eingang
    crz(dataMngr, i->HK1_konf );
    crr(dataMngr, 1);
    crz(dataMngr, i->HK3_konf );
    crr(dataMngr, 1);

    // This crr call has no crz before it, so no field value sits between HK3_konf and HK4_konf.
    crr(dataMngr, 1);
    crz(dataMngr, i->HK4_konf );
    crr(dataMngr, 1);

    // Rückstellungen
    crr(dataMngr, 5);

    // nochmal dasselbe für die zweite K1-Konfiguration
    crz(dataMngr, i->HK1_konf );
    crr(dataMngr, 1);
    crz(dataMngr, i->HK3_konf );
    crr(dataMngr, 1);

    crr(dataMngr, 1);
    crz(dataMngr, i->HK4_konf );
    crr(dataMngr, 1);

    // Rückstellungen
    crr(dataMngr, 5);

    // ---------- K2-Konfiguration
    // Raumtemp-Eingang
    crz(dataMngr, i->K2_konf );
    crr(dataMngr, 1);
    crz(dataMngr, i->HK3_konf );
    crr(dataMngr, 1);

    crr(dataMngr, 1);
    crz(dataMngr, i->HK4_konf );
    crr(dataMngr, 1);

    crz(dataMngr, i->HK5_konf );
    crr(dataMngr, 1);

    // Any nonzero g_intTarifUmSchaltung_190 is reduced to 1, so crz receives only 0 or 1.
    int tmp = g_intTarifUmSchaltung_190 == 0 ? 0 : 1;
    crz(dataMngr, tmp );
    crr(dataMngr, 1);
}

/// <summary>
/// Sets the Funktionsweise for anlage from chr(i, 3, 18) (byte 11 of KonfFlags, mask 4) before
/// asking mitHK1. Every query from cko to ckx except ckt is preceded by the same call.
/// </summary>
internal static unsafe bool ckn (CObject5576_190* i, int anlage)
{
    // speziell HK1 mit Funktionsweise
    SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
    return mitHK1(anlage);
}

internal static unsafe bool cko (CObject5576_190* i, int anlage)
{
    // speziell HK2 mit Funktionsweise
    SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
    return mitHK2(anlage);
}

internal static unsafe bool ckp (CObject5576_190* i, int anlage)
{
    // speziell WW mit Funktionsweise
    SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
    return mitWW(anlage);
}

internal static unsafe bool ckq (CObject5576_190* i, int anlage)
{
    // speziell WW-Tauscher mit Funktionsweise
    SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
    return mitTauscher(anlage);
}

internal static unsafe bool ckr (CObject5576_190* i, int anlage)
{
    // speziell WW-Mischer mit Funktionsweise
    SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
    return WWmitMischer(anlage);
}

/// <summary>
/// Same order as ckn: the Funktionsweise is set first, then mitUmschaltVentil is asked.
/// </summary>
internal static unsafe bool cks (CObject5576_190* i, int anlage)
{
    SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
    return mitUmschaltVentil(anlage);
}

/// <summary>
/// Unlike its neighbours, it sets no Funktionsweise; it matches cet but takes the 190 object.
/// </summary>
internal static unsafe bool ckt (CObject5576_190* i, int anlage)
{
    // betrifft ZP
    return mitZP(anlage);
}

/// <summary>
/// Also called from the zone 6 entry in ckj, so building that list sets the Funktionsweise as a
/// side effect.
/// </summary>
internal static unsafe bool cku (CObject5576_190* i, int anlage)
{
    // speziell Sol mit Funktionsweise
    SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
    return mitSolarKreis(anlage);
}
internal static unsafe bool ckv (CObject5576_190* i, int anlage)
{
    // speziell bedarfsgeregeltem HK1 mit Funktionsweise
    SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
    return HK1regeltNurBedarf(anlage);
}

internal static unsafe bool ckw (CObject5576_190* i, int anlage)
{
    // speziell HK1UP Global mit Funktionsweise
    SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
    return HK1UPGlobal(anlage);
}

/// <summary>
/// Uses the same preparation as cko but returns HK2BedarfAnHK1 instead of mitHK2.
/// </summary>
internal static unsafe bool ckx (CObject5576_190* i, int anlage)
{
    // speziell HK2 mit Funktionsweise
    SetzeAnlagenFunktionsweise(anlage, chr(i, 3, 18));
    return HK2BedarfAnHK1(anlage);
}
}
