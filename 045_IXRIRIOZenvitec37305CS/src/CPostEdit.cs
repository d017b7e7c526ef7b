/*
 * Prefixes a blank to the text in the second list entry when the first entry's integer is nonzero
 * and the text lacks one, then cuts it to the length in the third entry.
 */
using System.Collections.Generic;
using IXRIRIO.DeviceModule;

namespace IXRIRIO.Zenvitec3730_5_CS
{
    public class CPostEdit//name of class must also appear in Main.cs file "PostEditFunction"
    {
        [FunctionType(FunctionTypes.method)]
        public static bool PostEditInsertBlank([ListSize(3)] CParameterDataList a_data)//name of function must also appear in Main.cs file "PostEditFunction"
        {
            if (a_data[0].intValue == 0)
                return true;

            if (a_data[1].Value.Length == 0 || a_data[1].Value[0] != ' ')
            {
                a_data[1].Value = " " + a_data[1].Value;//the purpose of this postedit function is only to add a blank in front of status text params which is necessary due to a bug in module generator, so there is no need to check length of Value, but just to be sure:
                // Example: limit 8 and "ABCDEFGH" gives " ABCDEFGH" of 9 characters, so Remove(8)
                // drops the final H.
                if (a_data[1].Value.Length > a_data[2].intValue)
                    a_data[1].Value = a_data[1].Value.Remove(a_data[2].intValue);
            }
                return true;
        }
    }
}
