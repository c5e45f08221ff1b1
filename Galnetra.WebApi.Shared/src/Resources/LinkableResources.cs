/*
 * Link describes one hypermedia link. LinkableResource gives its subclasses a Links list, which
 * starts null because nothing here initializes it.
 */
using System;
using System.Collections.Generic;

namespace Galnetra.WebApi.Shared.Resources
{
    public class Link
    {
        public Uri Href { get; set; }
        public string Method { get; set; }
        public string Rel { get; set; }
    }

    public abstract class LinkableResource
    {
        public List<Link> Links { get; set; }
    }
}
