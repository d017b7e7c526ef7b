internal static partial class Module1
{

/// <summary>
/// bes/bet, beu/bev and bew/bex address raw byte offsets 73, 75 and 76 from the start of the
/// object, not named fields. They pass nBit, cast to byte, to SetBit, ClearBit or TestBit, and any
/// nonzero bSet sets the bit.
/// </summary>
internal static unsafe void bes(CObject5579_130* i, int nBit, int bSet)
{
	if ( (bSet) != 0)
		SetBit(i, (byte)nBit, (byte*)i + 73);
	else
		ClearBit(i, (byte)nBit, (byte*)i + 73);
}

internal static unsafe int bet(CObject5579_130* i, int nBit)
{
	return TestBit(i, (byte)nBit, (byte*)i + 73);
}

internal static unsafe void beu(CObject5579_130* i, int nBit, int bSet)
{
	if ( (bSet) != 0)
		SetBit(i, (byte)nBit, (byte*)i + 75);
	else
		ClearBit(i, (byte)nBit, (byte*)i + 75);
}

internal static unsafe int bev(CObject5579_130* i, int nBit)
{
	return TestBit(i, (byte)nBit, (byte*)i + 75);
}

internal static unsafe void bew(CObject5579_130* i, int nBit, int bSet)
{
	if ( (bSet) != 0)
		SetBit(i, (byte)nBit, (byte*)i + 76);
	else
		ClearBit(i, (byte)nBit, (byte*)i + 76);
}

internal static unsafe int bex(CObject5579_130* i, int nBit)
{
	return TestBit(i, (byte)nBit, (byte*)i + 76);
}

/// <summary>
/// Stores 33 dfu results into bits 1 to 33 of flag group 1. bfc hands the same bits to dgb in the
/// same order, each followed by dfs(dataMngr, 1). Groups 2 and 3 use 31 bits.
/// </summary>
internal static unsafe void bfb(CObject5579_130* i, CDataManager* dataMngr)
{
	int bit;
	for (bit = 1; bit <= 33; ++bit)
		SetFlagGroup1Bit(i, bit, dfu(dataMngr));
}

internal static unsafe void bfc(CObject5579_130* i, CDataManager* dataMngr)
{
	int bit;
	
	for (bit = 1; bit <= 33; ++bit) {
		dgb(dataMngr, GetFlagGroup1Bit(i, bit));
		dfs(dataMngr, 1);
	}
	
}

internal static unsafe void bfd(CObject5579_130* i, CDataManager* dataMngr)
{
	int bit;
	for (bit = 1; bit <= 31; ++bit)
		SetFlagGroup2Bit(i, bit, dfu(dataMngr));
}

internal static unsafe void bfe(CObject5579_130* i, CDataManager* dataMngr)
{
	int bit;
	
	for (bit = 1; bit <= 31; ++bit) {
		dgb(dataMngr, GetFlagGroup2Bit(i, bit));
		dfs(dataMngr, 1);
	}
	
}

internal static unsafe void bff(CObject5579_130* i, CDataManager* dataMngr)
{
	int bit;
	for (bit = 1; bit <= 31; ++bit)
		SetFlagGroup3Bit(i, bit, dfu(dataMngr));
}

internal static unsafe void bfg(CObject5579_130* i, CDataManager* dataMngr)
{
	int bit;
	
	for (bit = 1; bit <= 31; ++bit) {
		dgb(dataMngr, GetFlagGroup3Bit(i, bit));
		dfs(dataMngr, 1);
	}
	
}

/// <summary>
/// The raw-offset pairs use shorter ranges: 12 bits at offset 73 (bfh/bfi), 2 bits at offset 75
/// (bfj/bfk) and 12 bits at offset 76 (bfl/bfm).
/// </summary>
internal static unsafe void bfh(CObject5579_130* i, CDataManager* dataMngr)
{
	int bit;
	for (bit = 1; bit <= 12; ++bit)
		bes(i, bit, dfu(dataMngr));
}

internal static unsafe void bfi(CObject5579_130* i, CDataManager* dataMngr)
{
	int bit;
	
	for (bit = 1; bit <= 12; ++bit) {
		dgb(dataMngr, bet(i, bit));
		dfs(dataMngr, 1);
	}
	
}

internal static unsafe void bfj(CObject5579_130* i, CDataManager* dataMngr)
{
	int bit;
	for (bit = 1; bit <= 2; ++bit)
		beu(i, bit, dfu(dataMngr));
}

internal static unsafe void bfk(CObject5579_130* i, CDataManager* dataMngr)
{
	int bit;
	
	for (bit = 1; bit <= 2; ++bit) {
		dgb(dataMngr, bev(i, bit));
		dfs(dataMngr, 1);
	}
	
}

internal static unsafe void bfl(CObject5579_130* i, CDataManager* dataMngr)
{
	int bit;
	for (bit = 1; bit <= 12; ++bit)
		bew(i, bit, dfu(dataMngr));
}

internal static unsafe void bfm(CObject5579_130* i, CDataManager* dataMngr)
{
	int bit;
	
	for (bit = 1; bit <= 12; ++bit) {
		dgb(dataMngr, bex(i, bit));
		dfs(dataMngr, 1);
	}
	
}

/// <summary>
/// Emits the same three flags as cyf, but reads the mode as a short at byte offset 54.
/// </summary>
internal static unsafe void bfn(CObject5579_130* i, CDataManager* dataMngr)
{
    int modeThree, modeTwoOrThree;
    short mode;
    int active;
    
    if (
        (GetConfigBit(i, 6, 3) == 0 && GetConfigBit(i, 6, 2) == 0))
        active = 0;
    else
        active = 1;
    dgb(dataMngr, active);
    dfs(dataMngr, 1);
    
    // Because && short-circuits, mode is assigned only when GetConfigBit(i, 6, 2) is nonzero, and
    // it is compared only in that same case. The next test reads offset 54 again instead of
    // reusing mode.
    if ( (GetConfigBit(i, 6, 2) != 0) && ((mode = *(short*)((byte*)i + 54)) == 2 || mode == 3))
        modeTwoOrThree = 1;
    else
        modeTwoOrThree = 0;
    dgb(dataMngr, modeTwoOrThree);
    dfs(dataMngr, 1);
    
    if ( (GetConfigBit(i, 6, 2) != 0) && (*(short*)((byte*)i + 54) == 3))
        modeThree = 1;
    else
        modeThree = 0;
    dgb(dataMngr, modeThree);
    dfs(dataMngr, 1);
}

/// <summary>
/// Same 25-value sequence and constant zeros as cyg, with bgk as the flag source.
/// </summary>
internal static unsafe void bfo(CObject5579_130* i, CDataManager* dataMngr)
{
    dgb(dataMngr, bgk(i, 0));
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 1));
    dfs(dataMngr, 1);
    dgb(dataMngr, 0);
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 6));
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 7));
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 8));
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 9));
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 10));
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 11));
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 16));
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 4));
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 5));
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 15));
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 12));
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 13));
    dfs(dataMngr, 1);
    dgb(dataMngr, 0);
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 2));
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 3));
    dfs(dataMngr, 1);
    int adaptionActive;
    // bgk(i, 14) is bga OR a bit test on the same anlage from offset 52. A true bga therefore
    // always makes flag 14 true, and the combined result equals bga(anlage) alone.
    if (bgk(i, 14) != 0 && bga(i, *(short*)((byte*)i + 52)))
        adaptionActive = 1;
    else
        adaptionActive = 0;
    dgb(dataMngr, adaptionActive);
    dfs(dataMngr, 1);
    
    dgb(dataMngr, bgk(i, 6));
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 7));
    dfs(dataMngr, 1);
    dgb(dataMngr, 0);
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 10));
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 11));
    dfs(dataMngr, 1);
    dgb(dataMngr, bgk(i, 16));
    dfs(dataMngr, 1);
}

/// <summary>
/// Same layout as cyh. bfr is first called on the anlage at offset 52, and the four mixer values
/// are read as ints at offsets 80, 84, 88 and 92. Each pass calls dfs twice whether or not the
/// value is nonzero, for 16 dfs calls in total.
/// </summary>
internal static unsafe void bfp(CObject5579_130* i, CDataManager* dataMngr)
{
    bfr(i, *(short*)((byte*)i + 52));
    int state;
    state = GetConfigBit(i, 6, 5);
    uint openPass;
    uint closePassY;
    uint openPassY;
    uint closePass;
    
    openPass = 2;
    do
    {
        if (
            *(int*)((byte*)i + 80) != 0)
        {
            int inverted;
            inverted = state == 0 ? 1 : 0;
            dgb(dataMngr, inverted);
        }
        dfs(dataMngr, 1);
        if (*(int*)((byte*)i + 80) != 0)
            dgb(dataMngr, state);
        dfs(dataMngr, 1);
        openPass = openPass - 1;
    }
    while (openPass > 0);
    
    closePass = 2;
    do
    {
        if (
            *(int*)((byte*)i + 84) != 0)
        {
            int inverted;
            inverted = state == 0 ? 1 : 0;
            dgb(dataMngr, inverted);
        }
        dfs(dataMngr, 1);
        if (*(int*)((byte*)i + 84) != 0)
            dgb(dataMngr, state);
        dfs(dataMngr, 1);
        closePass = closePass - 1;
    }
    while (closePass > 0);
    
    // state is reread here, so the last two groups follow bit 5 of configuration 5 rather than
    // configuration 6.
    state = GetConfigBit(i, 5, 5);
    openPassY = 2;
    do
    {
        if (
            *(int*)((byte*)i + 88) != 0)
        {
            int inverted;
            inverted = state == 0 ? 1 : 0;
            dgb(dataMngr, inverted);
        }
        dfs(dataMngr, 1);
        if (*(int*)((byte*)i + 88) != 0)
            dgb(dataMngr, state);
        dfs(dataMngr, 1);
        openPassY = openPassY - 1;
    }
    while (openPassY > 0);
    closePassY = 2;
    do
    {
        if (
            *(int*)((byte*)i + 92) != 0)
        {
            int inverted;
            inverted = state == 0 ? 1 : 0;
            dgb(dataMngr, inverted);
        }
        dfs(dataMngr, 1);
        if (*(int*)((byte*)i + 92) != 0)
            dgb(dataMngr, state);
        dfs(dataMngr, 1);
        closePassY = closePassY - 1;
    }
    while (closePassY > 0);
}

/// <summary>
/// Emits ints from fixed offsets. Each of the first two groups sends 80, 88, 104 and 96, followed
/// by dfs(dataMngr, 5) with no value. Then come 112, 88, 104, 96 and 100, and last
/// g_intTarifUmSchaltung reduced to 0 or 1.
/// </summary>
internal static unsafe void bfq(CObject5579_130* i, CDataManager* dataMngr)
{
    bfr(i, *(short*)((byte*)i + 52));
    dgb(dataMngr, *(int*)((byte*)i + 80));
    dfs(dataMngr, 1);
    dgb(dataMngr, *(int*)((byte*)i + 88));
    dfs(dataMngr, 1);
    dgb(dataMngr, *(int*)((byte*)i + 104));
    dfs(dataMngr, 1);
    dgb(dataMngr, *(int*)((byte*)i + 96));
    dfs(dataMngr, 1);
    dfs(dataMngr, 5);
    dgb(dataMngr, *(int*)((byte*)i + 80));
    dfs(dataMngr, 1);
    dgb(dataMngr, *(int*)((byte*)i + 88));
    dfs(dataMngr, 1);
    dgb(dataMngr, *(int*)((byte*)i + 104));
    dfs(dataMngr, 1);
    dgb(dataMngr, *(int*)((byte*)i + 96));
    dfs(dataMngr, 1);
    dfs(dataMngr, 5);
    dgb(dataMngr, *(int*)((byte*)i + 112));
    dfs(dataMngr, 1);
    dgb(dataMngr, *(int*)((byte*)i + 88));
    dfs(dataMngr, 1);
    dgb(dataMngr, *(int*)((byte*)i + 104));
    dfs(dataMngr, 1);
    dgb(dataMngr, *(int*)((byte*)i + 96));
    dfs(dataMngr, 1);
    dgb(dataMngr, *(int*)((byte*)i + 100));
    dfs(dataMngr, 1);
    int tariffSwitch;
    if (g_intTarifUmSchaltung == 0)
        tariffSwitch = 0;
    else
        tariffSwitch = 1;
    dgb(dataMngr, tariffSwitch);
    dfs(dataMngr, 1);
}

internal static unsafe bool bfs(CObject5579_130* i, int anlage)
{
	int result;

	// Accepts decades 1 to 25 with a single unsigned compare. Subtracting 1 and casting to uint
	// turns decade 0 or any negative decade into a value above four billion. Examples: 5 gives
	// decade 0, which fails; 259 gives 24 after the subtraction and passes; 260 gives 25 and
	// fails.
	if (((uint)(anlage / 10 - 1) > 24u))
		result = 0;
	else
		result = 1;

	return result != 0;
}

internal static unsafe bool bft(CObject5579_130* i, int anlage)
{
	int decade;
	int unit;
	bool result;
	
	decade = anlage / 10;
	unit = anlage - decade * 10;
	
	// Decades 3, 4, 5 and 10 pass for any unit. For decades 6 and 25, only 60 and 250 pass.
	switch (decade) {
		case 3:
		case 4:
		case 5:
		case 10:
			result = true;
			break;
		case 6:
		case 25:
			result = unit == 0;
			break;
		default:
			result = false;
			break;
	}
	
	return result;
}

internal static unsafe bool bfu(CObject5579_130* i, int anlage)
{
	int decade;
	int unit;
	bool result;
	
	decade = anlage / 10;
	unit = anlage - decade * 10;
	
	// Same shape as bft, with decades 5, 9, 12, 13 and 21. The values 60 and 250 pass in both
	// methods.
	switch (decade) {
		case 5:
		case 9:
		case 12:
		case 13:
		case 21:
			result = true;
			break;
		case 6:
		case 25:
			result = unit == 0;
			break;
		default:
			result = false;
			break;
	}
	
	return result;
}

internal static unsafe bool bfv(CObject5579_130* i, int anlage)
{
	int result, decade;
	int unit;
	decade = anlage / 10;
	unit = anlage - decade * 10;
	
	// Rejects only round values (unit 0), except 20 and 110, so 30 is false while 31 and 20 are
	// true. A negative anlage with a nonzero unit, such as -31 (unit -1), passes.
	if ((unit == 0) && decade != 11 && decade != 2)
		result = 0;
	else
		result = 1;
	
	return result != 0;
}

internal static unsafe bool bfw(CObject5579_130* i, int anlage)
{
	int result;
	int unit;
	unit = anlage - anlage / 10 * 10;
	// True for units 2, 4, 6 and 8 in any decade, and the first test excludes unit 0. For negative
	// input the unit is negative, so -12 (unit -2) also passes.
	if ((unit != 0) && unit % 2 == 0)
		result = 1;
	else
		result = 0;
	return result != 0;
}

internal static unsafe bool bfx(CObject5579_130* i, int anlage)
{
	int decade;
	int result;
	
	decade = anlage / 10;
	// Tests the decade only and ignores the unit, so 70 through 79 all pass.
	switch (decade) {
		case 7:
		case 8:
		case 9:
		case 11:
		case 12:
		case 13:
		case 21:
			result = 1;
			break;
		default:
			result = 0;
			break;
	}
	
	return result != 0;
}

internal static unsafe bool bfy(CObject5579_130* i, int anlage)
{
	return anlage == 20;
}

internal static unsafe bool bfz(CObject5579_130* i, int anlage)
{
	return mitZP(anlage);
}

internal static unsafe bool bga(CObject5579_130* i, int anlage)
{
	int result;
	int decade;
	int unit;
	
	decade = anlage / 10;
	unit = anlage - decade * 10;
	
	// Units 3 and 4 pass in any decade (for example 13, 24 and 133). Otherwise only 17 and 18
	// pass, through the decade 1 check in the default branch.
	switch (unit) {
		case 3:
		case 4:
			result = 1;
			break;
		default:
			if (decade == 1)
				if (unit == 7 || unit == 8) {
					result = 1;
					break;
				}
			result = 0;
			break;
	}
	
	return result != 0;
}

internal static unsafe bool bgb(CObject5579_130* i, int anlage)
{
	int decade, unit;
	bool result;
	
	decade = anlage / 10;
	unit = anlage - decade * 10;
	// Decades 3, 5, 7 and 12 pass outright. Otherwise only 15 to 19, 91 and 92 pass.
	switch (decade) {
		case 3:
		case 7:
		case 5:
		case 12:
			result = true;
			break;
		default:
			if (decade == 1)
				result = unit >= 5;
			else
				result = decade == 9 && unit >= 1 && unit <= 2;
			break;
	}
	return result;
}

internal static unsafe bool bgc(CObject5579_130* i, int anlage)
{
	int decade = anlage / 10;
	int result;
	
	switch (decade) {
		case 3:
		case 4:
		case 5:
			result = 1;
			break;
		default:
			result = anlage == 60 ? 1 : 0;
			break;
	}
	
	return result != 0;
}

internal static unsafe bool bgd(CObject5579_130* i, int anlage)
{
	int decade, unit;
	bool result;
	
	decade = anlage / 10;
	unit = anlage - decade * 10;
	// Passing ranges by decade: 15–19, all of the 20s, 31–39, 41–44, 51–52, and all of the 70s,
	// 80s and 90s. So 30, 40, 45 and 50 fail.
	if (decade == 1)
		result = unit >= 5;
	else if (decade == 2)
		result = true;
	else if (decade == 3)
		result = unit >= 1;
	else if (decade == 4)
		result = unit >= 1 && unit < 5;
	else if (decade == 5)
		result = unit >= 1 && unit <= 2;
	else
		switch (decade) {
			case 7:
			case 8:
			case 9:
				result = true;
				break;
			default:
				result = false;
				break;
		}
	return result;
}

internal static unsafe bool bge(CObject5579_130* i, int anlage)
{
	int unit, decade;
	bool result;
	decade = anlage / 10;
	unit = anlage - decade * 10;
	
	// Same table as cqy, written as an if chain.
	if (decade == 2)
		result = true;
	else if (decade == 4)
		result = unit >= 1 && unit < 5;
	else if (decade == 8)
		result = true;
	else if (decade == 9)
		result = unit == 5 || unit == 6;
	else
		result = false;
	
	return result;
}

internal static unsafe bool bgf(CObject5579_130* i, int anlage)
{
	int decade, unit;
	
	decade = anlage / 10;
	unit = anlage - decade * 10;
	// Same set as cqz: 110 and 113, plus the exact values 120, 130 and 210.
	if (decade == 11)
		switch (unit) {
			case 0:
			case 3:
				return true;
		}
	switch (anlage) {
		case 120:
		case 130:
		case 210:
			return true;
	}
	
	return false;
}

internal static unsafe bool bgg(CObject5579_130* i, int anlage)
{
	int unit, decade;
	bool result;
	
	decade = anlage / 10;
	unit = anlage - decade * 10;
	
	// Same set as cra, written as an if chain.
	if (decade == 1)
		result = unit == 6 || unit == 8;
	else if ((decade == 7 || decade == 8) && unit == 2)
		result = true;
	else if (decade == 11)
		result = unit == 1 || unit == 2 || unit == 4;
	else
		result = false;
	
	return result;
}

internal static unsafe bool bgh(CObject5579_130* i, int anlage)
{
	return anlage == 45;
}

internal static unsafe bool bgi(CObject5579_130* i, int anlage)
{
	// Unit 9 in any decade passes, so 9, 19 and 99 all pass; unlike crc, no decade is required.
	return anlage - anlage / 10 * 10 == 9;
}

internal static unsafe bool bgj(CObject5579_130* i, int anlage)
{
	int result;
	
	// Needs bgd, and then either bgb must reject or bft must accept. Example: 31 passes bgd, bgb
	// accepts decade 3 and so does bft, giving true. For 15, bgd and bgb accept but bft does not,
	// giving false.
	if (bgd(i, anlage) && (!bgb(i, anlage) || bft(i, anlage)))
		result = 1;
	else
		result = 0;
	
	return result != 0;
}

/// <summary>
/// The anlage is the short at offset 52, and the bit tests use raw base offsets 46, 43, 40, 37 and
/// 49. The case layout matches cre, except that index 13 falls to the default here. Indices 12, 13
/// and above 16 return 0.
/// </summary>
internal static unsafe byte bgk(CObject5579_130* i, byte nIndex)
{
    short anlage = *(short*)((byte*)i + 52);
    bool result;
    
    if (nIndex == 0)
        result = bfs(i, anlage) && TestBit(i, 2, (byte*)i + 46) != 0;
    else if (nIndex == 1)
        result = bft(i, anlage) && TestBit(i, 2, (byte*)i + 43) != 0;
    else if (nIndex == 5)
        result = bft(i, anlage) && TestBit(i, 1, (byte*)i + 43) != 0;
    else if (nIndex == 2)
        result = bfv(i, anlage) && TestBit(i, 1, (byte*)i + 40) != 0;
    else if (nIndex == 3)
        result = bfv(i, anlage) && TestBit(i, 2, (byte*)i + 40) != 0;
    else if (nIndex == 14)
        result = bga(i, anlage) || TestBit(i, 11, (byte*)i + 37) != 0;
    else if (nIndex == 10)
        result = bfs(i, anlage) && TestBit(i, 3, (byte*)i + 46) != 0;
    else if (nIndex == 11)
        result = (bft(i, anlage) && TestBit(i, 3, (byte*)i + 43) != 0)
              || (bfx(i, anlage) && TestBit(i, 3, (byte*)i + 40) != 0);
    else if (nIndex == 6)
        result = bfs(i, anlage);
    else if (nIndex == 7)
        result = bft(i, anlage) || (bfx(i, anlage) && !bgf(i, anlage));
    else if (nIndex == 8)
        result = bga(i, anlage) || bfu(i, anlage);
    else if (nIndex == 4)
        result = bfs(i, anlage) && TestBit(i, 1, (byte*)i + 46) != 0;
    else if (nIndex == 15)
        result = bfu(i, anlage) && TestBit(i, 1, (byte*)i + 49) != 0;
    else if (nIndex == 16)
        result = bfu(i, anlage) && TestBit(i, 3, (byte*)i + 49) != 0;
    else if (nIndex == 9)
        result = bfv(i, anlage) && TestBit(i, 5, (byte*)i + 40) != 0;
    else
        result = false;
    
    return (byte)(result ? 1 : 0);
}

internal static unsafe bool bgl(CObject5579_130* i, int anlage)
{
	int result;
	
	// bgl through bgq repeat crg through crl, with GetConfigBit in place of cmt, including the
	// shared GetConfigBit(i, 3, 0) == 0 veto.
	if ((GetConfigBit(i, 6, 3) != 0 && GetConfigBit(i, 6, 2) != 0 && GetConfigBit(i, 6, 11) == 0 && GetConfigBit(i, 3, 0) == 0))
		result = 1;
	else
		result = 0;
	
	return result != 0;
}

internal static unsafe bool bgm(CObject5579_130* i, int anlage)
{
	int result;
	
	if ((GetConfigBit(i, 5, 3) != 0 && (GetConfigBit(i, 6, 2) != 0 || GetConfigBit(i, 5, 2) != 0)
	     && (GetConfigBit(i, 5, 11) == 0 && GetConfigBit(i, 3, 0) == 0)))
		result = 1;
	else
		result = 0;
	
	return result != 0;
}

internal static unsafe bool bgn(CObject5579_130* i, int anlage)
{
	int result;
	
	if ((GetConfigBit(i, 7, 3) != 0 && (GetConfigBit(i, 6, 2) != 0 || GetConfigBit(i, 5, 2) != 0)
	     && (GetConfigBit(i, 7, 11) == 0 && GetConfigBit(i, 3, 0) == 0)))
		result = 1;
	else
		result = 0;
	
	return result != 0;
}

internal static unsafe bool bgo(CObject5579_130* i, int anlage)
{
	int result;
	
	if ((GetConfigBit(i, 6, 3) != 0 && GetConfigBit(i, 6, 11) == 0 && GetConfigBit(i, 3, 0) == 0))
		result = 1;
	else
		result = 0;
	
	return result != 0;
}

internal static unsafe bool bgp(CObject5579_130* i, int anlage)
{
	int result;
	
	if ((GetConfigBit(i, 5, 3) != 0 && GetConfigBit(i, 5, 11) == 0 && GetConfigBit(i, 3, 0) == 0))
		result = 1;
	else
		result = 0;
	
	return result != 0;
}

internal static unsafe bool bgq(CObject5579_130* i, int anlage)
{
	int result;
	
	if ((GetConfigBit(i, 7, 3) != 0 && GetConfigBit(i, 7, 11) == 0 && GetConfigBit(i, 3, 0) == 0))
		result = 1;
	else
		result = 0;
	
	return result != 0;
}

/// <summary>
/// Same clearing pass as crr, using bnj and bje on configuration 0 of the block at offset 28. Here
/// bit 17 is cleared when its condition holds, instead of through an early return.
/// </summary>
internal static unsafe void bgw(CObject5579_140* i)
{
	if (bnj(i, 0) != 0)
		bje(i, 0, 1, 0);
	if (bnj(i, 1) != 0)
		bje(i, 0, 2, 0);
	if (bnj(i, 2) != 0)
		bje(i, 0, 3, 0);
	if (bnj(i, 3) != 0)
		bje(i, 0, 4, 0);
	if (bnj(i, 4) != 0)
		bje(i, 0, 5, 0);
	if (bnj(i, 5) != 0)
		bje(i, 0, 6, 0);
	if (bnj(i, 6) != 0)
		bje(i, 0, 8, 0);
	if (bnj(i, 7) != 0)
		bje(i, 0, 9, 0);
	if (bnj(i, 8) != 0)
		bje(i, 0, 10, 0);
	if (bnj(i, 9) != 0)
		bje(i, 0, 11, 0);
	if (bnj(i, 10) != 0)
		bje(i, 0, 12, 0);
	if (bnj(i, 11) != 0)
		bje(i, 0, 13, 0);
	if (bnj(i, 12) != 0 || bja(i, 14, (byte*)i + 46) != 0)
		bje(i, 0, 15, 0);
	if (bnj(i, 13) != 0 || bja(i, 14, (byte*)i + 43) != 0)
		bje(i, 0, 16, 0);
	if (bnj(i, 14) != 0 || bja(i, 16, (byte*)i + 46) != 0 || bja(i, 17, (byte*)i + 46) != 0 || (bja(i, 14, (byte*)i + 40) != 0 && g_intStartZeit_140 == g_intStopZeitt_140) || g_intExtKurzAdap_140 != 0)
		bje(i, 0, 17, 0);
}

/// <summary>
/// Same computation as cuh, shifting the mask left once per loop step. Example: nr 17 gives byte 2,
/// mask 2.
/// </summary>
internal static unsafe int bja(CObject5579_140* i, byte nr, byte* xconf)
{
	byte bitInByte;
	byte byteIndex;
	byte mask;
	bitInByte = (byte)(nr % 8);
	byteIndex = (byte)(nr >> 3);
	mask = 1;
	if (bitInByte > 0)
		do {
			bitInByte = (byte)(bitInByte - 1);
			mask = (byte)(mask << 1);
		} while (bitInByte > 0);
	return (byte)(xconf[byteIndex] & mask) == mask ? 1 : 0;
}

/// <summary>
/// Clears the bit through a pointer to the one byte, keeping the other seven bits.
/// </summary>
internal static unsafe void bjb(CObject5579_140* i, byte nr, byte* xconf)
{
	byte bitInByte;
	byte byteIndex;
	byte mask;
	byte* target;
	bitInByte = (byte)(nr % 8);
	byteIndex = (byte)(nr >> 3);
	mask = 1;
	if (bitInByte > 0)
		do {
			bitInByte = (byte)(bitInByte - 1);
			mask = (byte)(mask << 1);
		} while (bitInByte > 0);
	target = xconf + byteIndex;
	*target = (byte)(~mask & *target);
}

internal static unsafe void bjc(CObject5579_140* i, byte nr, byte* xconf)
{
	byte bitInByte;
	byte byteIndex;
	byte mask;
	bitInByte = (byte)(nr % 8);
	byteIndex = (byte)(nr >> 3);
	mask = 1;
	if (bitInByte > 0)
		do {
			bitInByte = (byte)(bitInByte - 1);
			mask = (byte)(mask << 1);
		} while (bitInByte > 0);
	xconf[byteIndex] = (byte)(xconf[byteIndex] | mask);
}

/// <summary>
/// Each configuration spans 3 bytes (24 bits), starting 4 bytes into the object. Example: nConf 6
/// with nBit 3 tests offset 22, mask 8. An nBit of 24 or more reaches into the next configuration.
/// This reads the block at offset 4, while bje and bjf use the block at offset 28, eight
/// configurations later.
/// </summary>
internal static unsafe int bjd(CObject5579_140* i, int nConf, int nBit)
{
	return bja(i, (byte)nBit, (byte*)i + nConf * 3 + 4);
}

/// <summary>
/// Any nonzero bSet sets the bit and zero clears it, at offset nConf * 3 + 28.
/// </summary>
internal static unsafe void bje(CObject5579_140* i, int nConf, int nBit, int bSet)
{
	if ((bSet) != 0)
		bjc(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
	else
		bjb(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
}

internal static unsafe int bjf(CObject5579_140* i, int nConf, int nBit)
{
	return bja(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
}

/// <summary>
/// bll and blm set, clear and test single bits of the array at raw offset 58, with nBit cast to
/// byte.
/// </summary>
internal static unsafe void bll(CObject5579_140* i, int nBit, int bSet)
{
	if ((bSet) != 0)
		bjc(i, (byte)nBit, (byte*)i + 58);
	else
		bjb(i, (byte)nBit, (byte*)i + 58);
}

internal static unsafe int blm(CObject5579_140* i, int nBit)
{
	return bja(i, (byte)nBit, (byte*)i + 58);
}
}
