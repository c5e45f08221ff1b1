/*
 * Forwards each command log to a CommandLogDAC built once in the constructor, using
 * ImmediateCreate; the class offers no separate save step.
 */
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    public class CommandLogBC
    {
        private CommandLogDAC _dac;

        public CommandLogBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new CommandLogDAC();
        }
        
        public void Create(CommandLog commandLog)
        {
            _dac.ImmediateCreate(commandLog);
        }
    }
}
