namespace CynoVia.Enumerations
{
    /// <summary>
    /// Entries of the collected grid's import menu, in the order they are added.
    /// </summary>
    public enum BarImportItem
    {
        XMLAppend,
        XMLOverwrite,
        ExcelAppend,
        ExcelOverwrite
    }

    /// <summary>
    /// Entries of the collected grid's report menu, in the order they are added.
    /// </summary>
    public enum BarReports
    {
        Default,
        ExportForComparison
    }
}
