using MiTekLicensing;
using System;
using System.Reflection;
using System.Windows.Forms;
using VelnoVex.Settings;
using LANROTROBlackpointGeneral.Tools;
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.Constants;
using Microsoft.Win32;

namespace CynoVia.Tools
{
    /// <summary>
    /// Verifies that the proper license is active to continue forward
    /// </summary>
    public static class LicenseTool
    {

        /// <summary>
        /// The _license callback secret
        /// </summary>
        private const string _licenseCallbackSecret = "LICENSE_CALLBACK_SECRET";

        /// <summary>
        /// Checks the mi tek module.
        /// </summary>
        /// <param name="MODULE_CODE">The module_ code.</param>
        /// <returns><c>true</c> if [is mi tek module valid] [the specified module_ code]; otherwise, <c>false</c>.</returns>
        public static bool CheckMiTekModule(int MODULE_CODE)
        {
            return CheckMiTekModule(MODULE_CODE, false);
        }

        /// <summary>
        /// Checks the mi tek module.
        /// </summary>
        /// <param name="MODULE_CODE">The module_ code.</param>
        /// <param name="withOutWarning">if set to <c>true</c> [with out warning].</param>
        /// <returns><c>true</c> if [is mi tek module valid] [the specified module_ code]; otherwise, <c>false</c>.</returns>
        public static bool CheckMiTekModule(int MODULE_CODE, bool withOutWarning)
        {
            // The terminate callback is registered again on every check.
            MiiLicensing.Register(_licenseCallbackSecret, new MiiLicensing.Callback(MiiLicensingTerminateHandler));
            bool isLicenseValid = false;
            int seed = 0;
            // check that there is a valid license
            string redistributableName = string.Format("{0}:{1} v{2}", BLPConstants.BLACKPOINT, MODULE_CODE, Assembly.GetExecutingAssembly().GetName().Version.ToString());
            LicenseArgs args = new LicenseArgs(MODULE_CODE);
            int keyCode = 0;
            if (withOutWarning)
            {
                keyCode = MiiLicensing.CheckMiTekSecurityWithoutWarning(args, redistributableName, ref seed);
            }
            else
            {
                keyCode = MiiLicensing.CheckMiTekSecurity(args, redistributableName, ref seed);
            }
            // The licence library returns a seed and a key. The key is valid only when it equals
            // the first Random value drawn from that seed, and zero always means invalid.
            Random rnd = new Random(seed);
            // if the codes don't match or are not valid, the license is invalid
            if (keyCode == 0 || rnd.Next() != keyCode)
            {
                isLicenseValid = false;
            }
            else
            {
                isLicenseValid = true;
            }
            return isLicenseValid;

        }

        /// <summary>
        /// Miis the licensing terminate handler.
        /// </summary>
        /// <param name="errId">The err id.</param>
        private static void MiiLicensingTerminateHandler(int errId)
        {
            // The message is shown only when GetMe returns a non-empty value.
            if (!string.IsNullOrEmpty(MiiLicensing.GetMe()))
            {
                MessageBox.Show("SAPPHIRE Build license is invalid. Reactivation is required.\nAutoCAD Architecture will continue to run without SAPPHIRE Build functionality unless license activation/renewal occurs.");
            }
        }

        /// <summary>
        /// Checks the license tools to see if a valid license is in place to prevent the plugin from crashing when an invalid license is in place.
        /// </summary>
        /// <returns><c>true</c> if [is SMPD blackpoint plot cutter license valid] [the specified status is interior]; otherwise, <c>false</c>.</returns>
        public static bool CheckValidBaseLicense()
        {
            //check is license is valid
            GeneralSettings.IsValidLicense = LicenseTool.CheckMiTekModule(Definitions.BLACKPOINT);
            // The result is also stored in GeneralSettings, so later code can read it without
            // checking again.
            return GeneralSettings.IsValidLicense;
        }

        /// <summary>
        /// Checks for license for export to MxF only
        /// </summary>
        /// <returns><c>true</c> if [is SMPD blackpoint plot cutter license valid] [the specified status is interior]; otherwise, <c>false</c>.</returns>
        public static bool CheckMxfLicenseOnly()
        {
            // Each check can show a licence warning, because withOutWarning is false.
            bool mxfLicense = (LicenseTool.CheckMiTekModule(Definitions.FEATURE_MXF_EXPORT));
            bool acaLicense = (LicenseTool.CheckMiTekModule(Definitions.FEATURE_CORE_ACA));
            // True only for an MXF export licence without the core ACA feature.
            return mxfLicense && !acaLicense;
        }
    }
}
