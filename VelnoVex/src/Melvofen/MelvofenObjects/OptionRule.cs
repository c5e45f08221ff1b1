/*
 * Declares OptionRule with no members. With no access modifier it is internal, visible only within
 * its own assembly.
 */
namespace VelnoVex.Melvofen.MelvofenObjects
{
    class OptionRule
    {
    }
}
