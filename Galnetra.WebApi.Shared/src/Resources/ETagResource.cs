/*
 * Records an ETagValue string for an entity name and alpha key, with an Id and a LastUpdated time
 * that is a non-nullable DateTime.
 */
using System;

namespace Galnetra.WebApi.Shared.Resources
{
    public class ETagResource : LinkableResource
    {
        public int Id { get; set; }

        public string Entity { get; set; }

        public string EntityAlphaKey { get; set; }
        
        public string ETagValue { get; set; }

        public DateTime LastUpdated { get; set; }
    }
}
