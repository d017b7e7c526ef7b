internal unsafe partial class Module1
{
	/// <summary>
	/// Sends dataMngr a fixed sequence of 0/1 entries. The groups are taken in the order 6, 5, 4,
	/// 3, 2, 1 of the bon/bol tests. Each entry is a bvz call, usually followed by bvs(dataMngr,
	/// 1). Most entries are inverted: they are 0 when the tested bits are set and 1 otherwise. Only
	/// the order of calls tells entries apart, so adding, removing or reordering any call changes
	/// the sequence dataMngr receives for everything after it.
	/// </summary>
	internal static void bqa(
		CObject5575_190* i,
		CDataManager* dataMngr)
	{
		int value;
		uint count;
		int step;
		// Only steps 2 and 3 of the seven-step (4, 14) loop assign these. Step 4 compares them, so
		// they must start equal.
		int firstRead = 0;
		int secondRead = 0;
		// Example: if bon(i, 6, 3) and bol(i, 6, 3) both return nonzero, value is 0. If either
		// returns 0, value is 1. The && also means bol is not called when bon returns 0.
		if (bon(i, 6, 3) != 0 && bol(i, 6, 3) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		// A do-while body always runs at least once. With count starting at 2, it re-evaluates the
		// same test with the same arguments and emits two entries.
		count = 2u;
		do {
			if (bon(i, 6, 9) != 0 && bol(i, 6, 9) != 0)
				value = 0;
			else
				value = 1;
			bvz(dataMngr, value);
			bvs(dataMngr, 1);
			count = count - 1u;
		} while (count > 0u);
		// These four entries depend on bon(i, 6, 12) alone, with no bol check. Each is 1 when bon
		// returns 0.
		count = 4u;
		do {
			if (bon(i, 6, 12) == 0)
				value = 1;
			else
				value = 0;
			bvz(dataMngr, value);
			bvs(dataMngr, 1);
			count = count - 1u;
		} while (count > 0u);
		count = 3u;
		do {
			// bon's return value is passed straight to bvz without inversion or clamping. These
			// three entries are therefore the opposite sense of the four before them, and they are
			// not limited to 0 and 1.
			bvz(dataMngr, bon(i, 6, 12));
			bvs(dataMngr, 1);
			count = count - 1u;
		} while (count > 0u);
		if (bon(i, 6, 13) != 0 && bol(i, 6, 13) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 6, 14) != 0 && bol(i, 6, 14) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 6, 17) != 0 && bol(i, 6, 17) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		count = 4u;
		do {
			if (bon(i, 6, 5) != 0 && bol(i, 6, 5) != 0)
				value = 0;
			else
				value = 1;
			bvz(dataMngr, value);
			bvs(dataMngr, 1);
			count = count - 1u;
		} while (count > 0u);
		// This fifth entry for (6, 5) tests bon alone. The four loop entries above it also require
		// bol.
		if (bon(i, 6, 5) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 5, 3) != 0 && bol(i, 5, 3) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		count = 2u;
		do {
			if (bon(i, 5, 9) != 0 && bol(i, 5, 9) != 0)
				value = 0;
			else
				value = 1;
			bvz(dataMngr, value);
			bvs(dataMngr, 1);
			count = count - 1u;
		} while (count > 0u);
		count = 4u;
		do {
			if (bon(i, 5, 12) == 0)
				value = 1;
			else
				value = 0;
			bvz(dataMngr, value);
			bvs(dataMngr, 1);
			count = count - 1u;
		} while (count > 0u);
		count = 3u;
		do {
			bvz(dataMngr, bon(i, 5, 12));
			bvs(dataMngr, 1);
			count = count - 1u;
		} while (count > 0u);
		if (bon(i, 5, 13) != 0 && bol(i, 5, 13) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 5, 14) != 0 && bol(i, 5, 14) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		count = 4u;
		do {
			// Written as == 0, but the result matches the group-6 form: 1 when bon(i, 5, 5)
			// returns 0. Unlike group 6, every (5, 5) entry here skips bol.
			if (bon(i, 5, 5) == 0)
				value = 1;
			else
				value = 0;
			bvz(dataMngr, value);
			bvs(dataMngr, 1);
			count = count - 1u;
		} while (count > 0u);
		if (bon(i, 5, 5) == 0)
			value = 1;
		else
			value = 0;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 4, 3) != 0 && bol(i, 4, 3) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 4, 4) != 0 && bol(i, 4, 4) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 4, 6) != 0 && bol(i, 4, 6) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		// The (4, 6) test is emitted twice by two separate identical blocks. The same is true for
		// (4, 8) below.
		if (bon(i, 4, 6) != 0 && bol(i, 4, 6) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 4, 8) != 0 && bol(i, 4, 8) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 4, 8) != 0 && bol(i, 4, 8) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 4, 9) != 0 && bol(i, 4, 9) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		count = 4u;
		do {
			// The short at byte offset 62 of *i is passed to brk. Here the four entries need
			// bon(i, 4, 12) set and brk true to be 0. The next three need bon(i, 4, 12) clear and
			// brk true.
			if (bon(i, 4, 12) != 0 && brk(i, *(short*)((byte*)i + 62)))
				value = 0;
			else
				value = 1;
			bvz(dataMngr, value);
			bvs(dataMngr, 1);
			count = count - 1u;
		} while (count > 0u);
		count = 3u;
		do {
			if (bon(i, 4, 12) == 0 && brk(i, *(short*)((byte*)i + 62)))
				value = 0;
			else
				value = 1;
			bvz(dataMngr, value);
			bvs(dataMngr, 1);
			count = count - 1u;
		} while (count > 0u);
		if (bon(i, 4, 13) != 0 && bol(i, 4, 13) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		// Seven entries for bon(i, 4, 14), selected by step. Steps 0, 1 and 6 use the plain
		// inverted form. Steps 2 and 3 also record a bvu result. Step 4 compares those two
		// results, and step 5 adds brd or brh.
		step = 0;
		do
			switch (step)
			{
			case 0:
			case 1:
			case 6:
				if (bon(i, 4, 14) == 0)
					value = 1;
				else
					value = 0;
				bvz(dataMngr, value);
				bvs(dataMngr, 1);
				break;
			case 2:
				if (bon(i, 4, 14) == 0)
					value = 1;
				else
					value = 0;
				bvz(dataMngr, value);
				// Steps 2 and 3 call bvu where the other steps call bvs(dataMngr, 1). These two
				// entries therefore have no bvs call after them.
				firstRead = bvu(dataMngr);
				break;
			case 3:
				if (bon(i, 4, 14) == 0)
					value = 1;
				else
					value = 0;
				bvz(dataMngr, value);
				secondRead = bvu(dataMngr);
				break;
			case 4:
				// Example: if both bvu calls returned 7 and bon(i, 4, 14) is nonzero, value is 0.
				// Different results, or a zero bon, give 1.
				if (firstRead == secondRead && bon(i, 4, 14) != 0)
					value = 0;
				else
					value = 1;
				bvz(dataMngr, value);
				bvs(dataMngr, 1);
				break;
			case 5:
			{
				// This step reads the short at offset 60, while the brk and brg checks nearby use
				// offset 62.
				int anlage = *(short*)((byte*)i + 60);
				// brd is only called when bon(i, 4, 14) is nonzero, and brh only when brd returns
				// false. brd first calls SetzeAnlagenFunktionsweise with bon(i, 3, 18).
				if (bon(i, 4, 14) != 0 && (brd(i, anlage) || brh(i, anlage)))
					value = 0;
				else
					value = 1;
				bvz(dataMngr, value);
				bvs(dataMngr, 1);
				break;
			}
			}
		while (++step < 7);
		step = 0;
		do
			switch (step)
			{
			case 1:
			case 3:
				// Steps 1 and 3 of the five also require bon(i, 8, 2) to return 0. Steps 0, 2 and
				// 4 use the default branch and test only (3, 4).
				if (bon(i, 3, 4) != 0 && bol(i, 3, 4) != 0 && bon(i, 8, 2) == 0)
					value = 0;
				else
					value = 1;
				bvz(dataMngr, value);
				bvs(dataMngr, 1);
				break;
			default:
				if (bon(i, 3, 4) != 0 && bol(i, 3, 4) != 0)
					value = 0;
				else
					value = 1;
				bvz(dataMngr, value);
				bvs(dataMngr, 1);
				break;
			}
		while (++step < 5);
		// Each of these two entries needs its own bit set and the other bit clear. If bon(i, 3, 5)
		// and bon(i, 3, 6) are both nonzero, both entries are 1.
		if (bon(i, 3, 5) != 0 && bon(i, 3, 6) == 0 && bol(i, 3, 5) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 3, 6) != 0 && bon(i, 3, 5) == 0 && bol(i, 3, 6) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		step = 0;
		do
			switch (step)
			{
			case 1:
			case 2:
				// Of the four steps, only steps 1 and 2 add brg on the offset-62 short. A false
				// brg turns those entries to 1 even when bon and bol are set.
				if (bon(i, 3, 10) != 0 && bol(i, 3, 10) != 0 && brg(i, *(short*)((byte*)i + 62)))
					value = 0;
				else
					value = 1;
				bvz(dataMngr, value);
				bvs(dataMngr, 1);
				break;
			default:
				if (bon(i, 3, 10) != 0 && bol(i, 3, 10) != 0)
					value = 0;
				else
					value = 1;
				bvz(dataMngr, value);
				bvs(dataMngr, 1);
				break;
			}
		while (++step < 4);
		step = 0;
		do
			switch (step)
			{
			case 3:
			case 4:
				// Here it is steps 3 and 4 of six that add brg. Steps 0, 1, 2 and 5 test only (3,
				// 11).
				if (bon(i, 3, 11) != 0 && bol(i, 3, 11) != 0 && brg(i, *(short*)((byte*)i + 62)))
					value = 0;
				else
					value = 1;
				bvz(dataMngr, value);
				bvs(dataMngr, 1);
				break;
			default:
				if (bon(i, 3, 11) != 0 && bol(i, 3, 11) != 0)
					value = 0;
				else
					value = 1;
				bvz(dataMngr, value);
				bvs(dataMngr, 1);
				break;
			}
		while (++step < 6);
		// This bvs(dataMngr, 1) has no bvz before it, so it sits between the (3, 11) block and the
		// (3, 12) entry without a value from this method.
		bvs(dataMngr, 1);
		if (bon(i, 3, 12) == 0)
			value = 1;
		else
			value = 0;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		count = 2u;
		do {
			if (bon(i, 3, 19) == 0)
				value = 1;
			else
				value = 0;
			bvz(dataMngr, value);
			bvs(dataMngr, 1);
			count = count - 1u;
		} while (count > 0u);
		step = 0;
		do
			switch (step)
			{
			case 1:
			case 2:
				// Same shape as the (3, 10) block, but brg receives the offset-60 short instead of
				// offset 62.
				if (bon(i, 3, 13) != 0 && bol(i, 3, 13) != 0 && brg(i, *(short*)((byte*)i + 60)))
					value = 0;
				else
					value = 1;
				bvz(dataMngr, value);
				bvs(dataMngr, 1);
				break;
			default:
				if (bon(i, 3, 13) != 0 && bol(i, 3, 13) != 0)
					value = 0;
				else
					value = 1;
				bvz(dataMngr, value);
				bvs(dataMngr, 1);
				break;
			}
		while (++step < 4);
		count = 2u;
		do {
			if (bon(i, 3, 23) != 0 && bol(i, 3, 23) != 0)
				value = 0;
			else
				value = 1;
			bvz(dataMngr, value);
			bvs(dataMngr, 1);
			count = count - 1u;
		} while (count > 0u);
		if (bon(i, 3, 7) != 0 && bol(i, 3, 7) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 3, 15) != 0 && bol(i, 3, 15) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		// Nine identical entries follow from one bon(i, 2, 10) test each, with no bol check.
		count = 9u;
		do {
			if (bon(i, 2, 10) != 0)
				value = 0;
			else
				value = 1;
			bvz(dataMngr, value);
			bvs(dataMngr, 1);
			count = count - 1u;
		} while (count > 0u);
		step = 0;
		do
			switch (step)
			{
			case 1:
			case 2:
				// Steps 1 and 2 need both bon(i, 2, 11) and brg to give 0. Steps 0 and 3 are 0
				// whenever bon returns nonzero.
				if (bon(i, 2, 11) != 0 && brg(i, *(short*)((byte*)i + 62)))
					value = 0;
				else
					value = 1;
				bvz(dataMngr, value);
				bvs(dataMngr, 1);
				break;
			default:
				if (bon(i, 2, 11) == 0)
					value = 1;
				else
					value = 0;
				bvz(dataMngr, value);
				bvs(dataMngr, 1);
				break;
			}
		while (++step < 4);
		step = 0;
		do
			switch (step)
			{
			case 1:
			case 2:
				if (bon(i, 2, 12) != 0 && brg(i, *(short*)((byte*)i + 62)))
					value = 0;
				else
					value = 1;
				bvz(dataMngr, value);
				bvs(dataMngr, 1);
				break;
			default:
				if (bon(i, 2, 12) == 0)
					value = 1;
				else
					value = 0;
				bvz(dataMngr, value);
				bvs(dataMngr, 1);
				break;
			}
		while (++step < 4);
		// From here on, group 1 uses the plain bon-and-bol form for each listed index. Index 20 is
		// emitted twice, and index 19 comes after 21 and 22.
		if (bon(i, 1, 1) != 0 && bol(i, 1, 1) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 1, 3) != 0 && bol(i, 1, 3) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 1, 4) != 0 && bol(i, 1, 4) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 1, 6) != 0 && bol(i, 1, 6) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 1, 7) != 0 && bol(i, 1, 7) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 1, 8) != 0 && bol(i, 1, 8) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 1, 9) != 0 && bol(i, 1, 9) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 1, 10) != 0 && bol(i, 1, 10) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 1, 11) != 0 && bol(i, 1, 11) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 1, 13) != 0 && bol(i, 1, 13) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 1, 14) != 0 && bol(i, 1, 14) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 1, 15) != 0 && bol(i, 1, 15) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		count = 2u;
		do {
			if (bon(i, 1, 20) != 0 && bol(i, 1, 20) != 0)
				value = 0;
			else
				value = 1;
			bvz(dataMngr, value);
			bvs(dataMngr, 1);
			count = count - 1u;
		} while (count > 0u);
		if (bon(i, 1, 21) != 0 && bol(i, 1, 21) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 1, 22) != 0 && bol(i, 1, 22) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		if (bon(i, 1, 19) != 0 && bol(i, 1, 19) != 0)
			value = 0;
		else
			value = 1;
		bvz(dataMngr, value);
		bvs(dataMngr, 1);
		// Twenty-one entries that are always 0 whatever *i holds. Two bvs calls without bvz follow
		// them.
		count = 21u;
		do {
			bvz(dataMngr, 0);
			bvs(dataMngr, 1);
			count = count - 1u;
		} while (count > 0u);
		bvs(dataMngr, 1);
		bvs(dataMngr, 1);
	}

	/// <summary>
	/// Reads 33 values with bvu and hands them to SetVisibility for anlage 1 to 33 in ascending
	/// order. bqc covers the same range, and each Set/Get pair below uses a matching count: 33, 31,
	/// 12, 2 and 12.
	/// </summary>
	internal static void bqb(
		CObject5575_190* i,
		CDataManager* dataMngr)
	{
		int anlage = 1;
		do
		{
			SetVisibility(i, anlage, bvu(dataMngr));
			anlage++;
		}
		while (anlage <= 33);
	}

	/// <summary>
	/// The write side of bqb. Each GetVisibility result goes to bwa, followed by bvs(dataMngr, 1).
	/// The reading methods call no bvs between values.
	/// </summary>
	internal static void bqc(
		CObject5575_190* i,
		CDataManager* dataMngr)
	{
		int anlage = 1;
		do
		{
			bwa(dataMngr, GetVisibility(i, anlage));
			bvs(dataMngr, 1);
			anlage++;
		}
		while (anlage <= 33);
	}

	/// <summary>
	/// Same pattern as bqb, over anlage 1 to 31, using SetVarSymInFilter. bqe writes the same
	/// range.
	/// </summary>
	internal static void bqd(
		CObject5575_190* i,
		CDataManager* dataMngr)
	{
		int anlage = 1;
		do
		{
			SetVarSymInFilter(i, anlage, bvu(dataMngr));
			anlage++;
		}
		while (anlage <= 31);
	}

	internal static void bqe(
		CObject5575_190* i,
		CDataManager* dataMngr)
	{
		int anlage = 1;
		do
		{
			bwa(dataMngr, GetVarSymInFilter(i, anlage));
			bvs(dataMngr, 1);
			anlage++;
		}
		while (anlage <= 31);
	}

	/// <summary>
	/// Reads 12 values, for anlage 1 to 12, into SetModInFilter. bqg mirrors this loop.
	/// </summary>
	internal static void bqf(
		CObject5575_190* i,
		CDataManager* dataMngr)
	{
		int anlage = 1;
		do
		{
			SetModInFilter(i, anlage, bvu(dataMngr));
			anlage++;
		}
		while (anlage <= 12);
	}

	internal static void bqg(
		CObject5575_190* i,
		CDataManager* dataMngr)
	{
		int anlage = 1;
		do
		{
			bwa(dataMngr, GetModInFilter(i, anlage));
			bvs(dataMngr, 1);
			anlage++;
		}
		while (anlage <= 12);
	}

	/// <summary>
	/// Only two iterations, anlage 1 and 2. Because this is a do-while, the body would still run
	/// once if the limit were below 1.
	/// </summary>
	internal static void bqh(
		CObject5575_190* i,
		CDataManager* dataMngr)
	{
		int anlage = 1;
		do
		{
			SetPEDInFilter(i, anlage, bvu(dataMngr));
			anlage++;
		}
		while (anlage <= 2);
	}

	internal static void bqi(
		CObject5575_190* i,
		CDataManager* dataMngr)
	{
		int anlage = 1;
		do
		{
			bwa(dataMngr, GetPEDInFilter(i, anlage));
			bvs(dataMngr, 1);
			anlage++;
		}
		while (anlage <= 2);
	}

	/// <summary>
	/// Twelve values for SetPEDByDefault, mirrored by bqk over the same range.
	/// </summary>
	internal static void bqj(
		CObject5575_190* i,
		CDataManager* dataMngr)
	{
		int anlage = 1;
		do
		{
			SetPEDByDefault(i, anlage, bvu(dataMngr));
			anlage++;
		}
		while (anlage <= 12);
	}

	internal static void bqk(
		CObject5575_190* i,
		CDataManager* dataMngr)
	{
		int anlage = 1;
		do
		{
			bwa(dataMngr, GetPEDByDefault(i, anlage));
			bvs(dataMngr, 1);
			anlage++;
		}
		while (anlage <= 12);
	}

	/// <summary>
	/// Writes three flags derived from bon(i, 6, 3), bon(i, 6, 2) and the short at offset 64.
	/// Example: with bon(i, 6, 2) nonzero and the short equal to 3, all three are 1. With the short
	/// equal to 2, they are 1, 1 and 0. With bon(i, 6, 2) zero, the last two are 0 whatever the
	/// short holds.
	/// </summary>
	internal static void bql(
		CObject5575_190* i,
		CDataManager* dataMngr)
	{
		int aktiv;
		int modus;
		int modus3;
		if (bon(i, 6, 3) == 0 && bon(i, 6, 2) == 0)
			aktiv = 0;
		else
			aktiv = 1;
		bwa(dataMngr, aktiv);
		bvs(dataMngr, 1);
		if (bon(i, 6, 2) != 0)
		{
			short t = *(short*)((byte*)i + 64);
			if (t == 2 || t == 3)
				modus = 1;
			else
				modus = 0;
		}
		else
			modus = 0;
		bwa(dataMngr, modus);
		bvs(dataMngr, 1);
		if (bon(i, 6, 2) != 0 && *(short*)((byte*)i + 64) == 3)
			modus3 = 1;
		else
			modus3 = 0;
		bwa(dataMngr, modus3);
		bvs(dataMngr, 1);
	}

	/// <summary>
	/// Writes bri results for indexes in a fixed, unsorted order, with four literal 0 entries mixed
	/// in. Indexes 6, 7, 10, 11 and 16 are written twice.
	/// </summary>
	internal static void bqm(
		CObject5575_190* i,
		CDataManager* dataMngr)
	{
		int value;
		byte zusatz;
		int solar;
		value = bri(i, 0);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		value = bri(i, 1);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		bwa(dataMngr, 0);
		bvs(dataMngr, 1);
		value = bri(i, 6);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		value = bri(i, 7);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		value = bri(i, 8);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		value = bri(i, 9);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		value = bri(i, 10);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		value = bri(i, 11);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		value = bri(i, 16);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		value = bri(i, 4);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		value = bri(i, 5);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		value = bri(i, 15);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		value = bri(i, 12);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		value = bri(i, 13);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		bwa(dataMngr, 0);
		bvs(dataMngr, 1);
		value = bri(i, 2);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		zusatz = bri(i, 3);
		// solar is 1 only when bri(i, 14) is nonzero and bqx is true for the offset-62 short.
		// Example: zusatz 0, bri(i, 14) 1 and bqx true give value 1; zusatz 0 with bri(i, 14) 0
		// gives 0, and bqx is not called.
		if (bri(i, 14) != 0 && bqx(i, *(short*)((byte*)i + 62)))
			solar = 1;
		else
			solar = 0;
		if (zusatz == 0 && solar == 0)
			value = 0;
		else
			value = 1;
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		if (bri(i, 14) != 0)
			bqx(i, *(short*)((byte*)i + 62));
		bwa(dataMngr, 0);
		bvs(dataMngr, 1);
		value = bri(i, 6);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		value = bri(i, 7);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		bwa(dataMngr, 0);
		bvs(dataMngr, 1);
		value = bri(i, 10);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		value = bri(i, 11);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
		value = bri(i, 16);
		bwa(dataMngr, value);
		bvs(dataMngr, 1);
	}

	/// <summary>
	/// Calls bqp with the offset-62 short, then emits four blocks of two passes each. The ints at
	/// offsets 84, 88, 92 and 96 are read after that call and gate the bwa writes. bon(i, 6, 5) and
	/// bon(i, 5, 5) are each read once, before their blocks.
	/// </summary>
	internal static void bqn(
		CObject5575_190* i,
		CDataManager* dataMngr)
	{
		bqp(i, *(short*)((byte*)i + 62));
		int hydrBal4WE = bon(i, 6, 5);
		uint count1 = 2u;
		do
		{
			// When the int at offset 84 is 0, both bwa calls are skipped, but both bvs calls still
			// run. Each pass therefore makes two bvs calls either way. Example: a nonzero int with
			// hydrBal4WE equal to 1 writes 0, then 1, on each pass.
			if (*(int*)((byte*)i + 84) != 0)
				bwa(dataMngr, hydrBal4WE == 0 ? 1 : 0);
			bvs(dataMngr, 1);
			if (*(int*)((byte*)i + 84) != 0)
				bwa(dataMngr, hydrBal4WE);
			bvs(dataMngr, 1);
			count1--;
		}
		while (count1 > 0u);
		uint count2 = 2u;
		do
		{
			if (*(int*)((byte*)i + 88) != 0)
				bwa(dataMngr, hydrBal4WE == 0 ? 1 : 0);
			bvs(dataMngr, 1);
			if (*(int*)((byte*)i + 88) != 0)
				bwa(dataMngr, hydrBal4WE);
			bvs(dataMngr, 1);
			count2--;
		}
		while (count2 > 0u);
		// The last two blocks repeat the pattern with bon(i, 5, 5), gated by the ints at offsets
		// 92 and 96.
		int hydrBal4Rad = bon(i, 5, 5);
		uint count3 = 2u;
		do
		{
			if (*(int*)((byte*)i + 92) != 0)
				bwa(dataMngr, hydrBal4Rad == 0 ? 1 : 0);
			bvs(dataMngr, 1);
			if (*(int*)((byte*)i + 92) != 0)
				bwa(dataMngr, hydrBal4Rad);
			bvs(dataMngr, 1);
			count3--;
		}
		while (count3 > 0u);
		uint count4 = 2u;
		do
		{
			if (*(int*)((byte*)i + 96) != 0)
				bwa(dataMngr, hydrBal4Rad == 0 ? 1 : 0);
			bvs(dataMngr, 1);
			if (*(int*)((byte*)i + 96) != 0)
				bwa(dataMngr, hydrBal4Rad);
			bvs(dataMngr, 1);
			count4--;
		}
		while (count4 > 0u);
	}

	/// <summary>
	/// Calls bqp first, then writes ints read from *i. Offsets 84, 92 and 100 are written twice,
	/// followed by bvs(dataMngr, 3) and then bvs(dataMngr, 5). The last group is 116, 92, 100 and
	/// 104.
	/// </summary>
	internal static void bqo(
		CObject5575_190* i,
		CDataManager* dataMngr)
	{
		bqp(i, *(short*)((byte*)i + 62));
		bwa(dataMngr, *(int*)((byte*)i + 84));
		bvs(dataMngr, 1);
		bwa(dataMngr, *(int*)((byte*)i + 92));
		bvs(dataMngr, 1);
		bwa(dataMngr, *(int*)((byte*)i + 100));
		bvs(dataMngr, 1);
		bvs(dataMngr, 3);
		bwa(dataMngr, *(int*)((byte*)i + 84));
		bvs(dataMngr, 1);
		bwa(dataMngr, *(int*)((byte*)i + 92));
		bvs(dataMngr, 1);
		bwa(dataMngr, *(int*)((byte*)i + 100));
		bvs(dataMngr, 1);
		bvs(dataMngr, 5);
		bwa(dataMngr, *(int*)((byte*)i + 116));
		bvs(dataMngr, 1);
		bwa(dataMngr, *(int*)((byte*)i + 92));
		bvs(dataMngr, 1);
		bwa(dataMngr, *(int*)((byte*)i + 100));
		bvs(dataMngr, 1);
		bwa(dataMngr, *(int*)((byte*)i + 104));
		bvs(dataMngr, 1);
	}

	/// <summary>
	/// Each wrapper from here to brf calls SetzeAnlagenFunktionsweise(anlage, bon(i, 3, 18))
	/// immediately before its own query. Every result is therefore preceded by that call with the
	/// current bon(i, 3, 18). A new wrapper should keep the same order.
	/// </summary>
	internal static bool bqq(
		CObject5575_190* i,
		int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, bon(i, 3, 18));
		return mitHK1(anlage);
	}

	internal static bool bqr(
		CObject5575_190* i,
		int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, bon(i, 3, 18));
		return mitHK2(anlage);
	}

	internal static bool bqs(
		CObject5575_190* i,
		int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, bon(i, 3, 18));
		return mitWW(anlage);
	}

	internal static bool bqt(
		CObject5575_190* i,
		int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, bon(i, 3, 18));
		return mitTauscher(anlage);
	}

	internal static bool bqu(
		CObject5575_190* i,
		int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, bon(i, 3, 18));
		return mitWWmitMischer(anlage);
	}

	internal static bool bqv(
		CObject5575_190* i,
		int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, bon(i, 3, 18));
		return mitUmschaltVentil(anlage);
	}

	/// <summary>
	/// bqm uses this result to decide its solar flag, together with bri(i, 14).
	/// </summary>
	internal static bool bqx(
		CObject5575_190* i,
		int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, bon(i, 3, 18));
		return mitSolarKreis(anlage);
	}

	internal static bool bqy(
		CObject5575_190* i,
		int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, bon(i, 3, 18));
		return HK1regeltNurBedarf(anlage);
	}

	internal static bool bqz(
		CObject5575_190* i,
		int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, bon(i, 3, 18));
		return HK1UPGlobal(anlage);
	}

	internal static bool bra(
		CObject5575_190* i,
		int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, bon(i, 3, 18));
		return HK2BedarfAnHK1(anlage);
	}

	internal static bool brb(
		CObject5575_190* i,
		int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, bon(i, 3, 18));
		return WWBedarfAnHK1(anlage);
	}

	internal static bool brc(
		CObject5575_190* i,
		int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, bon(i, 3, 18));
		return HK1undWWimWechsel(anlage);
	}

	/// <summary>
	/// bqa's (4, 14) step 5 reaches this only when bon(i, 4, 14) is nonzero.
	/// </summary>
	internal static bool brd(
		CObject5575_190* i,
		int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, bon(i, 3, 18));
		return WWMischerRegeltSF1direct(anlage);
	}

	internal static bool bre(
		CObject5575_190* i,
		int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, bon(i, 3, 18));
		return ZPueberTauscherMoeglich(anlage);
	}

	internal static bool brf(
		CObject5575_190* i,
		int anlage)
	{
		SetzeAnlagenFunktionsweise(anlage, bon(i, 3, 18));
		return WWAutarkWirktAufHK1(anlage);
	}
}
