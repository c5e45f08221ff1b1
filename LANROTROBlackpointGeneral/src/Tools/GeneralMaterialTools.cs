namespace LANROTROBlackpointGeneral.Tools
{
    using System.Collections;
    using System.Data;

    public static class GeneralMaterialTools
    {
        /// <summary>
        /// True when rowCompare holds, in every field of mergeFields, the value that mergeFields
        /// gives for it (taken from rowCurrent), compared as text.
        /// </summary>
        public static bool CheckIfTwoRowsShouldMerge(DataRow rowCurrent, DataRow rowCompare, SortedList mergeFields)
        {
            foreach (DictionaryEntry field in mergeFields)
            {
                string name = field.Key.ToString();
                if (!rowCompare.Table.Columns.Contains(name) || rowCompare[name].ToString() != (field.Value ?? string.Empty).ToString())
                {
                    return false;
                }
            }
            return true;
        }
    }
}
