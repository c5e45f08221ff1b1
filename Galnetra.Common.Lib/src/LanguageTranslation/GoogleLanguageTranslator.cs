/*
 * Translates text by posting a form to Google's translate page and scraping the result out of the
 * returned HTML. translate stores the input in m_strText, clears m_strTranslation and calls the
 * base class's fetchResource. It then returns whatever parseContent left in m_strTranslation, or
 * an empty string if nothing set it. The overrides supply the URL and the form body, with the
 * language pair taken from the mode chosen at construction.
 */
using Galnetra.Common.Lib.IO;

namespace Galnetra.Common.Lib.LanguageTranslation
{
    public class GoogleLanguageTranslator : WebResourceProvider
    {
        public enum Mode
        {
            EnglishToFrench,
            FrenchToEnglish,
            EnglishToGerman,
            GermanToEnglish,
            EnglishToSpanish,
            SpanishToEnglish,
            EnglishToItalian,
            ItalianToEnglish,
            EnglishToPortugese,
            PortugeseToEnglish
        }

        /// <summary>
        /// This is fixed for the instance's lifetime and picks the langpair value in getPostData.
        /// </summary>
        private Mode m_mode;
        private string m_strText = "";
        private string m_strTranslation = "";

        public GoogleLanguageTranslator(Mode mode)
        {
            Referer = "http://www.google.com";
            m_mode = mode;
        }

        /// <summary>
        /// Each call overwrites both fields, so consecutive calls on one instance share that state.
        /// </summary>
        public string translate(string strText)
        {
            m_strText = strText;
            m_strTranslation = "";
            fetchResource();
            return m_strTranslation;
        }

        protected override string getFetchUrl()
        {
            return "http://translate.google.com/translate_t";
        }

        protected override string getPostData()
        {
            // The langpair value, such as en|fr, is appended right after the '=' by the switch
            // below.
            string strResult = "hl=en&ie=UTF8&oe=UTF8&submit=Translate&langpair=";
            switch (m_mode)
            {
                case Mode.EnglishToFrench:
                    strResult = strResult + "en|fr";
                    break;
                case Mode.FrenchToEnglish:
                    strResult = strResult + "fr|en";
                    break;
                case Mode.EnglishToGerman:
                    strResult = strResult + "en|de";
                    break;
                case Mode.GermanToEnglish:
                    strResult = strResult + "de|en";
                    break;
                case Mode.EnglishToSpanish:
                    strResult = strResult + "en|es";
                    break;
                case Mode.SpanishToEnglish:
                    strResult = strResult + "es|en";
                    break;
                case Mode.EnglishToItalian:
                    strResult = strResult + "en|it";
                    break;
                case Mode.ItalianToEnglish:
                    strResult = strResult + "it|en";
                    break;
                case Mode.EnglishToPortugese:
                    strResult = strResult + "en|pt";
                    break;
                case Mode.PortugeseToEnglish:
                    strResult = strResult + "pt|en";
                    break;
                // Any value outside the listed members, such as an int cast to Mode, falls back to
                // English to French.
                default:
                    strResult = strResult + "en|fr";
                    break;
            }
            // The text is percent-encoded so that characters such as '&' or '=' cannot split the
            // form fields; "a&b" is sent as "a%26b".
            strResult = strResult + "&text=" + System.Uri.EscapeDataString(m_strText);
            return strResult;
        }

        protected override void parseContent()
        {
            /* This is what Google returns via HTML for searching with 'batch-sixteen' as
             * the search string:
             * 
             * <div dir=ltr align=left><div id=result_box dir="ltr">lot de SEIZE</div>
             */

            m_strTranslation = "";
            WebStringParser parser = new WebStringParser(this.Content);

            // If the marker is not found, or extractTo fails, the translation stays empty.
            if (parser.skipToEndOf("<div id=result_box dir=\"ltr\">"))
            {
                if (parser.extractTo("</div>", ref m_strTranslation))
                    m_strTranslation = WebStringParser.removeHtml(m_strTranslation);
            }
        }
    }
}
