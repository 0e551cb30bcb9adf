/*
 * Pulls hyperlink targets out of raw markup text with one regular expression, returning each
 * distinct non-empty value in order of first appearance.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;

namespace AntiPhishingAPI
{
	public class IRIParser
	{
		/// <summary>
		/// ParseRawContent
		/// </summary>
		/// <param name="content"></param>
		/// <returns></returns>
		static public ArrayList ParseRawContent(string content)
		{
			Regex regular_exp=new Regex(@"href\s*=\s*(?:""([^""]*)""|(\S+))",RegexOptions.IgnoreCase | RegexOptions.Compiled);
			MatchCollection matches=regular_exp.Matches(content);
			ArrayList url_list=new ArrayList();
			foreach (Match match in matches)
			{
				// Only one of the two groups matches (quoted or unquoted form); the other is
				// empty.
				string url=match.Groups[1].Value+match.Groups[2].Value;
				if (!url_list.Contains(url) && url!="")
					url_list.Add(url);
			}
			return url_list;
		}
	}
}
