namespace LANROTROBlackpointGeneral.Tools
{
    using System.Windows.Forms;

    public static class GeneralFormTools
    {
        public static void SetWaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public static void ResetCursor()
        {
            Cursor.Current = Cursors.Default;
        }
    }
}
