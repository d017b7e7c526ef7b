/*
 * Looks for a file in the current directory and up to four parent levels, checking at each level
 * the bare name and the name under a given subdirectory.
 */
using System.IO;

namespace IXRIRIO.PureBaseTools
{
    public class CFileFinder
    {
        public static string findFile(string a_strFilename, string a_strDirectory)
        {
            // try first in current dir plus with some parent dir added 
            string tDir = "";
            for (int i = 0; i < 5; ++i)
            {
                if (File.Exists(tDir + a_strFilename))
                {
                    return tDir + a_strFilename;
                }
                if (File.Exists(tDir + a_strDirectory + "\\" + a_strFilename))
                {
                    return tDir + a_strDirectory + "\\" + a_strFilename;
                }
                tDir += "..\\";
            }

            // If nothing is found the name comes back unchanged, the same string as a hit in the
            // current directory.
            return a_strFilename;
        }
    }
}
