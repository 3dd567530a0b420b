/*
 * Holds one line of text to print raw, with its alignment, font weight and how much to feed after
 * it. The constructor sets all five properties, defaulting to left alignment, normal weight, no
 * feed and no total feed.
 */
using System;
using System.Security.Cryptography;

namespace MileLio.Commons.Utils
{
    // REFERENCIA MSDN:
    // http://support.microsoft.com/kb/322091/es#

    // INFORMACION UTIL:
    // http://www.codeproject.com/Articles/18699/A-better-raw-printer-helper-class


    public class RawPrintLine
    {
        public int FeedAfter { get; set; }
        public String Text { get; set; }        
        public PrintAlignment Alignment { get; set; }
        public FontWeigth FontWeigth { get; set; }
        public bool TotalFeedAfter { get; set; }

        public RawPrintLine(String text, PrintAlignment alignment = PrintAlignment.IZQUIERDA, FontWeigth weigth = FontWeigth.NORMAL, int feed = 0, bool totalFeed = false)
        {
            Text = text;
            Alignment = alignment;
            FontWeigth = weigth;
            FeedAfter = feed;
            TotalFeedAfter = totalFeed;
        }
        
        private String TransformText(String text)
        {
            #region Reemplazo de valores

            // Swaps every acute accent for a plain apostrophe and leaves all other characters as
            // they are.
            String trans = text.Replace("´", "'");
            
            #endregion

            return trans;
        }
    }
}
