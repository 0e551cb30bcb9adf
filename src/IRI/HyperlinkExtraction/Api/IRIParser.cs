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
			MatchCollection match=regular_exp.Matches(content);
			ArrayList url_list=new ArrayList();
			foreach (Match tempmatch in match)
				if (!url_list.Contains(tempmatch.ToString()) && tempmatch.ToString()!="")
					url_list.Add(tempmatch.ToString());
			return url_list;
		}
	}
}
