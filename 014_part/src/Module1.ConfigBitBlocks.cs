internal partial class Module1
{
    /// <summary>
    /// Copies a null-terminated wide string into a buffer whose first 4 bytes hold the data pointer
    /// and whose inline storage of 128 chars starts at offset 4. A null source stores a zero
    /// pointer and copies nothing.
    /// </summary>
    internal static unsafe void AssignWideString(ATL.ShortStringBuffer* buffer, char* psz)
    {
        if (psz == null)
        {
            *(int*)buffer = 0;
        }
        else
        {
            uint byteCount;
            // The length counts the terminator, so "abc" gives 4 chars, and byteCount below
            // becomes 8 bytes.
            int length = lstrlenW(psz) + 1;
            // This may swap the data pointer between the inline storage and a heap block, so the
            // pointer must be read only after this call. Strings of up to 128 chars, terminator
            // included, stay inline.
            EnsureBufferCapacity((char**)buffer, length, (char*)((nint)buffer + 4), 128);
            int target = *(int*)buffer;
            byteCount = (uint)(length * 2);
            // The destination size equals the copy size, so the copy always fits the space that
            // was just ensured. Return values 0 and 80 are accepted, 12 raises a memory exception,
            // and any other value raises an invalid-argument exception.
            switch (memcpy_s((void*)target, byteCount, (void*)psz, byteCount))
            {
                case 0:
                case 80:
                    break;
                case 12:
                    AfxThrowMemoryException();
                    break;
                default:
                    AfxThrowInvalidArgException();
                    break;
            }
        }
    }
    /// <summary>
    /// Points *ppBuff at storage for nLength chars. It keeps the fixed buffer when nLength fits, or
    /// uses a heap block otherwise. Four cases: heap to larger heap is a _recalloc; heap to small
    /// frees the block and returns to the fixed buffer; fixed to large is a fresh calloc; fixed to
    /// small stays put. Example: the pointer is at the fixed buffer and nLength is 200 with 128
    /// fixed, so calloc gives 200 zeroed 2-byte chars.
    /// </summary>
    internal static unsafe void EnsureBufferCapacity(char** ppBuff, int nLength, char* pszFixedBuffer, int nFixedBufferLength)
    {
        // A null pointer, a negative length or a null fixed buffer each fail through
        // ThrowIfComFailed with the same code before anything is read.
        if (ppBuff == null)
        {
            ThrowIfComFailed(-2147024809);
        }
        if (nLength < 0)
        {
            ThrowIfComFailed(-2147024809);
        }
        if (pszFixedBuffer == null)
        {
            ThrowIfComFailed(-2147024809);
        }
        // The current pointer tells whether the buffer now lives in the fixed storage or in an
        // earlier heap block.
        uint currentBuffer = (uint)(*(int*)ppBuff);
        if ((nint)currentBuffer != (nint)pszFixedBuffer)
        {
            if (nLength > nFixedBufferLength)
            {
                // Growing an existing heap block keeps its contents and sizes it as nLength
                // elements of 2 bytes.
                char* reallocated = (char*)_recalloc(currentBuffer, (uint)nLength, 2u);
                // The check runs before the assignment, so on failure *ppBuff still holds the old
                // block.
                if (reallocated == null)
                {
                    ThrowIfComFailed(-2147024882);
                }
                *(int*)ppBuff = (int)reallocated;
            }
            else
            {
                // Moving back to the fixed buffer releases the heap block first, so it is not left
                // unreferenced.
                free(currentBuffer);
                *(int*)ppBuff = (int)pszFixedBuffer;
            }
        }
        else if (nLength > nFixedBufferLength)
        {
            *(int*)ppBuff = (int)calloc((uint)nLength, 2u);
        }
        else
        {
            *(int*)ppBuff = (int)pszFixedBuffer;
        }
        // This is the only failure check for the calloc path, which stores its result without
        // testing it.
        if (*(int*)ppBuff == 0)
        {
            ThrowIfComFailed(-2147024882);
        }
    }
    /// <summary>
    /// Allocates the requested bytes plus an 8-byte header node and pushes the node onto the singly
    /// linked list whose head is stored in state. The node's first word takes the old head, and the
    /// state then points at the new node. The caller gets the address just past the header, so any
    /// release must walk the list from state.
    /// </summary>
    internal static unsafe void* AllocateSafeBuffer(ATL._ATL_SAFE_ALLOCA_IMPL.SafeAllocaState* state, uint nRequestedSize)
    {
        ATL._ATL_SAFE_ALLOCA_IMPL.SafeAllocaState.CAtlSafeAllocBufferNode* node;
        uint totalSize = default;
        // This guards the +8 against wrapping. For nRequestedSize 4294967290 the headroom is 5,
        // which is below 8, so it throws instead of allocating a tiny block.
        if (4294967295u - nRequestedSize >= 8u)
        {
            totalSize = nRequestedSize + 8u;
        }
        else
        {
            ThrowIfComFailed(-2147024809);
        }
        node = (ATL._ATL_SAFE_ALLOCA_IMPL.SafeAllocaState.CAtlSafeAllocBufferNode*)malloc(totalSize);
        if (node == null)
        {
            // A failed malloc returns null rather than throwing, and the list head is left
            // unchanged.
            return null;
        }
        *(int*)node = *(int*)state;
        *(int*)state = (int)node;
        return (void*)((nint)node + 8);
    }
    /// <summary>
    /// Writes tLeft + tRight to *ptResult and returns 0 only when the sum fits in 32 bits.
    /// Otherwise it returns a failure code and leaves *ptResult untouched. Example: tLeft
    /// 4294967290 gives headroom 5, so a tRight of 10 fails.
    /// </summary>
    internal static unsafe int TryAddUnsigned(uint* ptResult, uint tLeft, uint tRight)
    {
        if (4294967295u - tLeft < tRight)
        {
            return -2147024809;
        }
        *(int*)ptResult = (int)(tLeft + tRight);
        return 0;
    }
    /// <summary>
    /// Uses the same result mapping as the copy in AssignWideString: 0 and 80 pass, 12 raises a
    /// memory exception, and anything else raises an invalid-argument exception.
    /// </summary>
    internal static unsafe void CopyMemorySafe(void* _S1, uint _S1max, void* _S2, uint _N)
    {
        switch (memcpy_s(_S1, _S1max, _S2, _N))
        {
            case 0:
            case 80:
                break;
            case 12:
                AfxThrowMemoryException();
                break;
            default:
                AfxThrowInvalidArgException();
                break;
        }
    }
    /// <summary>
    /// Reads bit nr of a byte array, least significant bit first within each byte, and returns 1 or
    /// 0. Example: nr 12 gives byteIndex 1 and shift 4, so the mask is 0x10. Because nr is a byte,
    /// at most 32 bytes can be addressed.
    /// </summary>
    internal static unsafe int GetConfigBit(CObject5573_180* self, byte nr, byte* xconf)
    {
        byte mask;
        byte shift = (byte)(nr % 8);
        byte byteIndex = (byte)((uint)nr >> 3);
        mask = 1;
        if (shift > 0u)
        {
            do
            {
                // Adding 255 to a byte wraps to shift - 1, so the loop shifts the mask once per
                // remaining position.
                shift = (byte)(shift + 255u);
                mask = (byte)((uint)mask << 1);
            } while (shift > 0u);
        }
        // Comparing against the mask, rather than testing for non-zero, still works because the
        // mask has exactly one bit set.
        return (byte)(*(byte*)(byteIndex + (nint)xconf) & mask) == mask ? 1 : 0;
    }
    /// <summary>
    /// Uses the same bit addressing as GetConfigBit and ANDs the byte with the inverted mask, so
    /// the other 7 bits are kept.
    /// </summary>
    internal static unsafe void ClearConfigBit(CObject5573_180* self, byte nr, byte* xconf)
    {
        byte shift = (byte)(nr % 8);
        byte mask;
        byte* target;
        byte byteIndex = (byte)((uint)nr >> 3);
        mask = 1;
        if (shift > 0u)
        {
            do
            {
                shift = (byte)(shift + 255u);
                mask = (byte)((uint)mask << 1);
            } while (shift > 0u);
        }
        target = (byte*)((nint)xconf + byteIndex);
        *(sbyte*)target = (sbyte)(~mask & *target);
    }
    /// <summary>
    /// Uses the same bit addressing as GetConfigBit and ORs the mask in, leaving the other bits as
    /// they were.
    /// </summary>
    internal static unsafe void SetConfigBit(CObject5573_180* self, byte nr, byte* xconf)
    {
        byte shift = (byte)(nr % 8);
        byte mask;
        byte byteIndex = (byte)((uint)nr >> 3);
        mask = 1;
        if (shift > 0u)
        {
            do
            {
                shift = (byte)(shift + 255u);
                mask = (byte)((uint)mask << 1);
            } while (shift > 0u);
        }
        *(sbyte*)((nint)xconf + byteIndex) = (sbyte)(*(byte*)((nint)xconf + byteIndex) | mask);
    }
    /// <summary>
    /// The primary sets are 3-byte (24-bit) groups starting at offset 4, indexed by nConf. Set 6
    /// lands at offset 22 and set 5 at offset 19, which are the firstMask and secondMask addresses
    /// used below.
    /// </summary>
    internal static unsafe int GetPrimaryConfigBit(CObject5573_180* self, int nConf, int nBit) => GetConfigBit(
        self,
        (byte)nBit,
        (byte*)((nint)self + nConf * 3 + 4)
    );
    /// <summary>
    /// The secondary sets are 3-byte groups starting at offset 32. Set 6 lands at offset 50 and set
    /// 5 at offset 47, which are the firstBlock and secondBlock addresses below.
    /// </summary>
    internal static unsafe int GetSecondaryConfigBit(CObject5573_180* self, int nConf, int nBit) => GetConfigBit(
        self,
        (byte)nBit,
        (byte*)((nint)self + nConf * 3 + 32)
    );
    /// <summary>
    /// Walks the data list node by node in a fixed order and writes one lock flag per node, then
    /// moves on with SkipListNodes. The sequence must match the list layout exactly, because one
    /// extra or missing step shifts every later flag. Most nodes get 0 only when a secondary bit
    /// and its matching primary bit are both set, and 1 otherwise.
    /// </summary>
    internal static unsafe void WriteConfigurationFlags(CObject5573_180* self, CDataManager* dataMngr)
    {
        // firstBlock and firstMask are secondary and primary set 6; secondBlock and secondMask are
        // secondary and primary set 5.
        var firstBlock = (byte*)((nint)self + 50);
        var firstMask = (byte*)((nint)self + 22);
        var secondBlock = (byte*)((nint)self + 47);
        var secondMask = (byte*)((nint)self + 19);

        // GetPrimaryConfigBit(self, 6, 3) reads the same byte as firstMask, so this node follows
        // the same bit-and-mask pattern as the others.
        SetLockFlag(dataMngr, GetConfigBit(self, 3, firstBlock) != 0 && GetPrimaryConfigBit(self, 6, 3) != 0 ? 0 : 1);
        SkipListNodes(dataMngr, 1);
        for (int n = 0; n < 2; n++)
        {
            SetLockFlag(dataMngr, GetConfigBit(self, 9, firstBlock) != 0 && GetConfigBit(self, 9, firstMask) != 0 ? 0 : 1);
            SkipListNodes(dataMngr, 1);
        }
        for (int n = 0; n < 4; n++)
        {
            // The four nodes here take the inverse of bit 12 and the three nodes at 205 take bit
            // 12 itself, so exactly one of the two groups gets 0.
            SetLockFlag(dataMngr, GetConfigBit(self, 12, firstBlock) == 0 ? 1 : 0);
            SkipListNodes(dataMngr, 1);
        }
        for (int n = 0; n < 3; n++)
        {
            SetLockFlag(dataMngr, GetConfigBit(self, 12, firstBlock));
            SkipListNodes(dataMngr, 1);
        }
        foreach (byte bit in new byte[] { 13, 14, 17 })
        {
            SetLockFlag(dataMngr, GetConfigBit(self, bit, firstBlock) != 0 && GetConfigBit(self, bit, firstMask) != 0 ? 0 : 1);
            SkipListNodes(dataMngr, 1);
        }
        for (int n = 0; n < 4; n++)
        {
            SetLockFlag(dataMngr, GetConfigBit(self, 5, firstBlock) != 0 && GetConfigBit(self, 5, firstMask) != 0 ? 0 : 1);
            SkipListNodes(dataMngr, 1);
        }
        for (int n = 0; n < 2; n++)
        {
            SetLockFlag(dataMngr, GetConfigBit(self, 18, firstBlock) != 0 && GetConfigBit(self, 18, firstMask) != 0 ? 0 : 1);
            SkipListNodes(dataMngr, 1);
        }
        SetLockFlag(dataMngr, GetConfigBit(self, 5, firstBlock) == 0 ? 1 : 0);
        SkipListNodes(dataMngr, 1);

        // Set 5 repeats the set 6 pattern, except that bit 17 is left out of the list at 243.
        SetLockFlag(dataMngr, GetConfigBit(self, 3, secondBlock) != 0 && GetConfigBit(self, 3, secondMask) != 0 ? 0 : 1);
        SkipListNodes(dataMngr, 1);
        for (int n = 0; n < 2; n++)
        {
            SetLockFlag(dataMngr, GetConfigBit(self, 9, secondBlock) != 0 && GetConfigBit(self, 9, secondMask) != 0 ? 0 : 1);
            SkipListNodes(dataMngr, 1);
        }
        for (int n = 0; n < 4; n++)
        {
            SetLockFlag(dataMngr, GetConfigBit(self, 12, secondBlock) == 0 ? 1 : 0);
            SkipListNodes(dataMngr, 1);
        }
        for (int n = 0; n < 3; n++)
        {
            SetLockFlag(dataMngr, GetConfigBit(self, 12, secondBlock));
            SkipListNodes(dataMngr, 1);
        }
        foreach (byte bit in new byte[] { 13, 14 })
        {
            SetLockFlag(dataMngr, GetConfigBit(self, bit, secondBlock) != 0 && GetConfigBit(self, bit, secondMask) != 0 ? 0 : 1);
            SkipListNodes(dataMngr, 1);
        }
        for (int n = 0; n < 5; n++)
        {
            // GetSecondaryConfigBit(self, 5, 5) reads bit 5 of secondBlock.
            SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 5, 5) == 0 ? 1 : 0);
            SkipListNodes(dataMngr, 1);
        }

        // Bits 6 and 8 appear twice, so two neighbouring nodes each get the same flag.
        foreach (int bit in new[] { 3, 4, 6, 6, 8, 8, 9 })
        {
            SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 4, bit) != 0 && GetPrimaryConfigBit(self, 4, bit) != 0 ? 0 : 1);
            SkipListNodes(dataMngr, 1);
        }
        for (int n = 0; n < 4; n++)
        {
            // The 16-bit code at offset 62 is checked here. These four nodes need bit 12 set,
            // while the three at 266 need it clear.
            SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 4, 12) != 0 && IsElevenOrOneNine(self, *(short*)((nint)self + 62)) ? 0 : 1);
            SkipListNodes(dataMngr, 1);
        }
        for (int n = 0; n < 3; n++)
        {
            SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 4, 12) == 0 && IsElevenOrOneNine(self, *(short*)((nint)self + 62)) ? 0 : 1);
            SkipListNodes(dataMngr, 1);
        }
        SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 4, 13) != 0 && GetPrimaryConfigBit(self, 4, 13) != 0 ? 0 : 1);
        SkipListNodes(dataMngr, 1);

        for (int n = 0; n < 2; n++)
        {
            SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 4, 14) == 0 ? 1 : 0);
            SkipListNodes(dataMngr, 1);
        }
        // These two nodes are followed by PopNumericValueAsInt instead of SkipListNodes. The two
        // values read are compared at 281.
        SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 4, 14) == 0 ? 1 : 0);
        int firstValue = PopNumericValueAsInt(dataMngr);
        SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 4, 14) == 0 ? 1 : 0);
        int secondValue = PopNumericValueAsInt(dataMngr);
        // This node gets 0 only when the two values just read are equal and bit 14 is set.
        SetLockFlag(dataMngr, firstValue == secondValue && GetSecondaryConfigBit(self, 4, 14) != 0 ? 0 : 1);
        SkipListNodes(dataMngr, 1);
        // This node tests the code at offset 60, not the one at 62.
        int code = *(short*)((nint)self + 60);
        SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 4, 14) != 0 && (IsElevenWithZeroOrThree(self, code) || IsNineTailCode(self, code)) ? 0 : 1);
        SkipListNodes(dataMngr, 1);
        SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 4, 14) == 0 ? 1 : 0);
        SkipListNodes(dataMngr, 1);

        for (int n = 0; n < 5; n++)
        {
            SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 3, 4) != 0 && GetPrimaryConfigBit(self, 3, 4) != 0 ? 0 : 1);
            SkipListNodes(dataMngr, 1);
        }
        // Bits 5 and 6 of set 3 exclude each other. Each of these two nodes gets 0 only when its
        // own bit is set and the other bit is clear.
        SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 3, 5) != 0 && GetSecondaryConfigBit(self, 3, 6) == 0 && GetPrimaryConfigBit(self, 3, 5) != 0 ? 0 : 1);
        SkipListNodes(dataMngr, 1);
        SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 3, 6) != 0 && GetSecondaryConfigBit(self, 3, 5) == 0 && GetPrimaryConfigBit(self, 3, 6) != 0 ? 0 : 1);
        SkipListNodes(dataMngr, 1);
        for (int n = 0; n < 4; n++)
        {
            // Only the second and third of the four nodes also need IsMarkedRangeCode on the code
            // at offset 62.
            bool checkCode = n == 1 || n == 2;
            SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 3, 10) != 0 && GetPrimaryConfigBit(self, 3, 10) != 0 && (!checkCode || IsMarkedRangeCode(self, *(short*)((nint)self + 62))) ? 0 : 1);
            SkipListNodes(dataMngr, 1);
        }
        for (int n = 0; n < 6; n++)
        {
            // Here only the fourth and fifth of the six nodes also apply the code check.
            bool checkCode = n == 3 || n == 4;
            SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 3, 11) != 0 && GetPrimaryConfigBit(self, 3, 11) != 0 && (!checkCode || IsMarkedRangeCode(self, *(short*)((nint)self + 62))) ? 0 : 1);
            SkipListNodes(dataMngr, 1);
        }
        // This node is passed over without a flag being written.
        SkipListNodes(dataMngr, 1);
        SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 3, 12) == 0 ? 1 : 0);
        SkipListNodes(dataMngr, 1);
        for (int n = 0; n < 2; n++)
        {
            SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 3, 19) == 0 ? 1 : 0);
            SkipListNodes(dataMngr, 1);
        }
        for (int n = 0; n < 4; n++)
        {
            bool checkCode = n == 1 || n == 2;
            // This group runs its code check on offset 60, unlike the groups at 301 and 307.
            SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 3, 13) != 0 && GetPrimaryConfigBit(self, 3, 13) != 0 && (!checkCode || IsMarkedRangeCode(self, *(short*)((nint)self + 60))) ? 0 : 1);
            SkipListNodes(dataMngr, 1);
        }
        for (int n = 0; n < 2; n++)
        {
            SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 3, 23) != 0 && GetPrimaryConfigBit(self, 3, 23) != 0 ? 0 : 1);
            SkipListNodes(dataMngr, 1);
        }
        SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 3, 15) != 0 && GetPrimaryConfigBit(self, 3, 15) != 0 ? 0 : 1);
        SkipListNodes(dataMngr, 1);

        for (int n = 0; n < 9; n++)
        {
            SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 2, 10) == 0 ? 1 : 0);
            SkipListNodes(dataMngr, 1);
        }
        // For each of bits 11 and 12, four nodes are written, and the middle two also check the
        // code. That makes 8 nodes in total.
        foreach (int bit in new[] { 11, 12 })
        {
            for (int n = 0; n < 4; n++)
            {
                bool checkCode = n == 1 || n == 2;
                SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 2, bit) != 0 && (!checkCode || IsMarkedRangeCode(self, *(short*)((nint)self + 62))) ? 0 : 1);
                SkipListNodes(dataMngr, 1);
            }
        }

        // Bit 20 appears twice, so two neighbouring nodes share it. The list has 16 entries,
        // giving 16 nodes.
        foreach (int bit in new[] { 1, 3, 4, 6, 7, 8, 9, 10, 11, 13, 14, 15, 20, 20, 21, 22 })
        {
            SetLockFlag(dataMngr, GetSecondaryConfigBit(self, 1, bit) != 0 && GetPrimaryConfigBit(self, 1, bit) != 0 ? 0 : 1);
            SkipListNodes(dataMngr, 1);
        }
        // These 21 nodes always get 0, whatever the configuration.
        for (int n = 0; n < 21; n++)
        {
            SetLockFlag(dataMngr, 0);
            SkipListNodes(dataMngr, 1);
        }
        // The last two nodes are passed over with no flag written.
        SkipListNodes(dataMngr, 1);
        SkipListNodes(dataMngr, 1);
    }
    /// <summary>
    /// Takes 33 values from the data list in order and sets or clears bits 1 to 33 of the block at
    /// offset 68. Bit 0 is never touched. Bit 33 falls in byte 4, so the block spans offsets 68 to
    /// 72, just before block B at 73.
    /// </summary>
    internal static unsafe void ReadBitBlockA(CObject5573_180* self, CDataManager* dataMngr)
    {
        int bit = 1;
        var bits = (CObject5573_180*)((nint)self + 68);
        do
        {
            if (PopNumericValueAsInt(dataMngr) != 0)
            {
                SetConfigBit(self, (byte)bit, (byte*)bits);
            }
            else
            {
                ClearConfigBit(self, (byte)bit, (byte*)bits);
            }
            bit = bit + 1;
        } while (bit <= 33);
    }
    /// <summary>
    /// Writes bits 1 to 33 of the offset 68 block back as visibility flags, one node each, in the
    /// same order that ReadBitBlockA reads them.
    /// </summary>
    internal static unsafe void WriteBitBlockA(CObject5573_180* self, CDataManager* dataMngr)
    {
        int bit = 1;
        var bits = (CObject5573_180*)((nint)self + 68);
        do
        {
            SetVisibleFlag(dataMngr, GetConfigBit(self, (byte)bit, (byte*)bits));
            SkipListNodes(dataMngr, 1);
            bit = bit + 1;
        } while (bit <= 33);
    }
    /// <summary>
    /// Bits 1 to 31 at offset 73 cover bytes 73 to 76.
    /// </summary>
    internal static unsafe void ReadBitBlockB(CObject5573_180* self, CDataManager* dataMngr)
    {
        int bit = 1;
        var bits = (CObject5573_180*)((nint)self + 73);
        do
        {
            if (PopNumericValueAsInt(dataMngr) != 0)
            {
                SetConfigBit(self, (byte)bit, (byte*)bits);
            }
            else
            {
                ClearConfigBit(self, (byte)bit, (byte*)bits);
            }
            bit = bit + 1;
        } while (bit <= 31);
    }
    /// <summary>
    /// This mirrors ReadBitBlockB node for node, using visibility flags.
    /// </summary>
    internal static unsafe void WriteBitBlockB(CObject5573_180* self, CDataManager* dataMngr)
    {
        int bit = 1;
        var bits = (CObject5573_180*)((nint)self + 73);
        do
        {
            SetVisibleFlag(dataMngr, GetConfigBit(self, (byte)bit, (byte*)bits));
            SkipListNodes(dataMngr, 1);
            bit = bit + 1;
        } while (bit <= 31);
    }
    /// <summary>
    /// Bits 1 to 12 at offset 78 cover bytes 78 and 79, ending just before block D.
    /// </summary>
    internal static unsafe void ReadBitBlockC(CObject5573_180* self, CDataManager* dataMngr)
    {
        int bit = 1;
        var bits = (CObject5573_180*)((nint)self + 78);
        do
        {
            if (PopNumericValueAsInt(dataMngr) != 0)
            {
                SetConfigBit(self, (byte)bit, (byte*)bits);
            }
            else
            {
                ClearConfigBit(self, (byte)bit, (byte*)bits);
            }
            bit = bit + 1;
        } while (bit <= 12);
    }
    /// <summary>
    /// This mirrors ReadBitBlockC, with 12 nodes.
    /// </summary>
    internal static unsafe void WriteBitBlockC(CObject5573_180* self, CDataManager* dataMngr)
    {
        int bit = 1;
        var bits = (CObject5573_180*)((nint)self + 78);
        do
        {
            SetVisibleFlag(dataMngr, GetConfigBit(self, (byte)bit, (byte*)bits));
            SkipListNodes(dataMngr, 1);
            bit = bit + 1;
        } while (bit <= 12);
    }
    /// <summary>
    /// Bits 1 and 2 at offset 80 both lie in the single byte 80.
    /// </summary>
    internal static unsafe void ReadBitBlockD(CObject5573_180* self, CDataManager* dataMngr)
    {
        int bit = 1;
        var bits = (CObject5573_180*)((nint)self + 80);
        do
        {
            if (PopNumericValueAsInt(dataMngr) != 0)
            {
                SetConfigBit(self, (byte)bit, (byte*)bits);
            }
            else
            {
                ClearConfigBit(self, (byte)bit, (byte*)bits);
            }
            bit = bit + 1;
        } while (bit <= 2);
    }
    /// <summary>
    /// This mirrors ReadBitBlockD, with 2 nodes.
    /// </summary>
    internal static unsafe void WriteBitBlockD(CObject5573_180* self, CDataManager* dataMngr)
    {
        int bit = 1;
        var bits = (CObject5573_180*)((nint)self + 80);
        do
        {
            SetVisibleFlag(dataMngr, GetConfigBit(self, (byte)bit, (byte*)bits));
            SkipListNodes(dataMngr, 1);
            bit = bit + 1;
        } while (bit <= 2);
    }
    /// <summary>
    /// Bits 1 to 12 at offset 81 cover bytes 81 and 82.
    /// </summary>
    internal static unsafe void ReadBitBlockE(CObject5573_180* self, CDataManager* dataMngr)
    {
        int bit = 1;
        var bits = (CObject5573_180*)((nint)self + 81);
        do
        {
            if (PopNumericValueAsInt(dataMngr) != 0)
            {
                SetConfigBit(self, (byte)bit, (byte*)bits);
            }
            else
            {
                ClearConfigBit(self, (byte)bit, (byte*)bits);
            }
            bit = bit + 1;
        } while (bit <= 12);
    }
    /// <summary>
    /// This mirrors ReadBitBlockE, with 12 nodes.
    /// </summary>
    internal static unsafe void WriteBitBlockE(CObject5573_180* self, CDataManager* dataMngr)
    {
        int bit = 1;
        var bits = (CObject5573_180*)((nint)self + 81);
        do
        {
            SetVisibleFlag(dataMngr, GetConfigBit(self, (byte)bit, (byte*)bits));
            SkipListNodes(dataMngr, 1);
            bit = bit + 1;
        } while (bit <= 12);
    }
    /// <summary>
    /// Sets visibility on three nodes from bits 2 and 3 of the block at offset 50 and from the
    /// 16-bit mode at offset 64. The third flag can be 1 only when the second is also 1, because
    /// mode 3 is one of the values the second accepts.
    /// </summary>
    internal static unsafe void WriteStatusFlags(CObject5573_180* self, CDataManager* dataMngr)
    {
        var flags = (CObject5573_180*)((nint)self + 50);
        // The first node is visible when either bit 2 or bit 3 is set.
        int anyFlag = GetConfigBit(self, 3, (byte*)flags) == 0 && GetConfigBit(self, 2, (byte*)flags) == 0 ? 0 : 1;
        SetVisibleFlag(dataMngr, anyFlag);
        SkipListNodes(dataMngr, 1);
        int modeFlag = 0;
        if (GetConfigBit(self, 2, (byte*)flags) != 0)
        {
            // The mode is read only when bit 2 is set. Values 2 and 3 give 1; for example, mode 4
            // leaves the flag at 0.
            short mode = *(short*)((nint)self + 64);
            if (mode == 2 || mode == 3)
            {
                modeFlag = 1;
            }
        }
        SetVisibleFlag(dataMngr, modeFlag);
        SkipListNodes(dataMngr, 1);
        int thirdModeFlag = GetConfigBit(self, 2, (byte*)flags) != 0 && *(short*)((nint)self + 64) == 3 ? 1 : 0;
        SetVisibleFlag(dataMngr, thirdModeFlag);
        SkipListNodes(dataMngr, 1);
    }
}
