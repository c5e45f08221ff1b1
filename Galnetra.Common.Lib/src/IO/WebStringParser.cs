using System;
using System.Text.RegularExpressions;

namespace Galnetra.Common.Lib.IO
{
    /// <summary>
    /// Walks forward through the text of a web page, skipping to markers and extracting the text
    /// between them.
    /// </summary>
    public class WebStringParser
    {
        private string content;
        private int position;

        public WebStringParser(string content)
        {
            this.content = content ?? "";
            this.position = 0;
        }

        /// <summary>
        /// Moves past the next occurrence of marker. Returns false, not moving, when it is absent.
        /// </summary>
        public bool skipToEndOf(string marker)
        {
            int index = content.IndexOf(marker, position, StringComparison.Ordinal);
            if (index < 0)
                return false;
            position = index + marker.Length;
            return true;
        }

        /// <summary>
        /// Puts the text from the current position up to the next marker into text and moves past
        /// the marker. Returns false, changing nothing, when the marker is absent.
        /// </summary>
        public bool extractTo(string marker, ref string text)
        {
            int index = content.IndexOf(marker, position, StringComparison.Ordinal);
            if (index < 0)
                return false;
            text = content.Substring(position, index - position);
            position = index + marker.Length;
            return true;
        }

        /// <summary>
        /// Removes every HTML tag from the text.
        /// </summary>
        public static string removeHtml(string text)
        {
            return Regex.Replace(text, "<[^>]*>", "");
        }
    }
}
