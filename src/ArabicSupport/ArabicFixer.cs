using UnityEngine;

namespace ArabicSupport
{
    public class ArabicFixer
    {
        ///<summary>
        ///Fix a string for drawing, with all the default parameters
        ///showEndlessAlef = false
        ///showTashkeel = true
        ///useHinduNumbers = true
        ///for arabic text
        ///</summary>
        ///<param name="str">
        ///A required string.
        ///</param>
        /// <returns>
        /// The arabic formated string for drawing.
        /// </returns>
		public static string Fix(string str)
		{
			// Passes showTashkeel false and useHinduNumbers true to the three-argument overload.
			return Fix(str, false, true);
		}

        ///<summary>
        ///Fix a string for drawing, with clues for a right to left or the inverse
        ///showEndlessAlef = false
        ///showTashkeel = true
        ///useHinduNumbers = true
        ///for arabic text
        ///</summary>
        ///<param name="str">
        ///A string you want to format.
        ///</param>
        ///<param name="rtl">
        ///Right to left clue.
        ///</param>
        /// <returns>
        /// The arabic formated string for drawing.
        /// </returns>
		public static string Fix(string str,bool rtl)
		{
			if (rtl)
				return Fix(str);
			string[] words = str.Split(' ');
			string returned = string.Empty;
			string ar = string.Empty;
			foreach(string w in words)
			{
				// A word counts as left-to-right when its middle character, lowercased, is a
				// lowercase letter. Arabic letters have no case, so they fail this test. Empty
				// words from double spaces join the pending Arabic run.
				if (w.Length > 0 && char.IsLower(w.ToLower()[(w.Length/2)]))// is ltr char
				{
					// The pending Arabic words are shaped as one run, and then the left-to-right
					// word is appended unchanged. This keeps the order between runs.
					returned += Fix(ar)+w+" ";
					ar = string.Empty;
				}
				else
					ar += w+" ";
			}
			if (ar != string.Empty)
				returned += Fix(ar);
			return returned;
		}

        ///<summary>
        ///Fix a string for drawing, with all of the parameters
        ///showEndlessAlef = false
        ///For arabic text
        ///</summary>
        ///<param name="str">
        ///A string you want to format.
        ///</param>
        /// <param name="showTashkeel">
        ///A Tashkeel clue.
        ///</param>
        ///<param name="useHinduNumbers">
        ///A Hindu numbers clue.
        ///</param>
        ///<returns>
        /// The arabic formated string for drawing.
        /// </returns>
		public static string Fix(string str,bool showTashkeel,bool useHinduNumbers)
		{
			// These are static settings on ArabicFixerTool, so each call overwrites them for every
			// later FixLine call.
			ArabicFixerTool.showTashkeel = showTashkeel;
			ArabicFixerTool.useHinduNumbers = useHinduNumbers;
			if (str.Contains("\n"))
				str = str.Replace("\n",System.Environment.NewLine);

			if (str.Contains(System.Environment.NewLine))
			{
				var splitter = new string[] { System.Environment.NewLine };
				string[] arLines = str.Split(splitter, System.StringSplitOptions.None);
				
				if (arLines.Length == 0)
					return ArabicFixerTool.FixLine(str);
				if (arLines.Length == 1)
					return ArabicFixerTool.FixLine(str);
				
				// Each line is shaped on its own and rejoined with the platform newline.
				string returned = ArabicFixerTool.FixLine(arLines[0]);
				
				for (int i = 1; i < arLines.Length; i++)
					returned += System.Environment.NewLine + ArabicFixerTool.FixLine(arLines[i]);
				
				return returned;
			}
			return ArabicFixerTool.FixLine(str);
		}

    }
}
