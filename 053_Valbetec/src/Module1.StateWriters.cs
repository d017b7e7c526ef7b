internal partial class Module1{
/// <summary>
/// Splits anlage into a tens group (anlage/10) and checks it. Groups 3 and 7 always match, and
/// group 1 matches only when the last digit is 5 or more. So 15 and 39 return true, while 14 and 41
/// return false; MatchesSchemeSetD applies the same rule.
/// </summary>
internal static unsafe bool IsInSystemSetA(CObject5575*obj,int anlage)
{int group = anlage/10;
switch (group) {
case 3:
case 7: 
  return true;
default:
  return group == 1 && (anlage - group * 10) >= 5;
}
}

/// <summary>
/// True for any anlage whose tens group is 3 or 4, i.e. 30 through 49; the last digit is not looked
/// at.
/// </summary>
internal static unsafe bool IsInSystemSetB(CObject5575*obj,int anlage)
{int group = anlage/10;
switch (group) {
case 3:
case 4:
  return true;
default:
  return false;
}
}

/// <summary>
/// variant is the last decimal digit, anlage minus ten times its group. Matches 15–19, every code
/// in group 2, 31–39, 41–44 and all of groups 7 and 8. For example 30 and 45 return false, while 31
/// and 44 return true.
/// </summary>
internal static unsafe bool IsInSystemSetC(CObject5575*obj,int anlage)
{int group = anlage/10;
 int variant = anlage - group * 10;
if(group == 1)
  return variant >= 5;
// && binds tighter than ||, so the group 4 clause reads as one combined test: group 4 with variant
// 1 to 4.
if(group == 2 || ((group == 3) && (variant >= 1)) || (group == 4) && (variant >= 1) && (variant < 5)) 
  return true;
switch (group) {
 case 7: 
 case 8: 
   return true;
}
return false;
}

/// <summary>
/// Matches all of group 2, 41–44 and all of group 8. For example 45 gives group 4, variant 5, and
/// fails the variant &lt; 5 test.
/// </summary>
internal static unsafe bool IsInSystemSetD(CObject5575*obj,int anlage)
{int group = anlage/10;
int variant = anlage - group * 10;
if (group == 2)
  return true;
return (group == 4) && (variant >= 1) && (variant < 5) || 
       (group == 8);
}

internal static unsafe bool IsSystem110Or113(CObject5575*obj,int anlage)
{int group = anlage/10;
int variant = anlage - group * 10;
return group == 11 && (variant == 0 || variant == 3);
}

/// <summary>
/// Matches 16, 18, 72, 82, 111, 112 and 114. Every other code falls through to the final false,
/// including the other variants of groups 1, 7, 8 and 11.
/// </summary>
internal static unsafe bool IsInSystemSetE(CObject5575*obj,int anlage)
{int group = anlage/10;
int variant = anlage - group * 10;
if (group == 1){ 
    switch (variant) {
    case 6: 
    case 8: 
      return true;
    }
   }else 
     {if((group == 7 || group ==8) && (variant == 2)) 
         return true;
      if (group == 11){ 
       switch (variant) {
       case 1: 
       case 2: 
       case 4: 
         return true;
       }
      }
     }
return false;
}

internal static unsafe bool IsSystem45(CObject5575*obj,int anlage)
{return anlage == 45;
}

/// <summary>
/// Requires membership of IsInSystemSetC. For codes that are also in IsInSystemSetA, ara must also
/// return true for the same anlage. SetC codes outside SetA (group 2, 41–44, group 8) pass through
/// the short-circuit without calling ara.
/// </summary>
internal static unsafe bool IsInSystemSetF(CObject5575*obj,int anlage)
{return IsInSystemSetC(obj,anlage) && (!IsInSystemSetA(obj,anlage) || ara(obj,anlage));
}

/// <summary>
/// Computes the last decimal digit as anlage - (anlage/10)*10, e.g. 49 - 40 = 9, and tests it for
/// 9.
/// </summary>
internal static unsafe bool IsVariant9(CObject5575*obj,int anlage)
{return (anlage - anlage / 10 * 10) == 9;
}

/// <summary>
/// Reads the plant type as a short at byte offset 52 of obj. For each nIndex it combines a
/// plant-type predicate (aqz, ara, arb, arg or ard) with an IsBitSet test on one of the byte
/// regions at offsets 46, 43, 40 or 37. Indices 6 and 8 use the predicate alone. Index 14 accepts
/// the predicate or the bit, and 7 and 11 accept either of two alternatives. Any index not listed,
/// such as 12, 13 or 15, yields 0; the result is 1 or 0 as a byte.
/// </summary>
internal static unsafe byte IsFunctionAvailable(CObject5575*obj,byte nIndex)
{bool available;
if (nIndex == 0)
  available = aqz(obj,*(short*)((byte*)obj + 52)) && IsBitSet(obj,2,(byte*)obj + 46) != 0;
else if (nIndex == 1)
  available = ara(obj,*(short*)((byte*)obj + 52)) && IsBitSet(obj,2,(byte*)obj + 43) != 0;
else if (nIndex == 5)
  available = ara(obj,*(short*)((byte*)obj + 52)) && IsBitSet(obj,1,(byte*)obj + 43) != 0;
else if (nIndex == 2)
  available = arb(obj,*(short*)((byte*)obj + 52)) && IsBitSet(obj,1,(byte*)obj + 40) != 0;
else if (nIndex == 3)
  available = arb(obj,*(short*)((byte*)obj + 52)) && IsBitSet(obj,2,(byte*)obj + 40) != 0;
else if (nIndex == 14)
  available = arg(obj,*(short*)((byte*)obj + 52)) || IsBitSet(obj,11,(byte*)obj + 37) != 0;
else if (nIndex == 10)
  available = aqz(obj,*(short*)((byte*)obj + 52)) && IsBitSet(obj,3,(byte*)obj + 46) != 0;
else if (nIndex == 11)
{short plantType = *(short*)((byte*)obj + 52);
  // Two alternatives, either of which makes the function available: ara with bit 3 of the region
  // at offset 43, or ard with bit 3 of the region at offset 40.
  available = ara(obj,plantType) && IsBitSet(obj,3,(byte*)obj + 43) != 0 || ard(obj,plantType) && IsBitSet(obj,3,(byte*)obj + 40) != 0;
}
else if (nIndex == 6)
  available = aqz(obj,*(short*)((byte*)obj + 52));
else if (nIndex == 7)
{short plantType = *(short*)((byte*)obj + 52);
  // Available when ara holds, or when ard holds for any plant type other than 110 and 113.
  available = ara(obj,plantType) || (ard(obj,plantType) && !IsSystem110Or113(obj,plantType));
}
else if (nIndex == 8)
  available = arg(obj,*(short*)((byte*)obj + 52));
else if (nIndex == 4)
  available = aqz(obj,*(short*)((byte*)obj + 52)) && IsBitSet(obj,1,(byte*)obj + 46) != 0;
else if (nIndex == 9)
  available = arb(obj,*(short*)((byte*)obj + 52)) && IsBitSet(obj,5,(byte*)obj + 40) != 0;
else
  available = false;
return (byte)(available ? 1 : 0);
}

/// <summary>
/// Matches 30, 100 and every code in group 4 (40–49). &amp;&amp; binds before ||, so the variant ==
/// 0 test applies only to groups 3 and 10.
/// </summary>
internal static unsafe bool IsInSystemSetG(CObject5575*obj,int anlage)
{int group = anlage/10;
int variant =  anlage - group * 10;
return (group == 3 || group == 10) && variant == 0 || group == 4;
}

internal static unsafe bool IsSystemGroup11(CObject5575*obj,int anlage)
{return anlage/10 == 11;
}

/// <summary>
/// Bit nr lives in byte nr &gt;&gt; 3 of xconf, at position nr % 8, and the loop builds the mask by
/// shifting 1 left that many times. For nr = 13 that is byte 1, mask 0x20; the result is 1 if that
/// bit is set, else 0. Since nr is a byte, at most byte 31 of xconf is reached.
/// </summary>
internal static unsafe int GetBit(CObject5575_130*obj, byte nr,byte* xconf)
{byte bit = (byte)(nr%8);
byte index = (byte)(nr >> 3);
byte mask = 1;
while (bit > 0)
   {
    bit--;
    mask <<= 1;
   }
return (xconf[index] & mask) == mask ? 1 : 0;
}

/// <summary>
/// Same addressing as GetBit. ANDs the byte with the inverted mask, so only that one bit is cleared
/// and the other seven are kept.
/// </summary>
internal static unsafe void ClearBit(CObject5575_130*obj, byte nr,byte* xconf)
{byte bit = (byte)(nr % 8);
byte index = (byte)(nr >> 3);
byte mask = 1;
while (bit > 0) {
      bit--;
      mask <<= 1;
     }
xconf[index] = (byte)(~mask & xconf[index]);
}

/// <summary>
/// Same addressing as GetBit. ORs the mask into the byte, leaving its other bits as they are.
/// </summary>
internal static unsafe void SetBit(CObject5575_130*obj,byte nr,byte* xconf)
{byte bit = (byte)(nr % 8);
byte index = (byte)(nr >> 3);
byte mask = 1;
while (bit > 0) {
      bit--;
      mask <<= 1;
     }
xconf[index] = (byte)(xconf[index] | mask);
}

/// <summary>
/// Reads from the table of 3-byte entries that starts at offset 4. Entry nConf occupies bytes 4 +
/// 3*nConf to 6 + 3*nConf, so nBit 0–23 stays within its entry; for nConf = 6, nBit = 3 this is
/// byte 22, bit 3.
/// </summary>
internal static unsafe int GetConfigMaskBit(CObject5575_130*obj,int nConf,int nBit)
{return GetBit(obj,(byte)nBit, (byte*)obj + nConf * 3 + 4);
}

/// <summary>
/// Writes into the parallel table of 3-byte entries at offset 28. A nonzero bSet sets the bit and
/// zero clears it; for nConf = 6 the entry spans bytes 46–48.
/// </summary>
internal static unsafe void SetConfigBit(CObject5575_130*obj,int nConf,int nBit,int bSet)
{if (bSet != 0)
  SetBit(obj,(byte)nBit, (byte*)obj + nConf * 3 + 28);
else ClearBit(obj,(byte)nBit, (byte*)obj + nConf * 3 + 28);
}

/// <summary>
/// Uses the same layout as the table at offset 4. GetConfigBit(n,b) and GetConfigMaskBit(n,b)
/// therefore address the same bit position in two separate tables, and WriteDisabledStates tests
/// them pairwise.
/// </summary>
internal static unsafe int GetConfigBit(CObject5575_130*obj, int nConf,int nBit)
{return GetBit(obj,(byte)nBit, (byte*)obj + nConf * 3 + 28);
}

/// <summary>
/// Block 1 starts at offset 58. The Read and Write loops use bits 1–33, which span bytes 58–62 and
/// end before Block 2 at offset 63; bit 0 is never touched by those loops.
/// </summary>
internal static unsafe void SetBlock1Bit(CObject5575_130*obj,int nBit,int bSet)
{if (bSet != 0)
  SetBit(obj,(byte)nBit, (byte*)obj + 58);
 else ClearBit(obj,(byte)nBit, (byte*)obj + 58);
}

internal static unsafe int GetBlock1Bit(CObject5575_130*obj,int nBit)
{return GetBit(obj,(byte)nBit,(byte*)obj + 58);
}

/// <summary>
/// Block 2 at offset 63; bits 1–31 fill bytes 63–66.
/// </summary>
internal static unsafe void SetBlock2Bit(CObject5575_130*obj,int nBit,int bSet)
{if (bSet != 0)
  SetBit(obj,(byte)nBit, (byte*)obj + 63);
else ClearBit(obj,(byte)nBit, (byte*)obj + 63);
}

internal static unsafe int GetBlock2Bit(CObject5575_130*obj,int nBit)
{return GetBit(obj,(byte)nBit,(byte*)obj + 63);
}

/// <summary>
/// Block 3 at offset 68; bits 1–12 use bytes 68–69, up to Block 4 at 70.
/// </summary>
internal static unsafe void SetBlock3Bit(CObject5575_130*obj,int nBit,int bSet)
{if (bSet != 0)
  SetBit(obj,(byte)nBit, (byte*)obj + 68);
 else ClearBit(obj,(byte)nBit, (byte*)obj + 68);
}

internal static unsafe int GetBlock3Bit(CObject5575_130*obj, int nBit)
{return GetBit(obj,(byte)nBit, (byte*)obj + 68);
}

/// <summary>
/// Block 4 is the single byte at offset 70, of which the loops use only bits 1 and 2.
/// </summary>
internal static unsafe void SetBlock4Bit(CObject5575_130*obj, int nBit,int bSet)
{if (bSet != 0)
  SetBit(obj,(byte)nBit, (byte*)obj + 70);
 else ClearBit(obj,(byte)nBit, (byte*)obj + 70);
}

internal static unsafe int GetBlock4Bit(CObject5575_130*obj,int nBit)
{return GetBit(obj,(byte)nBit,(byte*)obj + 70);
}

/// <summary>
/// Block 5 at offset 71; bits 1–12 use bytes 71–72.
/// </summary>
internal static unsafe void SetBlock5Bit(CObject5575_130*obj,int nBit,int bSet)
{if (bSet != 0)
  SetBit(obj,(byte)nBit, (byte*)obj + 71);
else ClearBit(obj,(byte)nBit, (byte*)obj + 71);
}

internal static unsafe int GetBlock5Bit(CObject5575_130*obj,int nBit)
{return GetBit(obj,(byte)nBit,(byte*)obj + 71);
}

/// <summary>
/// Emits a fixed sequence of entries, each a bvz call followed by bvs(dataMngr,1), walking configs
/// 6, 5, 4, 3, 2 and 1 in that order. Many entries are 0 only when a config bit and the same bit of
/// the mask table are both set, and 1 otherwise. Keep the count and order of calls when changing
/// this method, since every value after a change lands at a different point in the sequence.
/// </summary>
internal static unsafe void WriteDisabledStates(CObject5575_130*obj,CDataManager*dataMngr)
{
// Hold bvu's results taken after the third and fourth entries of config 4 bit 14; the fifth entry
// compares them.
int storedFirst = 0, storedSecond = 0;
int value;
int count;
int step;
if (GetConfigBit(obj,6,3) != 0 && GetConfigMaskBit(obj,6,3) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,6,9) != 0 && GetConfigMaskBit(obj,6,9) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
// Four entries come from bit 12 of config 6, inverted and without a mask check, followed by three
// from the same bit uninverted. With the bit set this emits 0,0,0,0,1,1,1; config 5 repeats the
// pattern below.
for (count = 4; count > 0; count--) {
  value = GetConfigBit(obj,6,12) == 0? 1 : 0; 
  bvz(dataMngr,value);
  bvs(dataMngr,1);
}
for (count = 3; count > 0; count--) {
      bvz(dataMngr,GetConfigBit(obj,6,12));
      bvs(dataMngr,1);
    }
if (GetConfigBit(obj,6,13) != 0 && GetConfigMaskBit(obj,6,13) != 0)
  value = 0; 
 else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,6,14) != 0 && GetConfigMaskBit(obj,6,14) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,6,17) != 0 && GetConfigMaskBit(obj,6,17) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,5,3) != 0 && GetConfigMaskBit(obj,5,3) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,5,9) != 0 && GetConfigMaskBit(obj,5,9) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
for (count = 4; count > 0; count--) {
  value = GetConfigBit(obj,5,12) == 0? 1 : 0; 
  bvz(dataMngr,value);
  bvs(dataMngr,1);
}
for (count = 3; count > 0; count--) {
      bvz(dataMngr,GetConfigBit(obj,5,12));
      bvs(dataMngr,1);
    }
if (GetConfigBit(obj,5,13) != 0 && GetConfigMaskBit(obj,5,13) != 0)
  value = 0; 
 else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,5,14) != 0 && GetConfigMaskBit(obj,5,14) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,4,3) != 0 && GetConfigMaskBit(obj,4,3) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,4,6) != 0 && GetConfigMaskBit(obj,4,6) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
// Same test as the entry before, written a second time, so bit 6 of config 4 fills two consecutive
// entries; bit 8 does the same just below.
if (GetConfigBit(obj,4,6) != 0 && GetConfigMaskBit(obj,4,6) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,4,8) != 0 && GetConfigMaskBit(obj,4,8) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,4,8) != 0 && GetConfigMaskBit(obj,4,8) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,4,9) != 0 && GetConfigMaskBit(obj,4,9) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
// Bit 12 of config 4 is gated by avq on the plant type at offset 52 instead of by the mask table.
// The first four entries are 0 when the bit is set and avq holds, and the next three are 0 when
// the bit is clear and avq holds. When avq is false all seven are 1.
for (count = 4; count > 0; count--) {
   if (GetConfigBit(obj,4,12) != 0 && avq(obj,*(short*)((byte*)obj + 52)))
    value = 0; 
   else value = 1; 
  bvz(dataMngr,value);
  bvs(dataMngr,1);
}
for (count = 3; count > 0; count--) {
    if (GetConfigBit(obj,4,12) == 0 && avq(obj,*(short*)((byte*)obj + 52)))
     value = 0; 
    else value = 1; 
    bvz(dataMngr,value);
    bvs(dataMngr,1);
  }
if (GetConfigBit(obj,4,13) != 0 && GetConfigMaskBit(obj,4,13) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
// Five entries from bit 14 of config 4. Steps 2 and 3 call bvu instead of bvs after their bvz and
// keep the result. Step 4 writes 0 only when those two results are equal and the bit is set,
// otherwise 1.
for (step = 0; step < 5; step++) {
    switch (step) {
      case 0:
      case 1: 
          value = GetConfigBit(obj,4,14) == 0? 1 : 0; 
          bvz(dataMngr,value);
          bvs(dataMngr,1);
        break;
      case 2: 
        value = GetConfigBit(obj,4,14) == 0? 1 : 0; 
       bvz(dataMngr,value);
       storedSecond = bvu(dataMngr);
       break;
      case 3: 
        value = GetConfigBit(obj,4,14) == 0? 1 : 0; 
       bvz(dataMngr,value);
       storedFirst = bvu(dataMngr);
       break;
       case 4: 
         if (storedSecond == storedFirst && GetConfigBit(obj,4,14) != 0)
          value = 0; 
         else value = 1; 
         bvz(dataMngr,value);
         bvs(dataMngr,1);
         break;
    }
}
// Five identical entries from bit 4 of config 3 and its mask bit.
for (count = 5; count > 0; count--) {
   if (GetConfigBit(obj,3,4) != 0 && GetConfigMaskBit(obj,3,4) != 0)
    value = 0; 
   else value = 1; 
  bvz(dataMngr,value);
  bvs(dataMngr,1);
 }
// Bits 5 and 6 of config 3 exclude each other. Each entry is 0 only when its own bit and mask bit
// are set and the other bit is clear, so with both bits set both entries are 1.
if (GetConfigBit(obj,3,5) != 0 && GetConfigBit(obj,3,6) == 0 && GetConfigMaskBit(obj,3,5) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,3,6) != 0 && GetConfigBit(obj,3,5) == 0 && GetConfigMaskBit(obj,3,6) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
// Four entries from bit 10 of config 3. Steps 0 and 3 are the inverted bit, while steps 1 and 2
// are 0 only when the bit is set and avm holds for the plant type. The bit 11 loop below has six
// steps gated at steps 3 and 4, and the config 2 loops for bits 11 and 12 repeat this four-step
// pattern.
for (step = 0; step < 4; step++) {
    switch (step) {
      case 1: case 2: 
         if (GetConfigBit(obj,3,10) != 0 && avm(obj,*(short*)((byte*)obj + 52)))
          value = 0; 
         else value = 1; 
         bvz(dataMngr,value);
         bvs(dataMngr,1);
         break;
      default:
         value = GetConfigBit(obj,3,10) == 0? 1 : 0; 
         bvz(dataMngr,value);
         bvs(dataMngr,1);
         break;
    }
}
for (step = 0; step < 6; step++) {
    switch (step) {
      case 3: case 4: 
        if (GetConfigBit(obj,3,11) != 0 && avm(obj,*(short*)((byte*)obj + 52)))
         value = 0; 
        else value = 1; 
        bvz(dataMngr,value);
        bvs(dataMngr,1);
        break;
      default:
         value = GetConfigBit(obj,3,11) == 0? 1 : 0; 
         bvz(dataMngr,value);
         bvs(dataMngr,1);
         break;
    }
}
// This bvs has no bvz before it, unlike every other bvs in the method; it is part of the fixed
// call sequence.
bvs(dataMngr,1);
// Nine entries from bit 10 of config 2, inverted, with no mask check.
for (count = 9; count > 0; count--) {
      value = GetConfigBit(obj,2,10) == 0? 1 : 0; 
      bvz(dataMngr,value);
      bvs(dataMngr,1);
    }
for (step = 0; step < 4; step++) {
   switch (step) {
     case 1: case 2: 
         if (GetConfigBit(obj,2,11) != 0 && avm(obj,*(short*)((byte*)obj + 52)))
          value = 0; 
         else value = 1; 
         bvz(dataMngr,value);
         bvs(dataMngr,1);
       break;
     default:
         value = GetConfigBit(obj,2,11) == 0? 1 : 0; 
         bvz(dataMngr,value);
         bvs(dataMngr,1);
      break;
   }
}
for (step = 0; step < 4; step++) {
    switch (step) {
    case 1: case 2: 
        if (GetConfigBit(obj,2,12) != 0 && avm(obj,*(short*)((byte*)obj + 52)))
         value = 0;
        else value = 1; 
        bvz(dataMngr,value);
        bvs(dataMngr,1);
        break;
    default:
        value = GetConfigBit(obj,2,12) == 0? 1 : 0; 
        bvz(dataMngr,value);
        bvs(dataMngr,1);
        break;
    }
}
if (GetConfigBit(obj,1,1) != 0 && GetConfigMaskBit(obj,1,1) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,1,3) != 0 && GetConfigMaskBit(obj,1,3) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,1,4) != 0 && GetConfigMaskBit(obj,1,4) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,1,6) != 0 && GetConfigMaskBit(obj,1,6) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,1,7) != 0 && GetConfigMaskBit(obj,1,7) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,1,8) != 0 && GetConfigMaskBit(obj,1,8) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,1,9) != 0 && GetConfigMaskBit(obj,1,9) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,1,10) != 0 && GetConfigMaskBit(obj,1,10) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,1,11) != 0 && GetConfigMaskBit(obj,1,11) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,1,13) != 0 && GetConfigMaskBit(obj,1,13) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,1,14) != 0 && GetConfigMaskBit(obj,1,14) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,1,15) != 0 && GetConfigMaskBit(obj,1,15) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
// Bit 20 of config 1 fills two consecutive entries.
for (count = 2; count > 0; count--) {
   if(GetConfigBit(obj,1,20) != 0 && GetConfigMaskBit(obj,1,20) != 0)
    value = 0; 
   else value = 1; 
  bvz(dataMngr,value);
  bvs(dataMngr,1);
}
if (GetConfigBit(obj,1,21) != 0 && GetConfigMaskBit(obj,1,21) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,1,22) != 0 && GetConfigMaskBit(obj,1,22) != 0)
 value = 0; 
else value = 1; 
bvz(dataMngr,value);
bvs(dataMngr,1);
}

/// <summary>
/// Sets Block 1 bits 1 to 33 in order from successive bvu results: a nonzero result sets the bit
/// and zero clears it. WriteBlock1 emits the same bits in the same order.
/// </summary>
internal static unsafe void ReadBlock1(CObject5575_130*obj,CDataManager*dataMngr)
{int bit;
bit = 1;
do {
    SetBlock1Bit(obj,bit,bvu(dataMngr));
    bit = bit + 1;
 } while (bit <= 33);
}

/// <summary>
/// Emits each bit as 1 or 0 through bwa, followed by bvs(dataMngr,1).
/// </summary>
internal static unsafe void WriteBlock1(CObject5575_130*obj,CDataManager*dataMngr)
{int bit;
bit = 1;
do {
    bwa(dataMngr,GetBlock1Bit(obj,bit));
    bvs(dataMngr,1);
    bit = bit + 1;
 } while (bit <= 33);
}

/// <summary>
/// Follows the ReadBlock1 pattern for Block 2, bits 1 to 31. ReadBlock3 and ReadBlock5 use bits 1
/// to 12 and ReadBlock4 bits 1 and 2, each matched by its Write counterpart.
/// </summary>
internal static unsafe void ReadBlock2(CObject5575_130*obj,CDataManager*dataMngr)
{int bit;
bit = 1;
do {
    SetBlock2Bit(obj,bit,bvu(dataMngr));
    bit = bit + 1;
 } while (bit <= 31);
}

internal static unsafe void WriteBlock2(CObject5575_130*obj,CDataManager*dataMngr)
{int bit;
bit = 1;
do {
    bwa(dataMngr,GetBlock2Bit(obj,bit));
    bvs(dataMngr,1);
    bit = bit + 1;
 } while (bit <= 31);
}

internal static unsafe void ReadBlock3(CObject5575_130*obj,CDataManager*dataMngr)
{int bit;
bit = 1;
do {
    SetBlock3Bit(obj,bit,bvu(dataMngr));
    bit = bit + 1;
 } while (bit <= 12);
}

internal static unsafe void WriteBlock3(CObject5575_130*obj,CDataManager*dataMngr)
{int bit;
bit = 1;
do {
    bwa(dataMngr,GetBlock3Bit(obj,bit));
    bvs(dataMngr,1);
    bit = bit + 1;
 } while (bit <= 12);
}

internal static unsafe void ReadBlock4(CObject5575_130*obj,CDataManager*dataMngr)
{int bit;
bit = 1;
do {
    SetBlock4Bit(obj,bit,bvu(dataMngr));
    bit = bit + 1;
 } while (bit <= 2);
}

internal static unsafe void WriteBlock4(CObject5575_130*obj,CDataManager*dataMngr)
{int bit;
bit = 1;
do {
    bwa(dataMngr,GetBlock4Bit(obj,bit));
    bvs(dataMngr,1);
    bit = bit + 1;
 } while (bit <= 2);
}

internal static unsafe void ReadBlock5(CObject5575_130*obj,CDataManager*dataMngr)
{int bit;
bit = 1;
do {
    SetBlock5Bit(obj,bit,bvu(dataMngr));
    bit = bit + 1;
 } while (bit <= 12);
}

internal static unsafe void WriteBlock5(CObject5575_130*obj,CDataManager*dataMngr)
{int bit;
bit = 1;
do {
    bwa(dataMngr,GetBlock5Bit(obj,bit));
    bvs(dataMngr,1);
    bit = bit + 1;
 } while (bit <= 12);
}

/// <summary>
/// Writes three entries from bits 2 and 3 of config 6 and the short mode at offset 54. The first is
/// 1 if either bit is set, the second is 1 when bit 2 is set and mode is 2 or 3, and the third is 1
/// when bit 2 is set and mode is 3. With bit 2 set, mode 3 gives 1,1,1 and mode 2 gives 1,1,0. With
/// bit 2 clear, mode is not read and the last two entries are 0.
/// </summary>
internal static unsafe void WriteModeStates(CObject5575_130*obj,CDataManager*dataMngr)
{int value;
short mode;
if (GetConfigBit(obj,6,3) == 0 && GetConfigBit(obj,6,2) == 0)
 value = 0; 
else value = 1; 
bwa(dataMngr,value);
bvs(dataMngr,1);
value = 0;
if (GetConfigBit(obj,6,2) != 0)
  { 
   mode = *(short*)((byte*)obj + 54);
   if (mode == 2 || mode == 3)
    value = 1;
 }
bwa(dataMngr,value);
bvs(dataMngr,1);
if (GetConfigBit(obj,6,2) != 0 && *(short*)((byte*)obj + 54) == 3)
 value = 1; 
else value = 0; 
bwa(dataMngr,value);
bvs(dataMngr,1);
}

/// <summary>
/// Emits 25 entries through bwa and bvs, mostly avo results for a fixed list of indices. Constant 0
/// entries sit at four positions, and indices 6, 7, 10, 11 and 16 are written twice. Indices 3 and
/// 14 share a single entry.
/// </summary>
internal static unsafe void WriteFunctionStates(CObject5575_130*obj,CDataManager*dataMngr)
{
int value, extra;
bwa(dataMngr,avo(obj,0));
bvs(dataMngr,1);
bwa(dataMngr,avo(obj,1));
bvs(dataMngr,1);
bwa(dataMngr,0);
bvs(dataMngr,1);
bwa(dataMngr,avo(obj,6));
bvs(dataMngr,1);
bwa(dataMngr,avo(obj,7));
bvs(dataMngr,1);
bwa(dataMngr,avo(obj,8));
bvs(dataMngr,1);
bwa(dataMngr,avo(obj,9));
bvs(dataMngr,1);
bwa(dataMngr,avo(obj,10));
bvs(dataMngr,1);
bwa(dataMngr,avo(obj,11));
bvs(dataMngr,1);
bwa(dataMngr,avo(obj,16));
bvs(dataMngr,1);
bwa(dataMngr,avo(obj,4));
bvs(dataMngr,1);
bwa(dataMngr,avo(obj,5));
bvs(dataMngr,1);
bwa(dataMngr,avo(obj,15));
 bvs(dataMngr,1);
bwa(dataMngr,avo(obj,12));
bvs(dataMngr,1);
bwa(dataMngr,avo(obj,13));
bvs(dataMngr,1);
bwa(dataMngr,0);
 bvs(dataMngr,1);
bwa(dataMngr,avo(obj,2));
bvs(dataMngr,1);
// The shared entry is 1 when avo(obj,3) is nonzero, or when avo(obj,14) is nonzero and ave holds
// for the plant type at offset 52. For example avo 3 = 0, avo 14 = 1 and ave true give 1.
byte first = avo(obj,3);
if (avo(obj,14) != 0 && ave(obj,*(short*)((byte*)obj + 52)))
extra = 1; 
else extra = 0; 
if (first == 0 && extra == 0)
 value = 0; 
else value = 1; 
bwa(dataMngr,value);
bvs(dataMngr,1);
bwa(dataMngr,0);
 bvs(dataMngr,1);
bwa(dataMngr,avo(obj,6));
bvs(dataMngr,1);
bwa(dataMngr,avo(obj,7));
bvs(dataMngr,1);
bwa(dataMngr,0);
 bvs(dataMngr,1);
bwa(dataMngr,avo(obj,10));
bvs(dataMngr,1);
bwa(dataMngr,avo(obj,11));
bvs(dataMngr,1);
bwa(dataMngr,avo(obj,16));
bvs(dataMngr,1);
}
}
