/*
 * Static string helpers that the scrapers use to pull values out of downloaded HTML and to shape
 * titles, page numbers and file paths. Most of them make plain IndexOf, Replace or Regex passes
 * over the input, and the separators, format strings and patterns come from
 * StringResolver.GetString. Several wrap their work in try/catch and fall back to an empty string,
 * a partial list or the unchanged input rather than throwing, so callers must read those values as
 * failure. No state is kept between calls.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;

using System.Drawing.Imaging;

public sealed class TextExtractor
{
	/// <summary>
	/// Both sides lose the same tokens and are upper-cased before the substring test, so the match
	/// ignores case, and a value that is empty after stripping always matches.
	/// </summary>
	public static bool ContainsIgnoringNoise(string text, string value)
	{
		text = RemoveNoiseTokens(text);
		value = RemoveNoiseTokens(value);
		return text.ToUpper().Contains(value.ToUpper());
	}

	public static string RemoveNoiseTokens(string text)
	{
		// Each Replace works on the output of the one before, so the order of the three tokens
		// matters if they overlap.
		return text.Replace(StringResolver.GetString(-128683592), string.Empty).Replace(StringResolver.GetString(-128698937), string.Empty).Replace(StringResolver.GetString(-128652021), string.Empty);
	}

	public static string FormatNumber(int number)
	{
		// IncrementPageNumber, IncrementEmbeddedNumbers and SplitVersionParts callers all use this
		// same resolved format string, so changing it changes their output too.
		return string.Format(StringResolver.GetString(-128699109), (object)number);
	}

	/// <summary>
	/// Returns the text after the first start marker, up to the next end marker. For "a[b]c" with
	/// "[" and "]", startIndex becomes 2, the end is at 3, the length is 1 and the result is "b". A
	/// missing start returns empty. A missing end makes the length negative, Substring throws, and
	/// the empty default is returned.
	/// </summary>
	public static string ExtractBetween(string text, string start, string end)
	{
		string result = string.Empty;
		int startIndex = text.IndexOf(start);

		if (startIndex == -1)
		{
			return string.Empty;
		}

		startIndex += start.Length;
		int length = text.IndexOf(end, startIndex) - startIndex;

		try
		{
			result = text.Substring(startIndex, length);
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// Unlike ExtractBetween, this removes the start marker together with everything up to the end
	/// marker, but not the end marker itself. For "a[b]c" with "[" and "]", Remove(1, 2) gives
	/// "a]c". A missing start or end yields an empty string, not the input.
	/// </summary>
	public static string RemoveBetween(string text, string start, string end)
	{
		string result = string.Empty;
		int startIndex = text.IndexOf(start);

		if (startIndex == -1)
		{
			return string.Empty;
		}

		int length = text.IndexOf(end, startIndex) - startIndex;

		try
		{
			result = text.Remove(startIndex, length);
		}
		catch
		{
		}
		return result;
	}

	public static string RemoveTags(string text)
	{

		return Regex.Replace(text, StringResolver.GetString(-128620497), string.Empty);
	}

	public static string NormalizeSeparators(string text)
	{
		// The five mappings to one common replacement run before the four deletions, and each
		// works on the previous result.
		text = text.Replace(StringResolver.GetString(-128620516), StringResolver.GetString(-128702808));
		text = text.Replace(StringResolver.GetString(-128648786), StringResolver.GetString(-128702808));
		text = text.Replace(StringResolver.GetString(-128700286), StringResolver.GetString(-128702808));
		text = text.Replace(StringResolver.GetString(-128620536), StringResolver.GetString(-128702808));
		text = text.Replace(StringResolver.GetString(-128697343), StringResolver.GetString(-128702808));
		text = text.Replace(StringResolver.GetString(-128687275), string.Empty);
		text = text.Replace(StringResolver.GetString(-128687462), string.Empty);
		text = text.Replace(StringResolver.GetString(-128703500), string.Empty);
		text = text.Replace(StringResolver.GetString(-128675952), string.Empty);
		return text;
	}

	/// <summary>
	/// The count is the number of non-empty pieces minus one, not the raw number of separators.
	/// "a,b,c" gives 2, "a,,b" gives 1, ",a," gives 0, and empty text gives -1. The separator is
	/// the first argument.
	/// </summary>
	public static int CountOccurrences(string separator, string text)
	{
		string source = text;

		string[] separators = new string[1];
		separators[0] = separator;
		return source.Split(separators, StringSplitOptions.RemoveEmptyEntries).Length - 1;
	}

	public static string CollapseWhitespace(string text)
	{
		StringBuilder builder = new StringBuilder();
		// Splitting on these six characters with empty entries removed drops leading, trailing and
		// repeated whitespace. Each remaining word is then written through a resolved format
		// string.
		string[] parts = text.Split(new char[]
		{

			' ',
			'\n',
			'\t',
			'\r',
			'\f',
			'\v'
		}, StringSplitOptions.RemoveEmptyEntries);
		int count = parts.Length;

		for (int i = 0; i < count; i++)
		{
			builder.AppendFormat(StringResolver.GetString(-128620428), parts[i]);
		}

		return builder.ToString();
	}

	public static string RemoveSymbols(string text)
	{
		text = text.Replace(StringResolver.GetString(-128688033), string.Empty);
		text = text.Replace(StringResolver.GetString(-128700719), string.Empty);
		text = text.Replace(StringResolver.GetString(-128620445), string.Empty);
		text = text.Replace(StringResolver.GetString(-128655587), string.Empty);
		text = text.Replace(StringResolver.GetString(-128686981), string.Empty);
		text = text.Replace(StringResolver.GetString(-128711751), string.Empty);
		text = text.Replace(StringResolver.GetString(-128620437), string.Empty);
		text = text.Replace(StringResolver.GetString(-128700923), string.Empty);
		text = text.Replace(StringResolver.GetString(-128689114), string.Empty);
		text = text.Replace(StringResolver.GetString(-128712684), string.Empty);
		return text;
	}

	public static string StripNonAscii(string text)
	{
		string result = string.Empty;

		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] <= '\u007f')
			{
				result = string.Concat(result, text[i]);
			}
		}

		return result;
	}

	/// <summary>
	/// Only '0' to '9' are kept, so separate numbers merge: "ch12-3" becomes "123".
	/// </summary>
	public static string KeepDigits(string text)
	{
		string result = string.Empty;

		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] <= '9' && (int)text[i] >= (int)'0')
			{
				result = string.Concat(result, text[i]);
			}
		}

		return result;
	}

	/// <summary>
	/// Returns false as soon as a second run of digits begins, and text with no digits returns
	/// true. For "12-3", the '1' starts run 1, the '-' ends it, and the '3' makes run 2, so the
	/// result is false.
	/// </summary>
	public static bool HasSingleNumberRun(string text)
	{
		int runCount = 0;
		bool newRun = true;

		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] <= '9' && (int)text[i] >= (int)'0')
			{
				if (newRun)
				{
					runCount++;
					newRun = false;
				}
			}
			else
			{
				newRun = true;
			}

			if (runCount == 2)
			{
				return false;
			}
		}

		return true;
	}

	public static string TextAfterLastSeparator(string text)
	{
		string result = string.Empty;
		// When the separator is absent, LastIndexOf gives -1 and start is 0, so the whole text is
		// returned. A separator at the very end gives an empty result.
		int start = text.LastIndexOf(StringResolver.GetString(-128688033)) + 1;
		int length = text.Length - start;

		try
		{
			result = text.Substring(start, length);
		}
		catch
		{
			result = string.Empty;
		}

		return result;
	}

	public static string EnsureDotExtension(string text)
	{
		try
		{
			// If the marker appears nowhere, it is inserted before the last three characters. Text
			// shorter than three characters makes Insert throw, and the text comes back unchanged.
			if (text.LastIndexOf(StringResolver.GetString(-128654694)) == -1)
			{
				text = text.Insert(text.Length - 3, StringResolver.GetString(-128654694));
			}

			return text;
		}
		catch
		{
			return text;
		}
	}

	/// <summary>
	/// Takes the second-to-last SplitVersionParts entry as the number and rebuilds the text as
	/// prefix, reformatted number, trailing part, then everything from the last extension marker
	/// on. int.Parse followed by Format keeps the numeric value and changes only its text form.
	/// Fewer than two parts, a missing marker, or a number that will not parse all return the
	/// input.
	/// </summary>
	public static string IncrementPageNumber(string text)
	{
		try
		{
			List<string> parts = SplitVersionParts(text);
			string number = parts[parts.Count - 2];
			int extensionIndex = text.LastIndexOf(StringResolver.GetString(-128654694));
			string prefix = text.Substring(0, text.LastIndexOf(number));
			string extension = text.Substring(extensionIndex, text.Length - extensionIndex);
			number = string.Format(StringResolver.GetString(-128699109), (object)int.Parse(number));
			return prefix + number + parts[parts.Count - 1] + extension;
		}
		catch
		{
			return text;
		}
	}

	/// <summary>
	/// A character counts as a digit when NumberParser.ParseInt does not return the -99 fallback.
	/// Each digit run is replaced by its value formatted through the shared format, and every other
	/// character is copied as is. A run too large for int makes int.Parse throw, and then the whole
	/// input is returned.
	/// </summary>
	public static string IncrementEmbeddedNumbers(string text)
	{
		try
		{
			string result = string.Empty;
			string digits = string.Empty;

			foreach (char c in text)
			{
				if (NumberParser.ParseInt(c.ToString(), -99) != -99)
				{
					digits = string.Concat(digits, c);
					continue;
				}
				if (digits != string.Empty)
				{
					result = string.Concat(result, string.Format(StringResolver.GetString(-128699109), (object)int.Parse(digits)), c.ToString());
					digits = string.Empty;
					continue;
				}
				result += c.ToString();
			}

			// A digit run at the very end has no following non-digit to flush it, so it is emitted
			// here.
			if (digits != string.Empty)
			{
				result += string.Format(StringResolver.GetString(-128699109), (object)int.Parse(digits));
			}

			return result;
		}
		catch
		{
			return text;
		}
	}

	/// <summary>
	/// Collects group 1 of every match, then appends an empty slot that gathers a suffix. While the
	/// character just before the last real part is '-', '_' or '.', that character and the part
	/// move into the suffix. For "p12_5" with parts "12" and "5", the '_' before "5" gives ["12",
	/// "_5"], and then 'p' before "12" stops the loop. With no matches, parts[Count-2] throws and
	/// only the empty slot is returned.
	/// </summary>
	public static List<string> SplitVersionParts(string text)
	{
		List<string> parts = new List<string>();
		try
		{
			Regex regex = new Regex(StringResolver.GetString(-128620461), RegexOptions.IgnoreCase);

			for (Match match = regex.Match(text); match.Success; match = match.NextMatch())
			{
				parts.Add(match.Groups[1].Value);
			}
			parts.Add(string.Empty);
			char previous = text[text.LastIndexOf(parts[parts.Count - 2].ToString()) - 1];
			while (previous == '-' || previous == '_' || previous == '.')
			{
				parts[parts.Count - 1] = string.Concat((object)previous, (object)parts[parts.Count - 2], (object)parts[parts.Count - 1]);
				parts.RemoveAt(parts.Count - 2);
				previous = text[text.LastIndexOf(parts[parts.Count - 2].ToString()) - 1];
			}

		}
		catch
		{
		}

		return parts;
	}

	/// <summary>
	/// Gives group 1 of the first case-insensitive match, or empty when nothing matches. A pattern
	/// without a first group also yields empty.
	/// </summary>
	public static string MatchFirstGroup(string text, string pattern)
	{
		Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
		Match match = regex.Match(text);

		if (match.Success)
		{
			return match.Groups[1].Value;
		}

		return string.Empty;
	}

	public static int IndexOfValue(string[] values, string value, bool caseSensitive)
	{
		if (caseSensitive)
		{
			for (int i = 0; i < values.Length; i++)
			{
				if (values[i] == value)
				{
					return i;
				}
			}

			return -1;
		}

		for (int j = 0; j < values.Length; j++)
		{
			// With caseSensitive off, string.Compare ignores case using the current culture.
			if (string.Compare(values[j], value, true) == 0)
			{
				return j;
			}
		}

		return -1;
	}

	/// <summary>
	/// The text is encoded with source, the bytes are converted to target, and the result is
	/// decoded with target, so only what both encodings can represent comes through.
	/// </summary>
	public static string ConvertEncoding(string text, Encoding source, Encoding target)
	{
		byte[] sourceBytes = source.GetBytes(text);
		byte[] targetBytes = Encoding.Convert(source, target, sourceBytes);
		return target.GetString(targetBytes);
	}

	/// <summary>
	/// The folder and file name are joined with a resolved separator. While basePath plus that join
	/// reaches 259 characters or more, one character is trimmed per pass. It comes off the folder
	/// end when the file name is no longer than the folder and the folder is over 10 characters;
	/// otherwise it comes off the start of the file name. A combined length of 271 loses 13 folder
	/// characters, down to 258. The result is the relative join without basePath.
	/// </summary>
	public static string ShortenPath(string fileName, string folderName, string basePath)
	{
		string folder = folderName;
		string path = folder + StringResolver.GetString(-128709956) + fileName;
		if ((basePath + path).Length >= 259)
		{
			bool trimFolder = true;
			if (fileName.Length > folder.Length)
			{
				trimFolder = false;
			}

			while ((basePath + path).Length >= 259)
			{
				if (trimFolder && folder.Length > 10)
				{
					folder = folder.Remove(folder.Length - 1, 1);
				}
				else
				{
					fileName = fileName.Remove(0, 1);
				}
				path = folder + StringResolver.GetString(-128709956) + fileName;
			}
		}
		return path;
	}
}
