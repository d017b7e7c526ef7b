#region Using directives

using System.Threading;

#endregion

namespace IXRIRIO.GenericSCM
{
  public interface IfSdcSmallEx : IfSdcSmall
  {
    // wait for result

    // is triggered when readResult() or writeResult() have results
    AutoResetEvent resultEvent { get; }


    // read result

    // returns written result count
    byte[] writeResult();

    // reads a result
    // * triggers resultEvent if resultEvent was not triggered previously and not all results have been read.
    // * The answer is cleared after the call... it can only be read once
    void readResult(out string[] a_strData, out int[] a_nTimeStamps, out byte[] a_nResults);

    // sends a write request for a list of items   
    void writeItemListAsync(string[] a_strItems, string[] a_strData);

    // sends a request for a list of items   
    void readItemListWithTimeAsync(string[] a_strItems);

    string getLastItemError( string a_strItem );
  }

  // an extension containing a polling queue
  public interface IfSdcSmallExCyclic : IfSdcSmallEx, IfSdcSmall
  {
    void setCyclicQueue(string[] a_strItems);
    void fillCyclicQueue(out string[] a_strData, out int[] a_pTimeStamps, out byte[] a_nResults);
  }
}
