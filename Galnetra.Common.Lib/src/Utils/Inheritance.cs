/*
 * Climbs a type's BaseType chain to tell whether a given type lies anywhere above it.
 */
using System;

namespace Galnetra.Common.Lib.Utils
{
    public static class Inheritance
    {
        public static bool IsInheritedFrom(Type inheritedType, Type baseType)
        {
            // For C : B : A, a call with C and A sees B, recurses to B, finds A and returns true.
            // A type never counts as inheriting from itself.
            bool returnResult = inheritedType.BaseType == baseType;
            if (inheritedType.BaseType != null && inheritedType.BaseType != typeof(object))
            {
                return returnResult || IsInheritedFrom(inheritedType.BaseType, baseType);
            }
            
            return returnResult;
        }
    }
}
