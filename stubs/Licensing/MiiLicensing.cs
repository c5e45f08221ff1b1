// Stands in for the licence library that CynoVia's Tools/LicenseTool.cs imports (the client of a
// licence server, not served by any registry). No licence can be had through it: every check refuses.
using System;

namespace MiTekLicensing
{
    /// <summary>
    /// The licence checks. Every check returns key 0, which the caller reads as "no valid licence";
    /// no key, setting, environment variable or date changes that.
    /// </summary>
    public static class MiiLicensing
    {
        /// <summary>
        /// Handler called when an active licence ends during a session.
        /// </summary>
        /// <param name="errId">The reason the licence ended.</param>
        public delegate void Callback(int errId);

        /// <summary>
        /// Registers the handler for the end of a licence. No licence is ever active here, so none
        /// ends and the handler is never called.
        /// </summary>
        /// <param name="secret">The caller's secret.</param>
        /// <param name="callback">The handler.</param>
        public static void Register(string secret, Callback callback)
        {
        }

        /// <summary>
        /// Checks the licence of a module and warns (on standard error) that there is none.
        /// </summary>
        /// <param name="args">The module asked for.</param>
        /// <param name="redistributableName">The name of the program asking.</param>
        /// <param name="seed">Set to 0.</param>
        /// <returns>0: no valid licence.</returns>
        public static int CheckMiTekSecurity(LicenseArgs args, string redistributableName, ref int seed)
        {
            Console.Error.WriteLine("{0}: no licence for module {1}; no licence can be activated.", redistributableName, args.Module);
            return CheckMiTekSecurityWithoutWarning(args, redistributableName, ref seed);
        }

        /// <summary>
        /// Checks the licence of a module without a warning.
        /// </summary>
        /// <param name="args">The module asked for.</param>
        /// <param name="redistributableName">The name of the program asking.</param>
        /// <param name="seed">Set to 0.</param>
        /// <returns>0: no valid licence.</returns>
        public static int CheckMiTekSecurityWithoutWarning(LicenseArgs args, string redistributableName, ref int seed)
        {
            seed = 0;
            return 0;
        }

        /// <summary>
        /// Gets the name the active licence is registered to.
        /// </summary>
        /// <returns>An empty string: no licence is active.</returns>
        public static string GetMe()
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// The module whose licence is asked for.
    /// </summary>
    public class LicenseArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseArgs"/> class.
        /// </summary>
        /// <param name="module">The module code.</param>
        public LicenseArgs(int module)
        {
            Module = module;
        }

        /// <summary>
        /// Gets the module code.
        /// </summary>
        public int Module { get; private set; }
    }
}
