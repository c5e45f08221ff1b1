/*
 * Holds a single string constant, DefaultNamespace, for shared use.
 */
namespace Galnetra.Common.Lib
{
    public static class WebServicesConst
    {
        public const string DefaultNamespace = "http://www.vendor.example";
    }
}
