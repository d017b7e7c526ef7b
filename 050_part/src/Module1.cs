/*
 * Static helpers that work on raw pointers to MFC-style native objects, reading and writing their
 * fields at fixed byte offsets. Most of the code handles a CContainer record. It maps a shape code
 * to a signed marker at offset 56 and back, and converts between the fill level at offset 32 and
 * the fill volume at offset 40, either by interpolating a 16-pair table at offset 104 or by
 * bisecting over awf. It also solves for the diameter at offset 16 that yields the volume at
 * offset 24, and moves the fields to and from a CDataManager in a fixed order that axc and axd
 * share. Several routines set the int at offset 72 to 2 around a call to awe and then restore it,
 * so the caller's value survives. The remaining helpers rotate points and pick scale values for
 * CContainerWnd, and thinly wrap GDI, window, allocation and critical-section calls.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal unsafe static void att()
	{
		_atexit_m((delegate*<void>)&atu);
	}

	/// <summary>
	/// Exchanges control 7020 with the text field that starts 128 bytes into the dialog object.
	/// </summary>
	internal unsafe static void aty(CAbgleichDlg* dialog, CDataExchange* pDX)
	{
		DDX_Text(pDX, 7020, (ATL.aj*)((byte*)dialog + 128));
	}

	internal unsafe static AFX_MSGMAP* atz(CAbgleichDlg* dialog)
	{
		return aua();
	}

	/// <summary>
	/// Both list overloads reinterpret their argument as a CObList and forward it to bpi.
	/// </summary>
	internal unsafe static void aue(ak* list)
	{
		bpi((CObList*)list);
	}

	internal unsafe static void auf(al* list)
	{
		bpi((CObList*)list);
	}

	/// <summary>
	/// Narrows nIDTemplate to 16 bits before calling the ushort overload, so 65536 would arrive as
	/// 0.
	/// </summary>
	internal unsafe static int aul(CDialog* dialog, uint nIDTemplate, CWnd* pParentWnd)
	{
		return aul(dialog, (ushort)nIDTemplate, pParentWnd);
	}

	/// <summary>
	/// aum and aun pass the handle stored 32 bytes into the CWnd to EnableWindow, with 1 to enable
	/// and 0 to disable.
	/// </summary>
	internal unsafe static void aum(CWnd* window)
	{
		EnableWindow(*(int*)((byte*)window + 32), 1);
	}

	internal unsafe static void aun(CWnd* window)
	{
		EnableWindow(*(int*)((byte*)window + 32), 0);
	}

	/// <summary>
	/// auo, aup, auq and aur have empty bodies, so calls to them have no effect.
	/// </summary>
	internal unsafe static void auo(CObject* obj, CDumpContext* dc)
	{
	}

	internal unsafe static void aup(CObject* obj)
	{
	}

	internal unsafe static void auq(CObject* obj, CArchive* ar)
	{
	}

	/// <summary>
	/// Reads the application pointer stored 4 bytes into the state returned by AfxGetModuleState.
	/// </summary>
	internal unsafe static CWinApp* AfxGetApp()
	{
		return *(CWinApp**)((byte*)AfxGetModuleState() + 4);
	}

	internal unsafe static void aur(CWnd* window, CDataExchange* pDX)
	{
	}

	internal unsafe static void* aus(uint nSize)
	{
		return @new(nSize);
	}

	internal unsafe static void aut(void* p)
	{
		delete(p);
	}

	internal unsafe static CObject* auu()
	{
		CCommunicationGroup* memory = (CCommunicationGroup*)@new(148u);
		bool constructed = false;
		CCommunicationGroup* group;
		try
		{
			group = memory != null ? auz(memory) : null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)&aut, (void*)memory);
			}
		}
		return (CObject*)group;
	}

	internal unsafe static CRuntimeClass* auv()
	{
		return bqa();
	}

	internal unsafe static void auy()
	{
		AfxClassInit(auw());
	}

	/// <summary>
	/// Returns 1 without reading any argument.
	/// </summary>
	internal unsafe static int avd(CSyncObject* syncObject, int value, int* handle)
	{
		return 1;
	}

	/// <summary>
	/// Initializes the critical section embedded 8 bytes into the object. A structured exception
	/// with the no-memory status becomes a return of 0, and other exceptions are not caught.
	/// </summary>
	internal unsafe static int ave(CCriticalSection* criticalSection)
	{
		const int statusNoMemory = -1073741801;
		try
		{
			InitializeCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)criticalSection + 8));
		}
		catch when (Marshal.GetExceptionCode() == statusNoMemory)
		{
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Enters the same embedded section; the no-memory status is rethrown through
	/// AfxThrowMemoryException, otherwise 1 is returned.
	/// </summary>
	internal unsafe static int avh(CCriticalSection* criticalSection)
	{
		const int statusNoMemory = -1073741801;
		try
		{
			EnterCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)criticalSection + 8));
		}
		catch when (Marshal.GetExceptionCode() == statusNoMemory)
		{
			AfxThrowMemoryException();
		}
		return 1;
	}

	/// <summary>
	/// dwTimeout is ignored, so this overload always waits without a limit.
	/// </summary>
	internal unsafe static int avh(CCriticalSection* criticalSection, uint dwTimeout)
	{
		return avh(criticalSection);
	}

	/// <summary>
	/// Leaves the section entered through avh and returns 1 unconditionally.
	/// </summary>
	internal unsafe static int avi(CCriticalSection* criticalSection)
	{
		LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)criticalSection + 8));
		return 1;
	}

	/// <summary>
	/// Same allocate-then-construct pattern as auu, with 56 bytes and avo as the constructor.
	/// </summary>
	internal unsafe static CObject* avj()
	{
		CCommunicationItem* memory = (CCommunicationItem*)@new(56u);
		bool constructed = false;
		CCommunicationItem* item;
		try
		{
			item = memory != null ? avo(memory) : null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)&aut, (void*)memory);
			}
		}
		return (CObject*)item;
	}

	internal unsafe static CRuntimeClass* avk()
	{
		return bqa();
	}

	internal unsafe static void avn()
	{
		AfxClassInit(avl());
	}

	/// <summary>
	/// Tests only bit 0, e.g. status 3 gives true and 2 gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool avv(CCommunicationWrapper* wrapper, byte a_nStatus)
	{
		return (a_nStatus & 1) != 0;
	}

	/// <summary>
	/// Returns 0 when the mode byte at offset 9 is 0. Otherwise it returns zero minus sqrt((zero −
	/// axis)² − (d/2 − axis)²), using offsets 88, 80 and 16. With axe's defaults (d 2, zero 1.6,
	/// axis 0.308) that is 1.6 − sqrt(1.669 − 0.479) ≈ 0.509.
	/// </summary>
	internal unsafe static double avz(CContainer* container)
	{
		byte* bytes = (byte*)container;
		double result;
		if (*(bytes + 9) == 0)
		{
			result = 0.0;
		}
		else
		{
			double zero = *(double*)(bytes + 88);
			double axis = *(double*)(bytes + 80);
			double slant = zero - axis;
			double halfWidth = *(double*)(bytes + 16) * 0.5 - axis;
			result = zero - Math.Sqrt(slant * slant - halfWidth * halfWidth);
		}
		return result;
	}

	/// <summary>
	/// Maps the shape byte at offset 8 to the marker stored at offset 56: 0→90, 1→0, 3→−1, 4→100,
	/// and any unknown code →0. Shape 2 keeps whatever marker is already stored, which is why awp
	/// maps every unlisted marker back to shape 2.
	/// </summary>
	internal unsafe static sbyte awb(CContainer* container)
	{
		byte shape = *((byte*)container + 8);
		sbyte result;
		if (shape == 0)
		{
			result = 90;
		}
		else if (shape == 1)
		{
			result = 0;
		}
		else if (shape == 2)
		{
			result = *(sbyte*)((byte*)container + 56);
		}
		else if (shape == 3)
		{
			result = -1;
		}
		else if (shape != 4)
		{
			result = 0;
		}
		else
		{
			result = 100;
		}
		return result;
	}

	/// <summary>
	/// Bisects a level in [0, awa] until awf at that level matches volume. The search lowers upper
	/// whenever awf overshoots, so it relies on awf growing with the level.
	/// </summary>
	internal unsafe static double awg(CContainer* container, double volume)
	{
		double upper = awa(container);
		double lower = 0.0;
		double minVolume = awf(container, 0.0);
		double maxVolume = awf(container, upper);
		double result;
		// Targets outside [awf(0), awf(awa)] return 0 instead of a level.
		if (minVolume > volume || maxVolume < volume)
		{
			result = 0.0;
		}
		else
		{
			double current = volume;
			double previous;
			double level;
			// Stops when awf's result is unchanged between passes or within 1e-7 of the target,
			// and returns the last midpoint.
			do
			{
				previous = current;
				level = (lower + upper) * 0.5;
				current = awf(container, level);
				if (current > volume)
				{
					upper = level;
				}
				else
				{
					lower = level;
				}
			}
			while (current != previous && Math.Abs(volume - current) > 1E-07);
			result = level;
		}
		return result;
	}

	/// <summary>
	/// Bisects the diameter at offset 16 inside [0, 30] until awe reproduces the volume stored at
	/// offset 24. On each pass it rederives zero (88) and axis (80) from the candidate diameter, so
	/// the final fields stay consistent with each other. It always returns 1.
	/// </summary>
	internal unsafe static int awh(CContainer* container)
	{
		byte* bytes = (byte*)container;
		double volume = *(double*)(bytes + 24);
		double initialZero = *(double*)(bytes + 88);
		double lower = 0.0;
		double upper = 30.0;
		double previous;
		do
		{
			previous = volume;
			double diameter = (upper + lower) * 0.5;
			*(double*)(bytes + 16) = diameter;
			byte mode = *(bytes + 9);
			if (mode == 1)
			{
				*(double*)(bytes + 88) = diameter;
				*(double*)(bytes + 80) = diameter * 0.1;
			}
			else if (mode == 2)
			{
				*(double*)(bytes + 88) = diameter * 0.8;
				*(double*)(bytes + 80) = diameter * 0.154;
			}
			else
			{
				// For other modes zero becomes max(initialZero, d/2); initialZero is the value
				// captured before the loop, not the previous pass's result.
				double half = diameter * 0.5;
				double zero;
				if (initialZero > half)
				{
					zero = initialZero;
				}
				else
				{
					zero = half;
				}
				*(double*)(bytes + 88) = zero;
			}
			// awe is evaluated with offset 72 forced to 2, and the caller's value is restored
			// right after.
			int fillMode = *(int*)(bytes + 72);
			*(int*)(bytes + 72) = 2;
			volume = awe(container);
			*(int*)(bytes + 72) = fillMode;
			// A negative result is treated like an overshoot and shrinks the interval from above.
			if (volume > *(double*)(bytes + 24) || volume < 0.0)
			{
				upper = *(double*)(bytes + 16);
			}
			else
			{
				lower = *(double*)(bytes + 16);
			}
		}
		while (volume != previous && Math.Abs(volume - *(double*)(bytes + 24)) > 1E-07);
		return 1;
	}

	/// <summary>
	/// When axj sees marker −1, the current value at 72 is saved to 76 and 72 is forced to 1.
	/// Otherwise 72 is restored from 76. axj reads the marker before it is rewritten from awb
	/// below, so the decision uses the previous marker.
	/// </summary>
	internal unsafe static void awk(CContainer* container)
	{
		byte* bytes = (byte*)container;
		int* fillMode = (int*)(bytes + 72);
		int* storedMode = (int*)(bytes + 76);
		if (axj(container))
		{
			*storedMode = *fillMode;
			*fillMode = 1;
		}
		else
		{
			*fillMode = *storedMode;
		}
		*(sbyte*)(bytes + 56) = awb(container);
		// A saved value of 0 solves for the diameter with awh; any other value recomputes the
		// volume at 24 with 72 temporarily set to 2.
		if (*storedMode == 0)
		{
			awh(container);
		}
		else
		{
			int savedMode = *fillMode;
			*fillMode = 2;
			*(double*)(bytes + 24) = awe(container);
			*fillMode = savedMode;
		}
	}

	/// <summary>
	/// If offset 72 is not 2, the diameter is solved with awh. Otherwise zero and axis are
	/// rederived from the existing diameter. Both paths then refresh offset 48 from awd and the
	/// volume from awe.
	/// </summary>
	internal unsafe static void awl(CContainer* container)
	{
		byte* bytes = (byte*)container;
		if (*(int*)(bytes + 72) != 2)
		{
			awh(container);
		}
		else
		{
			byte mode = *(bytes + 9);
			double diameter = *(double*)(bytes + 16);
			// Mode 0 clears zero and axis. Mode 1 sets zero = d and axis = 0.1d. Mode 2 sets zero
			// = 0.8d and axis = 0.154d. Mode 4 sets zero = max(zero, d/2) and clears axis. Any
			// other mode only raises zero to at least d/2.
			switch (mode)
			{
			default:
			{
				double half = diameter * 0.5;
				double zero;
				if (*(double*)(bytes + 88) > half)
				{
					zero = *(double*)(bytes + 88);
				}
				else
				{
					zero = half;
				}
				*(double*)(bytes + 88) = zero;
				break;
			}
			case 0:
				*(double*)(bytes + 88) = 0.0;
				*(double*)(bytes + 80) = 0.0;
				break;
			case 1:
				*(double*)(bytes + 88) = diameter;
				*(double*)(bytes + 80) = diameter * 0.1;
				break;
			case 2:
				*(double*)(bytes + 88) = diameter * 0.8;
				*(double*)(bytes + 80) = diameter * 0.154;
				break;
			case 4:
			{
				double half = diameter * 0.5;
				double zero;
				if (*(double*)(bytes + 88) > half)
				{
					zero = *(double*)(bytes + 88);
				}
				else
				{
					zero = half;
				}
				*(double*)(bytes + 88) = zero;
				*(double*)(bytes + 80) = 0.0;
				break;
			}
			}
		}
		*(double*)(bytes + 48) = awd(container);
		// The volume is computed with 72 forced to 2 and then restored, the same pattern as in
		// awh.
		int fillMode = *(int*)(bytes + 72);
		*(int*)(bytes + 72) = 2;
		*(double*)(bytes + 24) = awe(container);
		*(int*)(bytes + 72) = fillMode;
	}

	/// <summary>
	/// Same derivation as awl's second branch, without special cases for modes 0 and 4. Unlike awl,
	/// it calls awe without forcing 72 to 2.
	/// </summary>
	internal unsafe static void awm(CContainer* container)
	{
		byte* bytes = (byte*)container;
		byte mode = *(bytes + 9);
		switch (mode)
		{
		default:
		{
			double half = *(double*)(bytes + 16) * 0.5;
			double zero;
			if (*(double*)(bytes + 88) > half)
			{
				zero = *(double*)(bytes + 88);
			}
			else
			{
				zero = half;
			}
			*(double*)(bytes + 88) = zero;
			break;
		}
		case 1:
			*(double*)(bytes + 88) = *(double*)(bytes + 16);
			*(double*)(bytes + 80) = *(double*)(bytes + 16) * 0.1;
			break;
		case 2:
			*(double*)(bytes + 88) = *(double*)(bytes + 16) * 0.8;
			*(double*)(bytes + 80) = *(double*)(bytes + 16) * 0.154;
			break;
		}
		*(double*)(bytes + 48) = awd(container);
		*(double*)(bytes + 24) = awe(container);
	}

	/// <summary>
	/// Inverse of awb: turns the marker back into a shape byte, with −1→3, 90→0, 0→1, 100→4 and
	/// anything else →2. It then calls awx and awu in that order.
	/// </summary>
	internal unsafe static void awp(CContainer* container)
	{
		sbyte dynamic = *(sbyte*)((byte*)container + 56);
		sbyte shape;
		if (dynamic == -1)
		{
			shape = 3;
		}
		else if (dynamic == 90)
		{
			shape = 0;
		}
		else if (dynamic == 0)
		{
			shape = 1;
		}
		else if (dynamic == 100)
		{
			shape = 4;
		}
		else
		{
			shape = 2;
		}
		*(sbyte*)((byte*)container + 8) = shape;
		awx(container);
		awu(container);
	}

	/// <summary>
	/// Same marker test as awp, returning the enum: −1 is typeCanCutoff, 100 is typeBallbottom, and
	/// any unlisted value is typeCone60.
	/// </summary>
	internal unsafe static TContainerType awq(CContainer* container)
	{
		sbyte dynamic = *(sbyte*)((byte*)container + 56);
		TContainerType result;
		if (dynamic == -1)
		{
			result = TContainerType.typeCanCutoff;
		}
		else if (dynamic == 90)
		{
			result = TContainerType.typeCone90;
		}
		else if (dynamic == 0)
		{
			result = TContainerType.typeCylinder;
		}
		else if (dynamic != 100)
		{
			result = TContainerType.typeCone60;
		}
		else
		{
			result = TContainerType.typeBallbottom;
		}
		return result;
	}

	/// <summary>
	/// For marker 100 the fill volume comes from the table, read as level/value pairs (table[2k],
	/// table[2k+1]); otherwise it comes from awf. The percentage at 64 is refreshed either way.
	/// </summary>
	internal unsafe static void awt(CContainer* container)
	{
		byte* bytes = (byte*)container;
		if (axk(container))
		{
			double* table = (double*)(bytes + 104);
			double fillLevel = *(double*)(bytes + 32);
			// An exact match with the last level, table[30], returns table[31] directly.
			if (table[30] == fillLevel)
			{
				*(double*)(bytes + 40) = table[31];
			}
			else
			{
				// Finds the highest pair i ≤ 14 whose level is below fillLevel. A level above
				// table[30] therefore extrapolates linearly from pairs 14 and 15.
				int i = 14;
				while (i >= 0 && table[2 * i] >= fillLevel)
				{
					i--;
				}
				// Linear interpolation between pairs i and i+1. With axh's table, level 5 lies
				// between 4.759 and 5.438 and gives ≈0.4903. If fillLevel ≤ table[0] or the two
				// levels are equal, offset 40 is left unchanged.
				if (i >= 0 && table[2 * i + 2] != table[2 * i])
				{
					double upperValue = table[2 * i + 3];
					double lowerValue = table[2 * i + 1];
					*(double*)(bytes + 40) = ((upperValue - lowerValue) * fillLevel - upperValue * table[2 * i] + lowerValue * table[2 * i + 2]) / (table[2 * i + 2] - table[2 * i]);
				}
			}
		}
		else
		{
			*(double*)(bytes + 40) = awf(container, *(double*)(bytes + 32));
		}
		*(double*)(bytes + 64) = awv(container);
	}

	/// <summary>
	/// Inverse of awt: interpolates the level at 32 from the fill volume at 40 using the odd
	/// entries as keys, and falls back to awg when the marker is not 100.
	/// </summary>
	internal unsafe static void awu(CContainer* container)
	{
		byte* bytes = (byte*)container;
		if (axk(container))
		{
			double* table = (double*)(bytes + 104);
			double fillVolume = *(double*)(bytes + 40);
			if (table[31] == fillVolume)
			{
				*(double*)(bytes + 32) = table[30];
			}
			else
			{
				int i = 14;
				while (i >= 0 && table[2 * i + 1] >= fillVolume)
				{
					i--;
				}
				if (i >= 0)
				{
					double upperValue = table[2 * i + 3];
					double lowerValue = table[2 * i + 1];
					if (upperValue != lowerValue)
					{
						*(double*)(bytes + 32) = ((table[2 * i + 2] - table[2 * i]) * fillVolume + table[2 * i] * upperValue - table[2 * i + 2] * lowerValue) / (upperValue - lowerValue);
					}
				}
			}
		}
		else
		{
			*(double*)(bytes + 32) = awg(container, *(double*)(bytes + 40));
		}
		*(double*)(bytes + 64) = awv(container);
	}

	/// <summary>
	/// Fill volume as a percentage of the volume at 24; e.g. 5 of 20 gives 25. When the volume is 0
	/// it returns the stored percentage to avoid dividing by zero.
	/// </summary>
	internal unsafe static double awv(CContainer* container)
	{
		byte* bytes = (byte*)container;
		double result;
		if (*(double*)(bytes + 24) == 0.0)
		{
			result = *(double*)(bytes + 64);
		}
		else
		{
			result = *(double*)(bytes + 40) * 100.0 / *(double*)(bytes + 24);
		}
		return result;
	}

	/// <summary>
	/// Sets the fill volume from the stored percentage (25% of 20 gives 5), then lets awu recompute
	/// the level and the percentage.
	/// </summary>
	internal unsafe static void aww(CContainer* container)
	{
		byte* bytes = (byte*)container;
		*(double*)(bytes + 40) = *(double*)(bytes + 64) * *(double*)(bytes + 24) / 100.0;
		awu(container);
	}

	/// <summary>
	/// Returns 1 when the int at offset 96 is 0, else 0.
	/// </summary>
	internal unsafe static int awy(CContainer* container)
	{
		int cutOff = *(int*)((byte*)container + 96);
		int result;
		if (cutOff == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Scales awa's result, or the fill level when offset 96 is nonzero, by the linear factor.
	/// </summary>
	internal unsafe static double awz(CContainer* container, double sFactor)
	{
		double result;
		if (awy(container) != 0)
		{
			result = awa(container) * sFactor;
		}
		else
		{
			result = *(double*)((byte*)container + 32) * sFactor;
		}
		return result;
	}

	/// <summary>
	/// Volumes scale with the cube of a linear factor; e.g. sFactor 2 multiplies the chosen volume
	/// by 8.
	/// </summary>
	internal unsafe static double axa(CContainer* container, double sFactor)
	{
		double result;
		if (awy(container) != 0)
		{
			result = sFactor * sFactor * sFactor * *(double*)((byte*)container + 24);
		}
		else
		{
			result = sFactor * sFactor * sFactor * *(double*)((byte*)container + 40);
		}
		return result;
	}

	/// <summary>
	/// Returns the stored percentage, or 100 when offset 96 is nonzero.
	/// </summary>
	internal unsafe static double axb(CContainer* container)
	{
		double result;
		if (awy(container) != 0)
		{
			result = *(double*)((byte*)container + 64);
		}
		else
		{
			result = 100.0;
		}
		return result;
	}

	/// <summary>
	/// Reads fields in the same order axd writes them; azo supplies ints and azp doubles.
	/// </summary>
	internal unsafe static void axc(CContainer* container, CDataManager* dataMngr)
	{
		byte* bytes = (byte*)container;
		*(sbyte*)(bytes + 8) = (sbyte)azo(dataMngr);
		*(sbyte*)(bytes + 9) = (sbyte)azo(dataMngr);
		*(double*)(bytes + 16) = azp(dataMngr);
		*(double*)(bytes + 48) = azp(dataMngr);
		// axd writes awa's result in this slot, which axc does not store; azm(dataMngr, 1) is
		// called here instead of a read.
		azm(dataMngr, 1);
		*(double*)(bytes + 24) = azp(dataMngr);
		*(double*)(bytes + 32) = azp(dataMngr);
		*(double*)(bytes + 40) = azp(dataMngr);
		*(sbyte*)(bytes + 56) = (sbyte)azo(dataMngr);
		*(int*)(bytes + 72) = azo(dataMngr);
		*(double*)(bytes + 88) = azp(dataMngr);
		*(double*)(bytes + 80) = azp(dataMngr);
		*(double*)(bytes + 64) = azp(dataMngr);
		*(int*)(bytes + 96) = azo(dataMngr);
		*(int*)(bytes + 76) = azo(dataMngr);
		// Loads the 16 level/value pairs; entry starts at offset 112, so entry[-1] is the level at
		// 104.
		double* entry = (double*)(bytes + 112);
		uint count = 16u;
		do
		{
			entry[-1] = azp(dataMngr);
			entry[0] = azp(dataMngr);
			entry += 2;
		}
		while (--count > 0u);
		azm(dataMngr, 1);
		azm(dataMngr, 1);
		azm(dataMngr, 1);
	}

	/// <summary>
	/// Writes every field with azr, passing two masks. Each conditional bit (4, 8, 16, 16384) goes
	/// into exactly one of them, depending on the field's state. For example, the fill-level bit 4
	/// is in the first mask only when the level is negative.
	/// </summary>
	internal unsafe static void axd(CContainer* container, CDataManager* dataMngr)
	{
		// Yields flag when the condition holds and 0 otherwise, so Flag(c, f) and Flag(!c, f)
		// always split f between the two masks.
		int Flag(bool condition, int flag)
		{
			return condition ? flag : 0;
		}

		byte* bytes = (byte*)container;
		byte shape = *(bytes + 8);
		int fillMode = *(int*)(bytes + 72);
		bool simpleShape = shape == 0 || shape == 1;
		bool ballBottom = shape == 4;
		azr(dataMngr, (int)shape, 2, 0);
		azr(dataMngr, (int)*(bytes + 9), 2 | Flag(simpleShape, 8), Flag(!simpleShape, 8));
		azr(dataMngr, *(double*)(bytes + 16), 2 | Flag(!ballBottom, 8) | Flag(fillMode == 0, 16), Flag(ballBottom, 8) | Flag(fillMode != 0, 16));
		azr(dataMngr, *(double*)(bytes + 48), 2 | Flag(simpleShape, 8) | Flag(fillMode == 1, 16), Flag(!simpleShape, 8) | Flag(fillMode != 1, 16));
		azr(dataMngr, awa(container), 2, 0);
		azr(dataMngr, *(double*)(bytes + 24), 2 | Flag(fillMode == 2, 16), Flag(fillMode != 2, 16));
		double fillLevel = *(double*)(bytes + 32);
		bool levelNegative = fillLevel < 0.0;
		bool levelTooHigh = fillLevel > awa(container);
		azr(dataMngr, fillLevel, 2 | Flag(levelNegative, 4) | Flag(levelTooHigh, 16384), Flag(!levelNegative, 4) | Flag(!levelTooHigh, 16384));
		double fillVolume = *(double*)(bytes + 40);
		bool volumeNegative = fillVolume < 0.0;
		bool volumeTooHigh = fillVolume > *(double*)(bytes + 24);
		azr(dataMngr, fillVolume, 2 | Flag(volumeNegative, 4) | Flag(volumeTooHigh, 16384), Flag(!volumeNegative, 4) | Flag(!volumeTooHigh, 16384));
		azr(dataMngr, (int)*(sbyte*)(bytes + 56), 2, 8);
		azr(dataMngr, fillMode, 2 | Flag(simpleShape, 8), Flag(!simpleShape, 8));
		byte mode = *(bytes + 9);
		bool zeroCondition = simpleShape && (mode == 4 || mode == 3);
		azr(dataMngr, *(double*)(bytes + 88), 2 | Flag(zeroCondition, 8), Flag(!zeroCondition, 8));
		bool axisCondition = simpleShape && mode == 3;
		azr(dataMngr, *(double*)(bytes + 80), 2 | Flag(axisCondition, 8), Flag(!axisCondition, 8));
		azr(dataMngr, *(double*)(bytes + 64), 2, 0);
		azr(dataMngr, *(int*)(bytes + 96), 2, 0);
		azr(dataMngr, *(int*)(bytes + 76), 2, 0);
		double* entry = (double*)(bytes + 112);
		uint count = 16u;
		do
		{
			azr(dataMngr, entry[-1], 2, 0);
			azr(dataMngr, entry[0], 2, 0);
			entry += 2;
		}
		while (--count > 0u);
		azu(dataMngr, 1, 2);
		azu(dataMngr, ballBottom ? 1 : 0, 8);
		// After the table, two stored values are read back with azp; if either is below table[30]
		// or table[31] (offsets 344 and 352), azm(dataMngr, -1) is called and the table value is
		// written with azr.
		azm(dataMngr, 1);
		double storedFirst = azp(dataMngr);
		if (storedFirst < *(double*)(bytes + 344))
		{
			azm(dataMngr, -1);
			azr(dataMngr, *(double*)(bytes + 344), 2, 0);
		}
		double storedSecond = azp(dataMngr);
		if (storedSecond < *(double*)(bytes + 352))
		{
			azm(dataMngr, -1);
			azr(dataMngr, *(double*)(bytes + 352), 2, 0);
		}
	}

	/// <summary>
	/// Default container, internally consistent: shape 0 pairs with marker 90 as in awb, and mode 2
	/// with d = 2 gives zero 1.6 and axis 0.308 under the mode-2 rule.
	/// </summary>
	internal unsafe static void axe(CContainer* container)
	{
		byte* bytes = (byte*)container;
		*(sbyte*)(bytes + 8) = 0;
		*(sbyte*)(bytes + 9) = 2;
		*(double*)(bytes + 16) = 2.0;
		*(double*)(bytes + 48) = 7.0;
		*(double*)(bytes + 24) = 20.925;
		*(sbyte*)(bytes + 56) = 90;
		*(int*)(bytes + 72) = 2;
		*(double*)(bytes + 88) = 1.6;
		*(double*)(bytes + 80) = 0.308;
		*(int*)(bytes + 96) = 0;
		*(int*)(bytes + 76) = 2;
	}

	/// <summary>
	/// Fills the table with 16 linear pairs in two passes of eight: the value is k/15 and the level
	/// is k/15·100/9.80665 for k = 0…15. For example, k = 15 gives value 1 and level ≈10.197.
	/// </summary>
	internal unsafe static void axh(CContainer* container)
	{
		int step = 2;
		double* entry = (double*)((byte*)container + 104);
		do
		{
			double value0 = (double)(step - 2) / 15.0;
			entry[1] = value0;
			entry[0] = value0 * 100.0 / 9.80665;
			double value1 = (double)(step - 1) / 15.0;
			entry[3] = value1;
			entry[2] = value1 * 100.0 / 9.80665;
			double value2 = (double)step / 15.0;
			entry[5] = value2;
			entry[4] = value2 * 100.0 / 9.80665;
			double value3 = (double)(step + 1) / 15.0;
			entry[7] = value3;
			entry[6] = value3 * 100.0 / 9.80665;
			double value4 = (double)(step + 2) / 15.0;
			entry[9] = value4;
			entry[8] = value4 * 100.0 / 9.80665;
			double value5 = (double)(step + 3) / 15.0;
			entry[11] = value5;
			entry[10] = value5 * 100.0 / 9.80665;
			double value6 = (double)(step + 4) / 15.0;
			entry[13] = value6;
			entry[12] = value6 * 100.0 / 9.80665;
			double value7 = (double)(step + 5) / 15.0;
			entry[15] = value7;
			entry[14] = value7 * 100.0 / 9.80665;
			step += 8;
			entry += 16;
		}
		while (step - 2 < 16);
	}

	/// <summary>
	/// Copies table[31], the last value entry, into the volume at offset 24.
	/// </summary>
	internal unsafe static void axi(CContainer* container)
	{
		*(double*)((byte*)container + 24) = *(double*)((byte*)container + 352);
	}

	/// <summary>
	/// axj and axk test the marker for −1 and 100, the values awb produces for shapes 3 and 4.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool axj(CContainer* container)
	{
		int dynamic = *(sbyte*)((byte*)container + 56);
		bool result;
		if (dynamic == -1)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool axk(CContainer* container)
	{
		int dynamic = *(sbyte*)((byte*)container + 56);
		bool result;
		if (dynamic == 100)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// CContainer300 adds one double at offset 360, right after the table, and it is read after all
	/// base fields.
	/// </summary>
	internal unsafe static void axo(CContainer300* container, CDataManager* dataMngr)
	{
		axc((CContainer*)container, dataMngr);
		*(double*)((byte*)container + 360) = azp(dataMngr);
	}

	/// <summary>
	/// After the base fields, azm(dataMngr, -46) is called before awa plus the extra field is
	/// written, and azm(dataMngr, 45) before the extra field itself is written.
	/// </summary>
	internal unsafe static void axp(CContainer300* container, CDataManager* dataMngr)
	{
		axd((CContainer*)container, dataMngr);
		azm(dataMngr, -46);
		azr(dataMngr, awa((CContainer*)container) + *(double*)((byte*)container + 360), 2, 0);
		azm(dataMngr, 45);
		azr(dataMngr, *(double*)((byte*)container + 360), 2, 0);
	}

	internal unsafe static AFX_MSGMAP* axq(CContainerWnd* window)
	{
		return axr();
	}

	/// <summary>
	/// Rotates each point about the origin by angle in radians, in place, by converting it to polar
	/// form and back.
	/// </summary>
	internal unsafe static void axx(CContainerWnd* window, CPoint* pTable, int nPoint, double angle)
	{
		int* coords = (int*)pTable;
		int i = 0;
		if (0 < nPoint)
		{
			do
			{
				double x = coords[i * 2];
				double y = coords[i * 2 + 1];
				double phi;
				// atan covers only ±π/2, so x = 0 is given ±π/2 directly and negative x adds π
				// below.
				if (x == 0.0)
				{
					double vertical;
					if (y > 0.0)
					{
						vertical = 1.570796326795;
					}
					else
					{
						vertical = -1.570796326795;
					}
					phi = vertical;
				}
				else if (y == 0.0)
				{
					phi = 0.0;
				}
				else
				{
					phi = Math.Atan(y / x);
				}
				if (x < 0.0)
				{
					phi += 3.14159265359;
				}
				double radius = Math.Sqrt(y * y + x * x);
				double rotated = phi + angle;
				// Subtracting 0.5 before the int cast truncates toward zero. For example, (10, 0)
				// rotated by π/2 becomes (0, 9), because 10 − 0.5 = 9.5 truncates to 9.
				coords[i * 2] = (int)(Math.Cos(rotated) * radius - 0.5);
				coords[i * 2 + 1] = (int)(Math.Sin(rotated) * radius - 0.5);
				i++;
			}
			while (i < nPoint);
		}
	}

	/// <summary>
	/// Single-point form of the rotation. x and y are read before result is written, so result may
	/// be the same CPoint as point.
	/// </summary>
	internal unsafe static CPoint* axx(CContainerWnd* window, CPoint* result, CPoint* point, double angle)
	{
		int x = *(int*)point;
		int y = *(int*)((byte*)point + 4);
		double phi;
		if (x == 0)
		{
			double vertical;
			if (y > 0)
			{
				vertical = 1.570796326795;
			}
			else
			{
				vertical = -1.570796326795;
			}
			phi = vertical;
		}
		else
		{
			if (y == 0)
			{
				double horizontal;
				if (x > 0)
				{
					horizontal = 0.0;
				}
				else
				{
					horizontal = 0.0;
				}
				phi = horizontal;
			}
			else
			{
				phi = Math.Atan((double)y / (double)x);
			}
		}
		if (x < 0)
		{
			phi += 3.14159265359;
		}
		double radius = Math.Sqrt((double)(y * y) + (double)(x * x));
		double rotated = phi + angle;
		*(int*)result = (int)(Math.Cos(rotated) * radius - 0.5);
		*(int*)((byte*)result + 4) = (int)(Math.Sin(rotated) * radius - 0.5);
		return result;
	}

	/// <summary>
	/// Converts the degree angle at 400 to radians and picks a value by the selector at 384. Only
	/// selector 2 uses the margin (0, 2 or 4 by the mode at 380): sin·(h − 2m) + cos·(w − 2m) + 2m,
	/// with h at 432 and w at 424. At angle 0 this reduces to w. An unknown selector returns 1.0.
	/// </summary>
	internal unsafe static double axz(CContainerWnd* window)
	{
		byte* bytes = (byte*)window;
		double angle = *(double*)(bytes + 400) * 3.14159265359 / 180.0;
		int scaleMode = *(int*)(bytes + 380);
		int offset;
		if (scaleMode == 2)
		{
			offset = 4;
		}
		else if (scaleMode == 1)
		{
			offset = 2;
		}
		else
		{
			offset = 0;
		}
		double margin = offset;
		double value = 1.0;
		switch (*(int*)(bytes + 384))
		{
		case 0:
			value = *(double*)(bytes + 432);
			break;
		case 1:
			value = *(double*)(bytes + 424);
			break;
		case 2:
		{
			double border = margin * 2.0;
			value = Math.Sin(angle) * (*(double*)(bytes + 432) - border) + Math.Cos(angle) * (*(double*)(bytes + 424) - border) + border;
			break;
		}
		case 3:
			value = *(double*)(bytes + 424);
			break;
		case 4:
			value = *(double*)(bytes + 720);
			break;
		}
		return value;
	}

	/// <summary>
	/// Counterpart of axz with sin and cos swapped in case 2, so angle 0 returns the value at 432.
	/// Cases 0, 3 and 4 return the value at 424, and case 1 the value at 416.
	/// </summary>
	internal unsafe static double aya(CContainerWnd* window)
	{
		byte* bytes = (byte*)window;
		double angle = *(double*)(bytes + 400) * 3.14159265359 / 180.0;
		int scaleMode = *(int*)(bytes + 380);
		int offset;
		if (scaleMode == 2)
		{
			offset = 4;
		}
		else if (scaleMode == 1)
		{
			offset = 2;
		}
		else
		{
			offset = 0;
		}
		double margin = offset;
		double value = 1.0;
		switch (*(int*)(bytes + 384))
		{
		case 0:
			value = *(double*)(bytes + 424);
			break;
		case 1:
			value = *(double*)(bytes + 416);
			break;
		case 2:
		{
			double border = margin * 2.0;
			value = Math.Cos(angle) * (*(double*)(bytes + 432) - border) + Math.Sin(angle) * (*(double*)(bytes + 424) - border) + border;
			break;
		}
		case 3:
			value = *(double*)(bytes + 424);
			break;
		case 4:
			value = *(double*)(bytes + 424);
			break;
		}
		return value;
	}

	internal unsafe static CRect* ayd(CRect* rect)
	{
		return rect;
	}

	/// <summary>
	/// aye and ayg draw through the handle 4 bytes into the CDC, while ayk and ayo query the one at
	/// offset 8.
	/// </summary>
	internal unsafe static int aye(CDC* dc, int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4)
	{
		return Arc(*(int*)((byte*)dc + 4), x1, y1, x2, y2, x3, y3, x4, y4);
	}

	internal unsafe static CPoint* ayf(CPoint* point, int initX, int initY)
	{
		*(int*)point = initX;
		*(int*)((byte*)point + 4) = initY;
		return point;
	}

	internal unsafe static int ayg(CDC* dc, int x, int y, uint crColor)
	{
		return FloodFill(*(int*)((byte*)dc + 4), x, y, crColor);
	}

	internal unsafe static uint ayk(CDC* dc)
	{
		return GetTextAlign(*(int*)((byte*)dc + 8));
	}

	internal unsafe static int ayo(CDC* dc, int nIndex)
	{
		return GetDeviceCaps(*(int*)((byte*)dc + 8), nIndex);
	}

	/// <summary>
	/// Width of the rectangle: right (offset 8) minus left (offset 0).
	/// </summary>
	internal unsafe static int ayp(CRect* rect)
	{
		return *(int*)((byte*)rect + 8) - *(int*)rect;
	}

	internal unsafe static tagRECT* ayq(CRect* rect)
	{
		return (tagRECT*)rect;
	}
}
