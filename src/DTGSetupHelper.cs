using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;

namespace DTGUpdateCatalogue
{
    /// <summary>
    /// Knows the config file and applies the DTM500 patch.
    /// </summary>
    public class DTGSetupHelper
    {
        /// <summary>
        /// DTM500Config.xml beside the executable.
        /// </summary>
        public static string configFilePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DTM500Config.xml");

        /// <summary>
        /// Copies the files of Patch/DTMVersion under the install folder into it, overwriting.
        /// </summary>
        public void RunDTM500Patch()
        {
            string strInstallPath = DTM500Config.GetValue(Program.XPATH_INSTALLEDPATH);
            string strPatchPath = Path.Combine(strInstallPath, "Patch", DTM500Config.GetValue(Program.XPATH_DTMVERSION));
            if (!Directory.Exists(strPatchPath))
                return;

            foreach (string strFile in Directory.GetFiles(strPatchPath))
            {
                File.Copy(strFile, Path.Combine(strInstallPath, Path.GetFileName(strFile)), true);
                Trace.WriteLine("DRAVEVIO DTM500 Patch: " + strFile + " copied to " + strInstallPath);
            }
        }
    }
}
