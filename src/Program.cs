/*
 * Writes the application's install directory, and optionally a DTM version from the first
 * command-line argument, into a configuration XML, then runs a DTM500 patch and refreshes the
 * device catalogue. An exception while loading, saving or patching skips the remaining steps of
 * that block and is only traced. The catalogue refresh sits in the finally block, so it is
 * attempted in every case, and its own errors are traced too.
 */
using System;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;
using System.Xml;
using System.IO;
using System.Diagnostics;
using DTGFDTManagerNet;

namespace DTGUpdateCatalogue
{
    static class Program
    {
        internal const string XPATH_INSTALLEDPATH = "/ABBDTM500Config/InstalledPath";
        private const string REMOVEABLE_INSTALL_PATH = @"Library\FDT";
        internal const string XPATH_DTMVERSION = "/ABBDTM500Config/DTMVersion";

        /// <summary>
        /// The main entry point for the application.
        /// </summary> 
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string strInstallPath;
            XmlDocument objConfiDoc;
            XmlNode objNode;
            XmlNode verNode;
            DTGSetupHelper objSetupHelper;
            clsTkDispatcher tkDispatcher;

            try
            {
                strInstallPath = Path.GetDirectoryName(Application.ExecutablePath);
                // Every occurrence of the removable segment is cut out, so an executable folder of
                // C:\App\Library\FDT becomes C:\App\ (trailing separator kept).
                strInstallPath = strInstallPath.Replace(REMOVEABLE_INSTALL_PATH, string.Empty);

                DTM500Config.UpdateConfigFilePath(DTGSetupHelper.configFilePath);
                objConfiDoc = new XmlDocument();
                objConfiDoc.Load(DTGSetupHelper.configFilePath);
                objNode = objConfiDoc.SelectSingleNode(XPATH_INSTALLEDPATH);
                // If the node is absent, the stored install path is left as it was.
                if (objNode != null)
                    objNode.InnerText = strInstallPath;

                // An empty or missing first argument keeps the existing DTMVersion value.
                if (args.Length > 0 && !string.IsNullOrEmpty(args[0]))
                {
                    verNode = objConfiDoc.SelectSingleNode(XPATH_DTMVERSION);
                    if (verNode != null)
                        verNode.InnerText = args[0];
                }

                // The edited document is written back before the patch runs.
                objConfiDoc.Save(DTGSetupHelper.configFilePath);                

                objSetupHelper = new DTGSetupHelper();
                if (null != objSetupHelper)
                {
                    objSetupHelper.RunDTM500Patch();
                }
                
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Exception ins DRAVEVIO DTM500 Device Catalogue Updation:  " + ex.Message + "\n" + ex.StackTrace);
            }
            finally
            {
                try
                {
                    System.Diagnostics.Trace.WriteLine("DRAVEVIO DTM500 Device Catalogue Updation.....Starts now");
                    // Reached whether or not the configuration update and patch succeeded.
                    tkDispatcher = new clsTkDispatcher();
                    tkDispatcher.RefreshDeviceCatalogue();
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Source + @" : " + ex.Message + ex.StackTrace);
                }
                
                System.Diagnostics.Trace.WriteLine("DRAVEVIO DTM500 Device Catalogue has been updated successfully");
            }
        }
    }
}
