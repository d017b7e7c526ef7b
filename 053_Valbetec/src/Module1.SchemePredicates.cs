/*
 * Writes two position layouts driven by int fields of i, and defines predicates that classify an
 * integer code named anlage. bhq and bhr first call bhs with the short at offset 54, then read
 * ints between offsets 76 and 108 to decide what goes to bwa. bvs advances dataMngr after every
 * position, so the layout stays fixed even where nothing is written. Each predicate splits anlage
 * into tens (anlage/10) and a last digit and returns true for a fixed set of codes; none of them
 * reads i.
 */
using System.Windows.Forms;
unsafe partial class Module1{
    internal static unsafe void bhq(CObject5575_170* i, CDataManager* dataMngr){
      // bhs is called before any of the int fields at offsets 76 to 88 are read.
      bhs(i,*(short*)((byte*)i+54));
      int state5;
      // state6 is read once, so every pair below uses the same (6,5) value.
      int state6=bfq(i,6,5);
      uint count4;
      uint count3;
      uint count2;
      uint count1=2U;
      // Each pass covers two positions: the inverted value, then the raw state. If the int at
      // offset 76 is zero, nothing is written but bvs still advances both positions. Example: with
      // the field nonzero and state6 equal to 0, the loop writes 1 then 0, twice.
      do
      {
          if(*(int*)((byte*)i+76)!=0)
          {
              int inverted1;
              if(state6==0)
                  inverted1=1;
              else
                  inverted1=0;
              bwa(dataMngr,inverted1);
          }
          bvs(dataMngr,1);
          if(*(int*)((byte*)i+76)!=0)
              bwa(dataMngr,state6);
          bvs(dataMngr,1);
          count1--;
      }while(count1>0U);
      count2=2U;
      do
      {
          if(*(int*)((byte*)i+80)!=0)
          {
              int inverted2;
              if(state6==0)
                  inverted2=1;
              else
                  inverted2=0;
              bwa(dataMngr,inverted2);
          }
          bvs(dataMngr,1);
          if(*(int*)((byte*)i+80)!=0)
              bwa(dataMngr,state6);
          bvs(dataMngr,1);
          count2--;
      }while(count2>0U);
      // The last two loops repeat the pattern with (5,5), gated by the ints at offsets 84 and 88.
      // Sixteen positions are advanced in all.
      state5=bfq(i,5,5);
      count3=2U;
      do
      {
          if(*(int*)((byte*)i+84)!=0)
          {
              int inverted3;
              if(state5==0)
                  inverted3=1;
              else
                  inverted3=0;
              bwa(dataMngr,inverted3);
          }
          bvs(dataMngr,1);
          if(*(int*)((byte*)i+84)!=0)
              bwa(dataMngr,state5);
          bvs(dataMngr,1);
          count3--;
      }while(count3>0U);
      count4=2U;
      do
      {
          if(*(int*)((byte*)i+88)!=0)
          {
              int inverted4;
              if(state5==0)
                  inverted4=1;
              else
                  inverted4=0;
              bwa(dataMngr,inverted4);
          }
          bvs(dataMngr,1);
          if(*(int*)((byte*)i+88)!=0)
              bwa(dataMngr,state5);
          bvs(dataMngr,1);
          count4--;
      }while(count4>0U);
    }

    /// <summary>
    /// Writes the ints at offsets 76, 84 and 92, skips 3 positions, writes the same three again,
    /// skips 5, then writes 108, 84, 92 and 96. That is 18 positions in total.
    /// </summary>
    internal static unsafe void bhr(CObject5575_170* i, CDataManager* dataMngr){
      bhs(i,*(short*)((byte*)i+54));
      bwa(dataMngr,*(int*)((byte*)i+76));
      bvs(dataMngr,1);
      bwa(dataMngr,*(int*)((byte*)i+84));
      bvs(dataMngr,1);
      bwa(dataMngr,*(int*)((byte*)i+92));
      bvs(dataMngr,1);
      bvs(dataMngr,3);
      bwa(dataMngr,*(int*)((byte*)i+76));
      bvs(dataMngr,1);
      bwa(dataMngr,*(int*)((byte*)i+84));
      bvs(dataMngr,1);
      bwa(dataMngr,*(int*)((byte*)i+92));
      bvs(dataMngr,1);
      bvs(dataMngr,5);
      bwa(dataMngr,*(int*)((byte*)i+108));
      bvs(dataMngr,1);
      bwa(dataMngr,*(int*)((byte*)i+84));
      bvs(dataMngr,1);
      bwa(dataMngr,*(int*)((byte*)i+92));
      bvs(dataMngr,1);
      bwa(dataMngr,*(int*)((byte*)i+96));
      bvs(dataMngr,1);
    }

    /// <summary>
    /// The attribute marshals the returned bool as a single byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool bht(CObject5575_170* i, int anlage){
        int result;
      // True for codes 10 to 119 except 19. Example: 19 gives false, 25 gives true, and 120 has
      // tens 12 and gives false.
      int tens=anlage/10;
      if(tens<1 || tens>11)
      {
            result=0;
      }
      else if(tens==1)
      {
          if(anlage-tens*10==9)
              result=0;
          else
              result=1;
      }
      else
          result=1;
        return result!=0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool bhu(CObject5575_170* i, int anlage){
        int result;
      // True for 30 to 39 except 35, for 40 to 49, and for 100 to 109.
      int tens=anlage/10;
      switch(tens)
      {
        case 3:
          if(anlage-tens*10!=5)
              result=1;
          else
              result=0;
          break;
        case 4:
        case 10:
          result=1;
          break;
        default:
          result=0;
          break;
      }
        return result!=0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool bhv(CObject5575_170* i, int anlage){
        int result;
      int tens=anlage/10;
      // digit equals anlage % 10, so a negative code gives a negative digit.
      int digit=anlage-tens*10;
	    // False for multiples of ten other than 20 and 110, and for 35. Every other value is true,
	    // including codes outside any range such as 7.
	    if((digit==0 && tens!=11 &&  tens!=2) ||
		    (tens==3 && digit==5))
        result=0;
	    else
        result=1;
        return result!=0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool bhw(CObject5575_170* i, int anlage){
		int digit;
        int result;
      int tens=anlage/10;
      digit=anlage-tens*10;
	    // Even nonzero last digits give true. Of the others, only 19 and 119 do, because the inner
	    // test reads as (tens is neither 1 nor 11) or digit is not 9. Example: 14 is true, 29 is
	    // false.
	    if(digit==0 || digit%2!=0)
      {
          if(tens!=1 && tens != 11 || digit != 9)
            result=0;
        else
            result=1;
      }
      else
          result=1;
        return result!=0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool bhx(CObject5575_170* i, int anlage){
        int result;
      int tens=anlage/10;
	    // True for 70 to 89, for 110 to 119, and for the single code 19.
	    switch(tens)
      {
        case 7:
        case 8:
		  case 11:
          result=1;
          break;
        default:
          int digit=anlage-tens*10;
          if(tens != 1 || digit != 9)
              result=0;
          else
              result=1;
          break;
      }
        return result!=0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool bhy(CObject5575_170* i, int anlage){
		// Only the code 20 gives true.
		if(anlage==20)
			return true;
		else
		return false;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool bia(CObject5575_170* i, int anlage){
        int digit;
        int result;
      int tens=anlage/10;
      digit=anlage-tens*10;
      // A last digit of 3 or 4 gives true for any tens, so 3, 23 and 113 all count; 17 and 18 are
      // added as a separate case.
      if(digit==3 || digit==4)
          result=1;
      else if(tens==1 && (digit==7 || digit==8))
          result=1;
      else
          result=0;
      return result!=0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool bib(CObject5575_170* i, int anlage){
      int result;
      int tens=anlage/10;
      // True for 30 to 39, for 70 to 79, and for 15 to 19.
      switch(tens)
      {
        case 3:
        case 7:
		      result=1;
          break;
		    default:
          int digit=anlage-tens*10;
          if(tens!=1 || digit<5)
              result=0;
          else
              result=1;
          break;
      }
      return result!=0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool bic(CObject5575_170* i, int anlage){
      int result;
      int tens=anlage/10;
      // && binds tighter than ||, so this reads as (30 to 39 except 35) or 40 to 49. It matches
      // bhu without the 100 to 109 range.
      if(tens==3 && anlage-tens*10 != 5 || tens== 4)
        result=1;
	    else
        result=0;
      return result!=0;
    }

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool bid(CObject5575_170* i, int anlage){
        int digit;
      int result;
      int tens=anlage/10;
      digit=anlage-tens*10;
      // Example: 15 to 18, all of 20 to 29, 31 to 39 except 35, 41 to 44, and 70 to 89 give true;
      // 19, 30 and 45 give false.
      switch(tens)
      {
        case 1:
          if(digit >= 5 && digit != 9)
              result=1;
          else
              result=0;
          break;
        case 2:
          result=1;
          break;
        case 3:
          if(digit >=1 && digit != 5 )
              result=1;
          else
              result=0;
          break;
        case 4:
          if(digit >=1 && digit < 5)
              result=1;
          else
              result=0;
          break;
        case 7:
        case 8:
          result=1;
          break;
	  	  default:
          result=0;
          break;
      }
		return result!=0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool bie(CObject5575_170* i, int anlage){
        int result;
      int digit;
      int tens=anlage/10;
      digit=anlage-tens*10;
      // True for 20 to 29, 41 to 44, and 80 to 89.
      switch(tens)
      {
        case 2:
          result=1;
          break;
        case 4:
          if(digit>=1 && digit < 5)
              result=1;
          else
              result=0;
          break;
        case 8:
          result=1;
          break;
        default:
          result=0;
          break;
      }
    	return result!=0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal static unsafe bool bif(CObject5575_170* i, int anlage){
        int result;
        int digit;
      int tens=anlage/10;
      digit=anlage-tens*10;
      // Only 110 and 113 give true.
      if(tens==11 && (digit==0 || digit==3))
	  		result=1;
	    else
      result=0;
      return result!=0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool big(CObject5575_170* i, int anlage){
        int digit;
      int result;
      int tens=anlage/10;
      digit=anlage-tens*10;
      // True only for 16, 18, 72, 82, 111, 112 and 114.
      switch(tens)
      {
        case 1:
          if(digit==6 || digit==8)
              result=1;
          else
              result=0;
          break;
        case 7:
        case 8:
          if(digit==2)
              result=1;
          else
              result=0;
          break;
        case 11:
          if(digit==1 || digit==2 || digit==4)
              result=1;
          else
              result=0;
          break;
        default:
          result=0;
          break;
      }
      return result!=0;
    }
}
