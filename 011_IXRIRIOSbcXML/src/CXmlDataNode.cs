/*
 * Converts a named value (a byte, short, int or string, or an array of one of these) to and from
 * the text stored in an XML frame's Value element. encode chooses the text form from the stored
 * object's runtime type: byte arrays become uppercase hex, other arrays become entries each
 * followed by "; " with any ';' doubled, and a byte named "Command" gets its command name in
 * brackets. decode reverses this from the type name read back from the frame. The static
 * constructor fills the hex digit table and the command name table that encode relies on before
 * any instance is created.
 */
using System;
using System.Text;
using System.Collections;
using System.Xml;
using IXRIRIO.allSbcModules;

namespace IXRIRIO.SbcXML {

  // ######################
  // ### class CXmlDataNode ###
  // ######################
  public class CXmlDataNode : CDataNode {

    public CXmlDataNode(){}
    /// <summary>
    /// Each overload stores its value boxed in m_object, so the parameter type chosen here becomes
    /// the runtime type that encode branches on.
    /// </summary>
    public CXmlDataNode(string a_strName, byte a_object ) {
      m_strName = a_strName;
      m_object  = a_object;
    }
    public CXmlDataNode(string a_strName, short a_object) {
      m_strName = a_strName;
      m_object  = a_object;
    }
    public CXmlDataNode(string a_strName, int a_object) {
      m_strName = a_strName;
      m_object  = a_object;
    }
    public CXmlDataNode(string a_strName, string a_object) {
      m_strName = a_strName;
      m_object  = a_object;
    }
    public CXmlDataNode(string a_strName, byte[] a_object ) {
      m_strName = a_strName;
      m_object  = a_object;
    }
    public CXmlDataNode(string a_strName, short[] a_object) {
      m_strName = a_strName;
      m_object  = a_object;
    }
    public CXmlDataNode(string a_strName, int[] a_object) {
      m_strName = a_strName;
      m_object  = a_object;
    }
    public CXmlDataNode(string a_strName, string[] a_object) {
      m_strName = a_strName;
      m_object  = a_object;
    }

    /// <summary>
    /// m_strCommands gives a display name for every byte value 0 to 255, and m_HexTable gives the
    /// uppercase hex digit for a nibble 0 to 15.
    /// </summary>
    static private string[] m_strCommands;
    static private char[] m_HexTable;
    static CXmlDataNode(){
      m_strCommands = new string[256];

      m_HexTable = new char[] { '0',
                                '1',
                                '2',
                                '3',
                                '4',
                                '5',
                                '6',
                                '7',
                                '8',
                                '9',
                                'A',
                                'B',
                                'C',
                                'D',
                                'E',
                                'F'
                              };
      
      // Every slot first gets its decimal text, so a command byte with no name, such as 200, still
      // encodes as "200(200)".
      for ( int i = 0; i < 256; i++ )
        m_strCommands[i] = i.ToString();

      // The named entries overwrite those defaults at the index given by each eCmd value cast to
      // int.
      m_strCommands[(int)eCmd.CONNECT_TO_DEVICE         ] = "connectToDevice";
      m_strCommands[(int)eCmd.DISCONNECT_FROM_DEVICE    ] = "disconnectFromDevice";

      m_strCommands[(int)eCmd.READ_ITEM                 ] = "readItem";
      m_strCommands[(int)eCmd.READ_ITEM_WITH_TIME       ] = "readItemWithTime";
      m_strCommands[(int)eCmd.READ_ASYNC_PREPARE        ] = "readAsyncPrepare";
      m_strCommands[(int)eCmd.READ_CYCLIC_REGISTER      ] = "readCyclicRegister";
      m_strCommands[(int)eCmd.READ_CYCLIC_UNREGISTER    ] = "readCyclicUnregister";
      m_strCommands[(int)eCmd.READ_CYCLIC_UNREGISTER_ALL] = "readCyclicUnregisterAll";
      m_strCommands[(int)eCmd.READ_GROUP                ] = "readGroup";
      m_strCommands[(int)eCmd.READ_GROUP_WITH_TIME      ] = "readGroupWithTime";
      m_strCommands[(int)eCmd.READ_GROUP_CYCLIC_CHANGED ] = "readGroupCyclicChanged";
      m_strCommands[(int)eCmd.READ_GROUP_CYCLIC_CHANGED_WITH_TIME ] = "readGroupCyclicChangedWithTime";
      m_strCommands[(int)eCmd.READ_GROUP_ITEM           ] = "readGroupItem";
      m_strCommands[(int)eCmd.READ_GROUP_ITEM_WITH_TIME ] = "readGroupItemWithTime";
      m_strCommands[(int)eCmd.READ_GROUP_ASYNC_PREPARE  ] = "readGroupAsyncPrepare";
      m_strCommands[(int)eCmd.READ_GROUP_CYCLIC_REGISTER] = "readGroupCyclicRegister";
      m_strCommands[(int)eCmd.READ_GROUP_CYCLIC_UNREGISTER] = "readGroupCyclicUnregister";
      m_strCommands[(int)eCmd.IS_DEVICE_CONNECTED       ] = "isDeviceConnected";

      m_strCommands[(int)eCmd.WRITE_SYNC                ] = "writeSync";
      m_strCommands[(int)eCmd.WRITE_ASYNC               ] = "writeAsync";
      m_strCommands[(int)eCmd.WRITE_ASYNC_RESULT        ] = "writeAsyncResult";
      m_strCommands[(int)eCmd.WRITE_GROUP_SYNC          ] = "writeGroupSync";
      m_strCommands[(int)eCmd.WRITE_GROUP_ASYNC         ] = "writeGroupAsync";
      m_strCommands[(int)eCmd.WRITE_GROUP_ASYNC_RESULTS ] = "writeGroupAsyncResults";

      m_strCommands[(int)eCmd.GET_ASYNC_GROUP_STATE     ] = "getAsyncGroupState";
      m_strCommands[(int)eCmd.ADD_ITEM_LIST_TO_GROUP    ] = "addItemListToGroup";
      m_strCommands[(int)eCmd.REMOVE_ITEM_LIST_FROM_GROUP] = "removeItemListFromGroup";
      m_strCommands[(int)eCmd.CLEAR_GROUP               ] = "clearGroup";
      m_strCommands[(int)eCmd.CLEAR_ALL_GROUPS          ] = "clearAllGroups";
      m_strCommands[(int)eCmd.GET_GROUP_COUNT           ] = "getGroupCount";
      m_strCommands[(int)eCmd.GET_GROUP_MEMBERS         ] = "getGroupMembers";
      m_strCommands[(int)eCmd.IS_ITEM_MEMBER_OF_GROUP   ] = "isItemMemberOfGroup";

      m_strCommands[(int)eCmd.SET_LANGUAGE              ] = "setLanguage";
      m_strCommands[(int)eCmd.GET_LAST_ERROR            ] = "getLastError";
      m_strCommands[(int)eCmd.GET_MODULE_NAME           ] = "getModuleName";
      m_strCommands[(int)eCmd.GET_COMMUNICATION_PARAMS  ] = "getCommunicationParams";
      m_strCommands[(int)eCmd.GET_DEVICE_PARAMS         ] = "getDeviceParams";
      m_strCommands[(int)eCmd.GET_CONNECTION            ] = "getConnection";
      m_strCommands[(int)eCmd.SET_COMMUNICATION_PARAMS  ] = "setCommunicationParams";
      m_strCommands[(int)eCmd.SET_DEVICE_PARAMS         ] = "setDeviceParams";
      m_strCommands[(int)eCmd.SET_CONNECTION            ] = "setConnection";

      m_strCommands[(int)eCmd.RECEIVE_SERVER_PROPERTIES ] = "receiveServerProperties";
      m_strCommands[(int)eCmd.PING                      ] = "ping";
      m_strCommands[(int)eCmd.GET_USER_COUNT            ] = "getUserCount";
      m_strCommands[(int)eCmd.GET_USERS                 ] = "getUsers";

      m_strCommands[(int)eCmd.REQUEST_ADDITIONAL_SERVICE] = "requestAdditionalService";
      m_strCommands[(int)eCmd.RELEASE_ADDITIONAL_SERVICE] = "releaseAdditionalService";

      m_strCommands[(int)eCmd.REGISTER_MONITOR_FUNCTION  ] = "registerMonitorFunction";
      m_strCommands[(int)eCmd.UNREGISTER_MONITOR_FUNCTION] = "unregisterMonitorFunction";
      m_strCommands[(int)eCmd.SET_NOTIFICATION_METHOD    ] = "setNotificationMethod";
      m_strCommands[(int)eCmd.TEST_NOTIFICATION          ] = "testNotification";
      m_strCommands[(int)eCmd.GET_MONITOR_FUNCTION       ] = "getMonitorFunction";
      m_strCommands[(int)eCmd.GET_MONITOR_FUNCTION_COUNT ] = "getMonitorFunctionCount";
      m_strCommands[(int)eCmd.GET_MONITOR_FUNCTIONS      ] = "getMonitorFunctions";
      m_strCommands[(int)eCmd.GET_NOTIFICATION_METHOD    ] = "getNotificationMethod";
      m_strCommands[(int)eCmd.GET_LAST_ITEM_ERROR        ] = "getLastItemError";

      m_strCommands[(int)eCmd.GET_EXPERT_LIST] = "GET_EXPERT_LIST";
      m_strCommands[(int)eCmd.CONNECT_TO_EXPERT] = "CONNECT_TO_EXPERT";
      m_strCommands[(int)eCmd.REGISTER_DAEMON] = "REGISTER_DAEMON";

      m_strCommands[(int)eCmd.DISCONNECT_FROM_SERVER    ] = "disconnectFromServer";
      
    }

    /// <summary>
    /// Überschreibt die Methode zum wandeln eines DataElemtes in einen string
    /// Ersetzt Methode in sbc2DataNode
    /// </summary>
    public override System.Object encode(){
      // Every array type derives from System.Array, so all array values take this branch and
      // return before the Command check below.
      if ( m_object.GetType().IsSubclassOf( typeof( System.Array ) ) ){
        StringBuilder Item = new StringBuilder();
        // The type name is compared exactly, so only byte arrays are hex-encoded and every other
        // array uses the separator form.
        if ( m_object.GetType().Name == "Byte[]" ){
          byte[] arr = (byte[])m_object;
          // Each byte yields exactly two characters, so the final length is known in advance.
          Item.Capacity = arr.Length * 2;
          foreach ( byte Byte in arr ){
            // The high nibble comes first. For 0x1F, 0x1F >> 4 = 1 gives '1' and 0x1F & 15 = 15
            // gives 'F', producing "1F".
            Item.Append( m_HexTable[Byte >> 4 ] );
            Item.Append( m_HexTable[Byte & 15 ] );
          }
        } else {
          System.Array arr = (System.Array)m_object;
          // Each element's ToString is used, and every entry, including the last, is followed by
          // "; ". For example, {1, -2} becomes "1; -2; ".
          foreach ( System.Object obj in arr ){
            string str = obj.ToString();
            // Doubling ';' lets decode tell a literal semicolon from an entry terminator. {"a;b",
            // "c"} becomes "a;;b; c; ".
            str = str.Replace(";", ";;");
            Item.Append(str);
            Item.Append( "; " );
          }
        }
        return Item.ToString();
      }
      // Only a byte whose node name is exactly "Command" gets the bracketed name. For example, a
      // byte holding CONNECT_TO_DEVICE encodes as its number followed by "(connectToDevice)".
      if ( m_strName == "Command" && m_object.GetType() == typeof( byte ))
        return m_object.ToString() + "(" + m_strCommands[(int)(byte)m_object] +")";


      return m_object.ToString();
    }

    /// <summary>
    /// Überschreibt die Methode zum decodieren
    /// Ersetzt Methode in sbc2DataNode
    /// </summary>
    public override void decode(System.Object a_Object, System.Type a_Type ){
      // a_Object must be a string. The target type comes from a_Type.Name, for example "Int32" or
      // "String[]", and any name not listed falls through to the XmlException at the end.
      string str = (string)a_Object;
      switch ( a_Type.Name ){
        case "Byte":
          // A Command value must contain '(' so that only the leading number is parsed:
          // "5(readItem)" is cut to "5".
          if ( m_strName == "Command" ){
            // der CommandNamen abschneiden
            str = str.Substring(0, str.IndexOf("(" ) );
          }
          m_object = Byte.Parse( str );
          break;
        case "Int16":
          m_object = Int16.Parse( str );
          break;
        case "Int32":
          m_object = Int32.Parse( str );
          break;
        case "String":
          m_object = str;
          break;

        case "Byte[]":
          // An empty Value text means an empty array for every array type, which bypasses the
          // parsing below.
          if ( str == "" ){
            m_object = new byte[0];
            break;
          }
          // Two hex characters make one byte. With an odd length, the last character is ignored by
          // the integer division.
          int length = str.Length / 2;
          byte[] byteArr = new byte[length];
          int i = 0;
          for ( int c = 0; c < length; c++ ){
            char c1 = str[i++];
            char c2 = str[i++];
            // The subtraction maps '0' to '9' onto 0 to 9, and letters are pulled down by 7. For
            // "1F", 'F' gives 70 - 48 = 22, and 22 - 7 = 15, so the byte is (1 << 4) + 15 = 31.
            int j1 = c1 - '0';
            if ( j1 > 9 )
              j1 -= 7;
            int j2 = c2 - '0';
            if ( j2 > 9 )
              j2 -= 7;
            byteArr[c] = (byte)( (j1 << 4) + j2 );
          }
          m_object = byteArr;
          break;
        case "Int16[]":
          if ( str == "" ){
            m_object = new short[0];
            break;
          }
          // Splitting on ';' leaves one extra piece after the final terminator. "1; -2; " splits
          // into "1", " -2" and " ", so the array gets 3 - 1 = 2 entries, and Trim removes the
          // spaces.
          string[] shortStr = str.Split( new char[1] { ';'} );
          short[] shortArr = new short[shortStr.Length - 1];
          for ( int c = 0; c < shortArr.Length; c++ )
            shortArr[c] = Int16.Parse( shortStr[c].Trim() );
          m_object = shortArr;
          break;
        case "Int32[]":
          if ( str == "" ){
            m_object = new int[0];
            break;
          }
          string[] intStr = str.Split( new char[1] { ';'} );
          int[] intArr = new int[intStr.Length - 1];
          for ( int c = 0; c < intArr.Length; c++ )
            intArr[c] = Int32.Parse( intStr[c].Trim() );
          m_object = intArr;
          break;
        case "String[]":
          if ( str == "" ){
            m_object = new string[0];
            break;
          }

          // A small state machine reverses the escaping from encode. After a ';', a following ' '
          // closes the current entry, a second ';' adds a literal semicolon, and any other
          // character throws. Tracing "a;;b; c; " gives "a;b" and then "c".
          ArrayList strColl = new ArrayList();
          StringBuilder strBuilder = new StringBuilder();
          bool escapeMode = false;

          for (int c = 0 ; c < str.Length; c++ ){
            if ( escapeMode ){
              if ( str[c] == ' ' ) {
                strColl.Add( strBuilder.ToString());
                strBuilder.Length = 0;
              }else if ( str[c] == ';' ){
                strBuilder.Append(';');
              }else 
                throw new System.ArgumentException( "Unbekannter Escapecode !");
              escapeMode = false;
            }else if ( str[c] == ';' )
              escapeMode = true;
            else
              strBuilder.Append(str[c]);
          }

          // An entry is added only when a "; " closes it, so characters after the last terminator
          // are not included in the result.
          m_object = strColl.ToArray(  typeof(string) );
          break;
        default:
          throw new System.Xml.XmlException( "Unbekannter Type:" + a_Type.Name );
      }
    }

  }// class
}// namespace
