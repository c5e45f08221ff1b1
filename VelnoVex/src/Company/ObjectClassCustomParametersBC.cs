/*
 * Gives the business layer create, read, update and delete calls for ObjectClassCustomParameters
 * by passing each request to the one ObjectClassCustomParametersDAC that the constructor builds
 * through ResetDAC. Create, Update and Delete do not call SaveChanges here. SaveChanges is its own
 * call and always passes false to the DAC.
 */
using System.Collections.Generic;
using SelraLin.Company;
using RenlaDex.EntityFrameworkDAC.Company;

namespace VelnoVex.Company
{
    public class ObjectClassCustomParametersBC
    {
        /// <summary>
        /// Set only by ResetDAC, which only the constructor calls, so one DAC serves every call
        /// made on an instance.
        /// </summary>
        ObjectClassCustomParametersDAC _dac;

        public ObjectClassCustomParametersBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new ObjectClassCustomParametersDAC();
        }

        public void Create(ObjectClassCustomParameters objectClassCustomParameter)
        {
            _dac.Create(objectClassCustomParameter);
        }

        public ObjectClassCustomParameters Read(int objectClassCustomParameterID, int objectClassCustomObjectID)
        {
            // A record matches only when both keys agree: CustomParameterID with the first
            // argument and ObjectClassID with the second.
            return _dac.Read(occp => occp.CustomParameterID == objectClassCustomParameterID && occp.ObjectClassID == objectClassCustomObjectID);
        }

        public IEnumerable<ObjectClassCustomParameters> ReadAll()
        {
            return _dac.ReadAll();
        }

        public void Update(ObjectClassCustomParameters objectClassCustomParameter)
        {
            _dac.Update(objectClassCustomParameter);
        }

        public void Delete(ObjectClassCustomParameters objectClassCustomParameter)
        {
            _dac.Delete(objectClassCustomParameter);
        }

        public void SaveChanges()
        {
            _dac.SaveChanges(false);
        }
    }
}
