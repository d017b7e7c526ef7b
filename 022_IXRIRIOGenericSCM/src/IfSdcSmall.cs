namespace IXRIRIO.GenericSCM
{
  public interface IfSdcSmall
  {
    void connectToDevice();	// throws exception on failure
    void disconnectFromDevice();	// undone/cleanup tasks
    
    /*!
     * \brief writeSync
     * 
     * Writes a value to a given item and returns after finished writing. 
     * 
     * \param a_strItem name of item
     * \param a_strData value to write
     * \return
     * 0 -> is not writing
     * 1 -> is writing
     * >1 -> number of remaining write calls (somebody else wrote in between, the value has to be checked again)
     */
    byte writeSync(string a_strItem, string a_strData);	// writes a value to the device

    // the module name should remain valid after disconnect is called (but does not have to be valid before connect was called)
    string getModuleName();

    // checks if the device is connected
    bool isDeviceConnected(); // throws exception when timeout exceeded

    // reads an item's value and the timestamp
    // the result can ommit the time stamp and set it to the current time
    void readItemWithTime(string a_strItem, out string a_pData, out int a_pTimeStamp, out byte a_pResult);

    // set language and update all other languages settable at runtime
    void setLanguage(string a_strLanguage);
    
	string getLastError();
  }
}
