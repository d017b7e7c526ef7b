/*
 * Pre-write check over a two-entry parameter list; returns false only when both conditions below
 * hold, otherwise true.
 */
using System.Windows.Forms;

using IXRIRIO.DeviceModule;

namespace IXRIRIO.Zenvitec3730_4_CS_8
{
    public class CWrite
    {

        [FunctionTypeAttribute ( FunctionTypes.PreWriteCompare ) ]
        public static bool PreWriteCompare
        ( 
            [ListSize ( 2 ) ]CParameterDataList a_data
        )
        {
            // Index 5 is the sixth character of the first entry's value; the second entry must
            // equal exactly 1.
            if  ( ( a_data [ 0 ].Value [ 5 ] == '5' ) && (a_data[1].intValue == 1))
            {
                return false;
            }
            return true;      
        }


    }
}
