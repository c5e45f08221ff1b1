/*
 * Converts an int array to a string array, one element at a time, through int.ToString.
 */
using System;


namespace Galnetra.Common.Lib.Utils
{
    public static class DatatypeConverters
    {   
        static string ConvertIntToString(int variable)
        {
            return variable.ToString();
        } 
        
        public static string[] ConvertIntArrayToString(int[] inArray)
        {
            // A null array makes Array.ConvertAll throw ArgumentNullException, and an empty array
            // gives an empty result.
            return Array.ConvertAll<int, string>(inArray, ConvertIntToString);
        }
    }
}
