/*
 * Wraps CollectedSourceProgramsDAC with pass-through calls and builds a dictionary of non-ignored
 * source programs keyed by ID. CollectedItemDefinitionsBC uses that dictionary to drop item
 * definitions whose source program is missing or ignored.
 */
using System.Linq.Expressions;
using System.Collections.Generic;
using SelraLin;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;
using System.Linq;
using LANROTROBlackpointGeneral;

namespace VelnoVex.EntityFramework
{
    public class CollectedSourceProgramsBC
    {
        private CollectedSourceProgramsDAC _dac;
        public Dictionary<int, CollectedSourcePrograms> CollectedProgramDictionary { get; set; } 
        
        public CollectedSourceProgramsBC()
        {
            ResetDAC();
        }
        private void ResetDAC()
        {
            _dac = new CollectedSourceProgramsDAC();
        }

        public void Create(CollectedSourcePrograms sourceProgram)
        {
            _dac.Create(sourceProgram);
        }
        public CollectedSourcePrograms Read(int sourceProgramId)
        {
            return _dac.Read(sp => sp.SourceProgramId == sourceProgramId);
        }
        public IEnumerable<CollectedSourcePrograms> ReadAll()
        {
            // Replaced on each ReadAll, so programs that were removed or newly ignored drop out.
            CollectedProgramDictionary = new Dictionary<int, CollectedSourcePrograms>();
             List<CollectedSourcePrograms> progList = _dac.ReadAll().ToList();
            foreach (CollectedSourcePrograms prog in progList)
            {
                if (prog.Ignore)
                    continue;
                // Add throws on a repeated SourceProgramId among the non-ignored programs.
                CollectedProgramDictionary.Add(prog.SourceProgramId, prog);
            }
            // Calls the data layer a second time and returns that unfiltered result, so ignored
            // programs appear in the returned sequence but not in the dictionary.
            return _dac.ReadAll();
        }
        public void Update(CollectedSourcePrograms sourceProgram)
        {
            _dac.Update(sourceProgram);
        }

        public void Delete(CollectedSourcePrograms sourceProgram)
        {
            _dac.Delete(sourceProgram);
        }
        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
