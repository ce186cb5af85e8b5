// Stand-in for ArabicSupport's ArabicFixerTool (not served by any registry here): joins Arabic letters into their
// presentation forms (Unicode Arabic Presentation Forms-B, U+FE70-U+FEFF, with the lam-alef ligatures) and lays
// the line right to left for a renderer that draws characters left to right.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
	public static class ArabicFixerTool
	{
		public static bool showTashkeel = true;
		public static bool useHinduNumbers = false;

		const char Lam = '\u0644';
		const char Tatweel = '\u0640';

		// Presentation forms of each letter U+0621-U+064A: isolated, final, initial, medial. Forms-B lists the letters
		// in their base order: hamza has one form, the letters that never join the next letter two, the rest four.
		static readonly Dictionary<char, char[]> forms = new Dictionary<char, char[]>();

		static ArabicFixerTool()
		{
			const string rightJoiningOnly = "\u0622\u0623\u0624\u0625\u0627\u0629\u062F\u0630\u0631\u0632\u0648\u0649";
			char next = '\uFE80';
			for (char c = '\u0621'; c <= '\u064A'; c++)
			{
				if (c > '\u063A' && c < '\u0641')
					continue;
				int count = c == '\u0621' ? 1 : rightJoiningOnly.IndexOf(c) >= 0 ? 2 : 4;
				char[] f = new char[count];
				for (int i = 0; i < count; i++)
					f[i] = next++;
				forms[c] = f;
			}
		}

		static bool IsTashkeel(char c)
		{
			return (c >= '\u064B' && c <= '\u065F') || c == '\u0670';
		}

		static bool JoinsNext(char c)
		{
			return c == Tatweel || (forms.ContainsKey(c) && forms[c].Length == 4);
		}

		static bool JoinsPrevious(char c)
		{
			return c == Tatweel || (forms.ContainsKey(c) && forms[c].Length >= 2);
		}

		static char LamAlef(char alef)
		{
			switch (alef)
			{
			case '\u0622': return '\uFEF5';
			case '\u0623': return '\uFEF7';
			case '\u0625': return '\uFEF9';
			case '\u0627': return '\uFEFB';
			default: return '\0';
			}
		}

		public static string FixLine(string str)
		{
			StringBuilder clean = new StringBuilder();
			foreach (char c in str)
			{
				if (IsTashkeel(c) && !showTashkeel)
					continue;
				clean.Append(useHinduNumbers && c >= '0' && c <= '9' ? (char)('\u0660' + (c - '0')) : c);
			}
			return RightToLeft(Shape(clean.ToString()));
		}

		static string Shape(string s)
		{
			StringBuilder shaped = new StringBuilder();
			bool previousJoins = false;
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (IsTashkeel(c))
				{
					shaped.Append(c);
					continue;
				}
				int n = i + 1;
				while (n < s.Length && IsTashkeel(s[n]))
					n++;
				char following = n < s.Length ? s[n] : '\0';
				bool joinsBefore = previousJoins && JoinsPrevious(c);
				if (c == Lam && LamAlef(following) != '\0')
				{
					shaped.Append((char)(LamAlef(following) + (joinsBefore ? 1 : 0)));
					shaped.Append(s, i + 1, n - i - 1);
					i = n;
					previousJoins = false;
					continue;
				}
				char[] f;
				if (!forms.TryGetValue(c, out f))
				{
					shaped.Append(c);
					previousJoins = c == Tatweel;
					continue;
				}
				bool joinsAfter = JoinsNext(c) && JoinsPrevious(following);
				int form = joinsBefore ? (joinsAfter ? 3 : 1) : (joinsAfter ? 2 : 0);
				shaped.Append(f[form]);
				previousJoins = JoinsNext(c);
			}
			return shaped.ToString();
		}

		static bool IsLeftToRight(char c)
		{
			bool arabic = (c >= '\u0600' && c <= '\u06FF') || (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFF');
			return char.IsDigit(c) || (char.IsLetter(c) && !arabic);
		}

		// Reverses the line by clusters (a letter and the marks on it), keeping runs of Latin letters and digits,
		// and the spaces and signs between two such runs, in reading order; brackets between Arabic are mirrored.
		static string RightToLeft(string s)
		{
			List<string> clusters = new List<string>();
			foreach (char c in s)
			{
				if (IsTashkeel(c) && clusters.Count > 0)
					clusters[clusters.Count - 1] += c;
				else
					clusters.Add(c.ToString());
			}
			int count = clusters.Count;
			bool[] ltr = new bool[count];
			for (int i = 0; i < count; i++)
				ltr[i] = IsLeftToRight(clusters[i][0]);
			for (int i = 0; i < count; i++)
			{
				if (ltr[i] || char.IsLetter(clusters[i][0]))
					continue;
				int end = i;
				while (end < count && !ltr[end] && !char.IsLetter(clusters[end][0]))
					end++;
				bool between = i > 0 && ltr[i - 1] && end < count && ltr[end];
				for (int k = i; k < end; k++)
				{
					ltr[k] = between;
					if (!between)
						clusters[k] = Mirror(clusters[k]);
				}
				i = end - 1;
			}
			clusters.Reverse();
			System.Array.Reverse(ltr);
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < count; i++)
			{
				if (!ltr[i])
				{
					result.Append(clusters[i]);
					continue;
				}
				int end = i;
				while (end < count && ltr[end])
					end++;
				for (int k = end - 1; k >= i; k--)
					result.Append(clusters[k]);
				i = end - 1;
			}
			return result.ToString();
		}

		static string Mirror(string cluster)
		{
			const string pairs = "()[]{}<>";
			int at = pairs.IndexOf(cluster[0]);
			return at < 0 ? cluster : pairs[at ^ 1] + cluster.Substring(1);
		}
	}
}
