/*
 * Declares an empty class whose only constructor does nothing.
 */
namespace GALNETRA.ServerUtils
{
    public class CrystalReport
    {
        public CrystalReport()
        {
        }
    }

}
