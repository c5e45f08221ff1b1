/*
 * Passes component create, read, update and delete calls to its own data access object and keeps
 * an ID-keyed dictionary that is filled by the parameterless ReadAll.
 */
using System.Collections.Generic;
using System.Linq;

using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    /// <summary>
    /// Component Business Component. 
    /// All of the standard DB access transactions are performed here.
    /// </summary>
    public class ComponentsBC
    {
        private ComponentsDAC _dac;
        public Dictionary<int, Components> ComponentDictionary { get; set; } 

        public ComponentsBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new ComponentsDAC();
        }

        public void Create(Components component)
        {
            _dac.Create(component);
        }

        /// <summary>
        /// Looks up the dictionary only, without querying the database, and returns null for an
        /// unknown ID. ComponentDictionary is null until ReadAll has run.
        /// </summary>
        public Components GetComponent(int componentID)
        {
            Components component;
            var result = ComponentDictionary.TryGetValue(componentID, out component);
            return component;
        }

        public Components Read(int componentID)
        {
            return _dac.Read(comp => comp.ComponentID == componentID);
        }

        /// <summary>
        /// Finds a different component that already uses upmCode; for example, Read(5, "A1") skips
        /// component 5 and returns any other component whose UPMCode is "A1".
        /// </summary>
        public Components Read(int componentID, string upmCode)
        {
            return _dac.Read(comp => comp.ComponentID != componentID && comp.UPMCode == upmCode);
        }

        /// <summary>
        /// Loads the rows into a list and rebuilds ComponentDictionary; a duplicate ComponentID
        /// makes Dictionary.Add throw.
        /// </summary>
        public IEnumerable<Components> ReadAll()
        {
            IEnumerable<Components> result = _dac.ReadAll().ToList();
            ComponentDictionary = new Dictionary<int, Components>();
            foreach (Components comp in result.ToList())
            {
                ComponentDictionary.Add(comp.ComponentID, comp);
            }
            return result;
        }

        /// <summary>
        /// The filtered read leaves ComponentDictionary unchanged.
        /// </summary>
        public IEnumerable<Components> ReadAll(System.Linq.Expressions.Expression<System.Func<Components, bool>> predicate)
        {
            return _dac.ReadAll(predicate);
        }

        public void Update(Components component)
        {
            _dac.Update(component);
        }

        public void Delete(Components component)
        {
            _dac.Delete(component);
        }

        public Result SaveChanges()
        {
            return _dac.SaveChanges();
        }
    }
}
