/*
 * Builds a fixed sequence of 132 values from the state of i and passes them one at a time to bvz
 * on dataMngr, calling bvs(dataMngr,1) after each one except where a comment below says otherwise.
 * Most values follow one rule: 0 when both bfq and bfo are nonzero for a given pair of arguments,
 * otherwise 1, so 1 is the default. The first argument runs from 6 down to 1. Some entries also
 * test the shorts at offsets 52 and 54 of i through bim, bif, bij and bii. The loop counts never
 * depend on state, so inserting or dropping an entry shifts every later position.
 */
using System.Windows.Forms;

unsafe partial class Module1{

    /// <summary>
    /// There is no return value; the whole effect is the ordered series of calls on dataMngr below.
    /// </summary>
    internal static unsafe void bhd(CObject5575_170* i, CDataManager* dataMngr){
      int value1=0;
      int value2=0;
      int bit31;
      int bit6;
      int bit3;
      uint count2;
      uint count5;
      int bit4;
      int bit32;
      int index6;
      int index3;
      int index5;
      int index4;
      int index2;
      int bit1;
      // First entry, pair (6,3). If bfq is nonzero but bfo is zero, the entry is still 1.
      if(bfq(i,6,3)!=0 && bfo(i,6,3)!=0)
        bit1=0;
      else
          bit1=1;
        bvz(dataMngr,bit1);
        bvs(dataMngr,1);
        int index1;
        int bit23;
        uint count8;
        uint count4;
        uint count6;
        uint count13;
        uint count3;
        uint count11;
        uint count9;
        uint count7;
        uint count10;
        uint count12;
        // Each loop of this form writes the same computed value into consecutive entries, and its
        // count sets how many positions the pair takes: two here, for (6,9).
        uint count1=2U;
        do
        {
          if(bfq(i,6,9)!=0 && bfo(i,6,9)!=0)
            bit1=0;
          else
              bit1=1;
            bvz(dataMngr,bit1);
            bvs(dataMngr,1);
            count1--;
        }while(count1>0U);
        // (6,12) uses bfq alone. Its four entries get 1 when bfq returns zero and 0 otherwise.
        count2=4U;
        int bit7;
        int bit18;
        int bit9;
        int bit17;
        int bit16;
        int bit8;
        int anlageCode;
        do
        {
          int bit2;
          if(bfq(i,6,12)==0)
            bit2=1;
          else
              bit2=0;
            bvz(dataMngr,bit2);
            bvs(dataMngr,1);
            count2--;
        }while(count2>0U);
        count2=3U;
        do
        {
          // These three entries take the raw bfq result instead of the inverted 0/1. They
          // therefore have the opposite polarity of the four before them and can hold any nonzero
          // value bfq returns.
          bvz(dataMngr,bfq(i,6,12));
            bvs(dataMngr,1);
            count2--;
        }while(count2>0U);
        if(bfq(i,6,13)!=0 && bfo(i,6,13)!=0)
          bit3=0;
        else
            bit3=1;
        bvz(dataMngr,bit3);
        bvs(dataMngr,1);
        if(bfq(i,6,14)!=0 && bfo(i,6,14)!=0)
          bit3=0;
        else
            bit3=1;
        bvz(dataMngr,bit3);
        bvs(dataMngr,1);
        if(bfq(i,6,17)!=0 && bfo(i,6,17)!=0)
          bit3=0;
        else
            bit3=1;
        bvz(dataMngr,bit3);
        bvs(dataMngr,1);
        count3=4U;
        do
        {
          if(bfq(i,6,5)!=0 && bfo(i,6,5)!=0)
            bit3=0;
          else
              bit3=1;
            bvz(dataMngr,bit3);
            bvs(dataMngr,1);
            count3--;
        }while(count3>0U);
        // The pairs with 5 follow the same layout as those with 6, with two differences: there is
        // no item 17 entry, and the final four (5,5) entries test bfq only.
        if(bfq(i,5,3)!=0 && bfo(i,5,3)!=0)
          bit4=0;
        else
            bit4=1;
        bvz(dataMngr,bit4);
        bvs(dataMngr,1);
        count4=2U;
        do
        {
          if(bfq(i,5,9)!=0 && bfo(i,5,9)!=0)
            bit4=0;
          else
              bit4=1;
            bvz(dataMngr,bit4);
            bvs(dataMngr,1);
            count4--;
        }while(count4>0U);
        count5=4U;
        do
        {
          int bit5;
          if(bfq(i,5,12)==0)
            bit5=1;
          else
              bit5=0;
            bvz(dataMngr,bit5);
            bvs(dataMngr,1);
            count5--;
        }while(count5>0U);
        count5=3U;
        do
        {
          bvz(dataMngr,bfq(i,5,12));
            bvs(dataMngr,1);
            count5--;
        }while(count5>0U);
        if(bfq(i,5,13)!=0 && bfo(i,5,13)!=0)
          bit6=0;
        else
            bit6=1;
        bvz(dataMngr,bit6);
        bvs(dataMngr,1);
        if(bfq(i,5,14)!=0 && bfo(i,5,14)!=0)
          bit6=0;
        else
            bit6=1;
        bvz(dataMngr,bit6);
        bvs(dataMngr,1);
        count6=4U;
        do
        {
          if(bfq(i,5,5)==0)
            bit6=1;
          else
              bit6=0;
            bvz(dataMngr,bit6);
            bvs(dataMngr,1);
            count6--;
        }while(count6>0U);
        if(bfq(i,4,3)!=0 && bfo(i,4,3)!=0)
          bit6=0;
        else
            bit6=1;
        bvz(dataMngr,bit6);
        bvs(dataMngr,1);
        if(bfq(i,4,4)!=0 && bfo(i,4,4)!=0)
          bit6=0;
        else
            bit6=1;
        bvz(dataMngr,bit6);
        bvs(dataMngr,1);
        if(bfq(i,4,6)!=0 && bfo(i,4,6)!=0)
          bit6=0;
        else
            bit6=1;
        bvz(dataMngr,bit6);
        bvs(dataMngr,1);
        // (4,6) and (4,8) are each evaluated twice, so each of these adjacent entry pairs always
        // holds equal values.
        if(bfq(i,4,6)!=0 && bfo(i,4,6)!=0)
          bit6=0;
        else
            bit6=1;
        bvz(dataMngr,bit6);
        bvs(dataMngr,1);
        if(bfq(i,4,8)!=0 && bfo(i,4,8)!=0)
          bit6=0;
        else
            bit6=1;
        bvz(dataMngr,bit6);
        bvs(dataMngr,1);
        if(bfq(i,4,8)!=0 && bfo(i,4,8)!=0)
          bit6=0;
        else
            bit6=1;
        bvz(dataMngr,bit6);
        bvs(dataMngr,1);
        if(bfq(i,4,9)!=0 && bfo(i,4,9)!=0)
          bit6=0;
        else
            bit6=1;
        bvz(dataMngr,bit6);
        bvs(dataMngr,1);
        // (4,12) is split by bim on the short at offset 54. The four entries below are 0 when bfq
        // is set and bim holds. The three after them are 0 when bfq is clear and bim holds. When
        // bim fails, all seven are 1.
        count7=4U;
        do
        {
          if(bfq(i,4,12)!=0 && bim(i, *(short*)((byte*)i+54)))
            bit7=0;
          else
              bit7=1;
            bvz(dataMngr,bit7);
            bvs(dataMngr,1);
            count7--;
        }while(count7>0U);
        count8=3U;
        do
        {
          if(bfq(i,4,12)==0 && bim(i, *(short*)((byte*)i+54)))
            bit8=0;
          else
              bit8=1;
            bvz(dataMngr,bit8);
            bvs(dataMngr,1);
            count8--;
        }while(count8>0U);
        if(bfq(i,4,13)!=0 && bfo(i,4,13)!=0)
          bit9=0;
        else
            bit9=1;
        bvz(dataMngr,bit9);
        bvs(dataMngr,1);
        // The switch runs cases 0 to 5 in order, one entry each, all keyed on (4,14). Cases 2 and
        // 3 call bvu instead of bvs and keep its results, and case 4 needs both of them, so the
        // case order must not change.
        index1=0;
        for(;;)
        {
          switch(index1)
          {
            case 0:
            case 1:
              int bit10;
              if(bfq(i,4,14)==0)
                bit10=1;
              else
                  bit10=0;
                bvz(dataMngr,bit10);
                bvs(dataMngr,1);
              break;
            case 2:
              int bit11;
              if(bfq(i,4,14)==0)
                bit11=1;
              else
                  bit11=0;
                bvz(dataMngr,bit11);
                value1=bvu(dataMngr);
              break;
            case 3:
              int bit12;
              if(bfq(i,4,14)==0)
                bit12=1;
              else
                  bit12=0;
                bvz(dataMngr,bit12);
                value2=bvu(dataMngr);
              break;
            case 4:
              int bit13;
              // Example: if bvu returned 7 both times and bfq(4,14) is nonzero, this entry is 0.
              // If the two results differ, it is 1 whatever bfq returns.
              if(value1==value2 && bfq(i,4,14)!=0)
                bit13=0;
              else
                  bit13=1;
                bvz(dataMngr,bit13);
                bvs(dataMngr,1);
              break;
            case 5:
              // This entry uses the short at offset 52. bif is true only for 110 and 113, so with
              // (4,14) set the entry is 0 for those two codes or whenever bij holds.
              anlageCode= *(short*)((byte*)i+52);
                int bit14;
                int bit15;
                if(bfq(i,4,14)!=0 && (bif(i,anlageCode)||bij(i,anlageCode)))
                  bit15=0;
                else
                    bit15=1;
                  bit14=bit15;
                bvz(dataMngr,bit14);
                bvs(dataMngr,1);
              break;
          }
          index1=index1+1;
          if(index1>=6)
            break;
        }
        count9=5U;
        do
        {
          if(bfq(i,3,4)!=0 && bfo(i,3,4)!=0)
            bit16=0;
          else
              bit16=1;
            bvz(dataMngr,bit16);
            bvs(dataMngr,1);
            count9--;
        }while(count9>0U);
        // (3,5) and (3,6) exclude each other. Each entry is 0 only when its own pair is set and
        // passes bfo while the other pair is clear, so when both are set both entries are 1.
        if(bfq(i,3,5)!=0 && bfq(i,3,6)==0 && bfo(i,3,5)!=0)
          bit17=0;
        else
            bit17=1;
        bvz(dataMngr,bit17);
        bvs(dataMngr,1);
        if(bfq(i,3,6)!=0 && bfq(i,3,5)==0 && bfo(i,3,6)!=0)
          bit18=0;
        else
            bit18=1;
        bvz(dataMngr,bit18);
        bvs(dataMngr,1);
        // Four entries for (3,10). Positions 1 and 2 also require bii on the short at offset 54;
        // positions 0 and 3 use bfq and bfo alone.
        index2=0;
        for(;;)
        {
          switch(index2)
          {
            case 1:
            case 2:
              int bit19;
              if(bfq(i,3,10)!=0 && bfo(i,3,10)!=0 && bii(i, *(short*)((byte*)i+54)))
                bit19=0;
              else
                  bit19=1;
                bvz(dataMngr,bit19);
                bvs(dataMngr,1);
              break;
            default:
              int bit20;
              if(bfq(i,3,10)!=0 && bfo(i,3,10)!=0)
                bit20=0;
              else
                  bit20=1;
                bvz(dataMngr,bit20);
                bvs(dataMngr,1);
              break;
          }
          index2=index2+1;
          if(index2>=4)
            break;
        }
        // Six entries for (3,11), with the extra bii test only at positions 3 and 4.
        index3=0;
        for(;;)
        {
          switch(index3)
          {
            case 3:
            case 4:
              int bit21;
              if(bfq(i,3,11)!=0 && bfo(i,3,11)!=0 && bii(i, *(short*)((byte*)i+54)))
                bit21=0;
              else
                  bit21=1;
                bvz(dataMngr,bit21);
                bvs(dataMngr,1);
              break;
            default:
              int bit22;
              if(bfq(i,3,11)!=0 && bfo(i,3,11)!=0)
                bit22=0;
              else
                  bit22=1;
                bvz(dataMngr,bit22);
                bvs(dataMngr,1);
              break;
          }
          index3=index3+1;
          if(index3>=6)
            break;
        }
        // This advance has no bvz call before it, so this method sets no value at that position.
        bvs(dataMngr,1);
        if(bfq(i,3,12)==0)
          bit23=1;
        else
            bit23=0;
        bvz(dataMngr,bit23);
        bvs(dataMngr,1);
        count10=2U;
        do
        {
          if(bfq(i,3,19)==0)
            bit23=1;
          else
              bit23=0;
            bvz(dataMngr,bit23);
            bvs(dataMngr,1);
            count10--;
        }while(count10>0U);
        // Same shape as the (3,10) loop, but bii is applied to the short at offset 52 instead of
        // 54.
        index4=0;
        for(;;)
        {
          switch(index4)
          {
            case 1:
            case 2:
              int bit24;
              if(bfq(i,3,13)!=0 && bfo(i,3,13)!=0 && bii(i, *(short*)((byte*)i+52)))
                bit24=0;
              else
                  bit24=1;
                bvz(dataMngr,bit24);
                bvs(dataMngr,1);
              break;
            default:
              int bit25;
              if(bfq(i,3,13)!=0 && bfo(i,3,13)!=0)
                bit25=0;
              else
                  bit25=1;
                bvz(dataMngr,bit25);
                bvs(dataMngr,1);
              break;
          }
          index4=index4+1;
          if(index4>=4)
            break;
        }
        // Entries for first argument 2 use bfq without bfo; (2,10) fills nine entries.
        count11=9U;
        do
        {
          int bit26;
          if(bfq(i,2,10)==0)
            bit26=1;
          else
              bit26=0;
            bvz(dataMngr,bit26);
            bvs(dataMngr,1);
            count11--;
        }while(count11>0U);
        // (2,11) and (2,12) each fill four entries. Positions 0 and 3 are 0 whenever bfq is
        // nonzero; positions 1 and 2 are 0 only when bii on the short at offset 54 also holds.
        index5=0;
        for(;;)
        {
          switch(index5)
          {
            case 1:
            case 2:
              int bit27;
              if(bfq(i,2,11)!=0 && bii(i, *(short*)((byte*)i+54)))
                bit27=0;
              else
                  bit27=1;
                bvz(dataMngr,bit27);
                bvs(dataMngr,1);
              break;
            default:
              int bit28;
              if(bfq(i,2,11)==0)
                bit28=1;
              else
                  bit28=0;
                bvz(dataMngr,bit28);
                bvs(dataMngr,1);
              break;
          }
          index5=index5+1;
          if(index5>=4)
            break;
        }
        index6=0;
        for(;;)
        {
          switch(index6)
          {
            case 1:
            case 2:
              int bit29;
              if(bfq(i,2,12)!=0 && bii(i, *(short*)((byte*)i+54)))
                bit29=0;
              else
                  bit29=1;
                bvz(dataMngr,bit29);
                bvs(dataMngr,1);
              break;
            default:
              int bit30;
              if(bfq(i,2,12)==0)
                bit30=1;
              else
                  bit30=0;
                bvz(dataMngr,bit30);
                bvs(dataMngr,1);
              break;
          }
          index6=index6+1;
          if(index6>=4)
            break;
        }
        // Entries for first argument 1 come in ascending item order, one each, except (1,20),
        // which takes two.
        if(bfq(i,1,1)!=0 && bfo(i,1,1)!=0)
          bit31=0;
        else
            bit31=1;
        bvz(dataMngr,bit31);
        bvs(dataMngr,1);
        if(bfq(i,1,3)!=0 && bfo(i,1,3)!=0)
          bit31=0;
        else
            bit31=1;
        bvz(dataMngr,bit31);
        bvs(dataMngr,1);
        if(bfq(i,1,4)!=0 && bfo(i,1,4)!=0)
          bit31=0;
        else
            bit31=1;
        bvz(dataMngr,bit31);
        bvs(dataMngr,1);
        if(bfq(i,1,6)!=0 && bfo(i,1,6)!=0)
          bit31=0;
        else
            bit31=1;
        bvz(dataMngr,bit31);
        bvs(dataMngr,1);
        if(bfq(i,1,7)!=0 && bfo(i,1,7)!=0)
          bit31=0;
        else
            bit31=1;
        bvz(dataMngr,bit31);
        bvs(dataMngr,1);
        if(bfq(i,1,8)!=0 && bfo(i,1,8)!=0)
          bit31=0;
        else
            bit31=1;
        bvz(dataMngr,bit31);
        bvs(dataMngr,1);
        if(bfq(i,1,9)!=0 && bfo(i,1,9)!=0)
          bit31=0;
        else
            bit31=1;
        bvz(dataMngr,bit31);
        bvs(dataMngr,1);
        if(bfq(i,1,10)!=0 && bfo(i,1,10)!=0)
          bit31=0;
        else
            bit31=1;
        bvz(dataMngr,bit31);
        bvs(dataMngr,1);
        if(bfq(i,1,11)!=0 && bfo(i,1,11)!=0)
          bit31=0;
        else
            bit31=1;
        bvz(dataMngr,bit31);
        bvs(dataMngr,1);
        if(bfq(i,1,13)!=0 && bfo(i,1,13)!=0)
          bit31=0;
        else
            bit31=1;
        bvz(dataMngr,bit31);
        bvs(dataMngr,1);
        if(bfq(i,1,14)!=0 && bfo(i,1,14)!=0)
          bit31=0;
        else
            bit31=1;
        bvz(dataMngr,bit31);
        bvs(dataMngr,1);
        if(bfq(i,1,15)!=0 && bfo(i,1,15)!=0)
          bit31=0;
        else
            bit31=1;
        bvz(dataMngr,bit31);
        bvs(dataMngr,1);
        count12=2U;
        do
        {
          if(bfq(i,1,20)!=0 && bfo(i,1,20)!=0)
            bit31=0;
          else
              bit31=1;
            bvz(dataMngr,bit31);
            bvs(dataMngr,1);
            count12--;
        }while(count12>0U);
        if(bfq(i,1,21)!=0 && bfo(i,1,21)!=0)
          bit32=0;
        else
            bit32=1;
        bvz(dataMngr,bit32);
        bvs(dataMngr,1);
        if(bfq(i,1,22)!=0 && bfo(i,1,22)!=0)
          bit32=0;
        else
            bit32=1;
        bvz(dataMngr,bit32);
        bvs(dataMngr,1);
        // The last 21 entries are always 0, which keeps the sequence length fixed whatever the
        // state of i.
        count13=21U;
        do
        {
          bvz(dataMngr,0);
            bvs(dataMngr,1);
            count13--;
        }while(count13>0U);
    }
}
