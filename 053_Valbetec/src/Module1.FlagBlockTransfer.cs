/*
 * Moves five fixed-length runs of per-index values between i and dataMngr, each run handled by a
 * reading method and a writing method. Reading methods call bvu once per index and store the
 * result in i. Writing methods fetch each value from i, pass it to bwa and then call
 * bvs(dataMngr,1). Indices are 1-based and inclusive, and each read and write pair shares its
 * bound (33, 31, 12, 2, 12), which keeps the two sides aligned. bho and bhp write entries derived
 * from flags of i in a fixed order.
 */
using System.Windows.Forms;
unsafe partial class Module1
{
    /// <summary>
    /// Reads indices 1 through 33. The do-while runs its body before testing, so index 1 is always
    /// handled.
    /// </summary>
    internal static unsafe void bhe(CObject5575_170* i, CDataManager* dataMngr){
      int index;
      index=1;
      do
      {
          bgr(i,index,bvu(dataMngr));
          index=index+1;
      }while(index<=33);
    }

    /// <summary>
    /// Write side of bhe over the same 33 indices. Here each value gets its own bvs call, while the
    /// read side only calls bvu.
    /// </summary>
    internal static unsafe void bhf(CObject5575_170* i, CDataManager* dataMngr){
      int index;
      index=1;
      do
      {
          bwa(dataMngr,bgs(i,index));
          bvs(dataMngr,1);
          index=index+1;
      }while(index<=33);
    }

    internal static unsafe void bhg(CObject5575_170* i, CDataManager* dataMngr){
      int index;
      index=1;
      do
      {
          bgt(i,index,bvu(dataMngr));
          index=index+1;
      }while(index<=31);
    }

    internal static unsafe void bhh(CObject5575_170* i, CDataManager* dataMngr){
      int index;
      index=1;
      do
      {
          bwa(dataMngr,bgu(i,index));
          bvs(dataMngr,1);
          index=index+1;
      }while(index<=31);
    }

    internal static unsafe void bhi(CObject5575_170* i, CDataManager* dataMngr){
      int index;
      index=1;
      do
      {
          bgv(i,index,bvu(dataMngr));
          index=index+1;
      }while(index<=12);
    }

    internal static unsafe void bhj(CObject5575_170* i, CDataManager* dataMngr){
      int index;
      index=1;
      do
      {
          bwa(dataMngr,bgw(i,index));
          bvs(dataMngr,1);
          index=index+1;
      }while(index<=12);
    }

    /// <summary>
    /// Shortest run: exactly two indices, 1 and 2.
    /// </summary>
    internal static unsafe void bhk(CObject5575_170* i, CDataManager* dataMngr){
      int index;
      index=1;
      do
      {
          bgx(i,index,bvu(dataMngr));
          index=index+1;
      }while(index<=2);
    }

    internal static unsafe void bhl(CObject5575_170* i, CDataManager* dataMngr){
      int index;
      index=1;
      do
      {
          bwa(dataMngr,bgy(i,index));
          bvs(dataMngr,1);
          index=index+1;
      }while(index<=2);
    }

    internal static unsafe void bhm(CObject5575_170* i, CDataManager* dataMngr){
      int index;
      index=1;
      do
      {
          bgz(i,index,bvu(dataMngr));
          index=index+1;
      }while(index<=12);
    }

    internal static unsafe void bhn(CObject5575_170* i, CDataManager* dataMngr){
      int index;
      index=1;
      do
      {
          bwa(dataMngr,bha(i,index));
          bvs(dataMngr,1);
          index=index+1;
      }while(index<=12);
    }

    /// <summary>
    /// Writes three entries from (6,2), (6,3) and the short at offset 56. Example: with (6,2) set
    /// and the short equal to 3, the entries are 1, 1, 1; with the short equal to 2, they are 1, 1,
    /// 0. With (6,2) clear, only (6,3) can set the first entry.
    /// </summary>
    internal static unsafe void bho(CObject5575_170* i, CDataManager* dataMngr){
      int third;
      int second;
      short code;
        int first;
      if(bfq(i,6,3)==0 && bfq(i,6,2)==0)
          first=0;
      else
          first=1;
        bwa(dataMngr,first);
        bvs(dataMngr,1);
      if(bfq(i,6,2)!=0 
          && ((code= *(short*)((byte*)i+56))==2||code==3))
          second=1;
      else
          second=0;
        bwa(dataMngr,second);
        bvs(dataMngr,1);
      if(bfq(i,6,2)!=0 && *(short*)((byte*)i+56)==3)
          third=1;
      else
          third=0;
        bwa(dataMngr,third);
        bvs(dataMngr,1);
    }

    /// <summary>
    /// Writes 25 entries from bik flags in a fixed order. Positions 3, 16, 19 and 22 are always 0,
    /// and flags 6, 7, 10, 11 and 16 each appear twice.
    /// </summary>
    internal static unsafe void bhp(CObject5575_170* i, CDataManager* dataMngr){
      bwa(dataMngr,bik(i,0));
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,1));
        bvs(dataMngr,1);
      bwa(dataMngr,0);
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,6));
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,7));
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,8));
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,9));
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,10));
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,11));
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,16));
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,4));
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,5));
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,15));
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,12));
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,13));
        bvs(dataMngr,1);
      bwa(dataMngr,0);
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,2));
        bvs(dataMngr,1);
      byte flag3=bik(i,3);
        int combined;
        int flag14;
        // This entry is 1 when flag 3 is set, or when flag 14 is set and bia holds for the short
        // at offset 54. bia accepts last digits 3 or 4 and the codes 17 and 18, so flag 14 with 23
        // counts but with 27 it does not.
        if(bik(i,14) != 0 && bia(i, *(short*)((byte*)i+54)))
          flag14=1;
        else
            flag14=0;
        if(flag3==0 && flag14==0)
          combined=0;
        else
            combined=1;
      bwa(dataMngr,combined);
        bvs(dataMngr,1);
      bwa(dataMngr,0);
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,6));
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,7));
        bvs(dataMngr,1);
      bwa(dataMngr,0);
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,10));
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,11));
        bvs(dataMngr,1);
      bwa(dataMngr,bik(i,16));
        bvs(dataMngr,1);
    }
}
