/*
 * Passes ComponentDescription records through a DAC built over the caller's context. The one
 * lookup with logic tries a component's display name before its description, and the remaining
 * methods forward unchanged, with SaveChanges returning the DAC's Result.
 */
using System.Collections.Generic;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    public class ComponentDescriptionBC
    {
        private ComponentDescriptionDAC _dac;
        private ricEntities _ric;

        public ComponentDescriptionBC(ricEntities ric)
        {
            _ric = ric;
            ResetDAC();
        }

        private void ResetDAC()
        {
            // Only the constructor calls this, so the DAC always sits over the stored context.
            _dac = new ComponentDescriptionDAC(_ric);
        }

     public void Create(ComponentDescription componentdescription)
        {
            _dac.Create(componentdescription);
        }



        public ComponentDescription Read(string componentName)
        {
            // The Description query runs only when the DisplayName read returns null. For example,
            // "Valve" found as a display name never reaches the second query, even if another row
            // has it as a description.
            return _dac.Read(c => c.DisplayName == componentName) ??
                   _dac.Read(c => c.Description == componentName);
        }

        public IEnumerable<ComponentDescription> ReadAll()
        {
            return _dac.ReadAll();
        }

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }

        public void Update(ComponentDescription componentdescription)
        {
            _dac.Update(componentdescription);
        }


        public void Delete(ComponentDescription componentdescription)
        {
            _dac.Delete(componentdescription);
        }
    }
}
