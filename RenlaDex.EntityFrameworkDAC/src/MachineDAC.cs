/*
 * Closes the generic EntityFrameworkDAC over the Machine entity, adding no members.
 */
using SelraLin.EntityFramework;

namespace RenlaDex.EntityFrameworkDAC
{
    public class MachineDAC : EntityFrameworkDAC<SelraLin.EntityFramework.Machine>
    {
        public MachineDAC() : base() { }
    }
}
