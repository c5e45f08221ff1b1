/*
 * Event arguments carrying a list of handle strings, which starts as an empty list rather than
 * null.
 */
namespace CynoVia.BOM.Forms
{
    using System;
    using System.Collections.Generic;

    public class ShowOnSourceDrawingArguments : EventArgs
    {
        public List<string> HandleList
        {
            get { return _handleList; }
            set { _handleList = value; }
        }

        public List<string> _handleList = new List<string>();

    }
}
