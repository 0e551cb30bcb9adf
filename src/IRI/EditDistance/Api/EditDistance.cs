using System;
using System.Collections;

using Obvevia;

namespace AntiPhishingAPI
{
	/// <summary>
	/// Summary description for EditDistance.
	/// </summary>
	public class EditDistance
	{
		/// <summary>
		/// Initialize
		/// </summary>
		/// <param name="threshold"></param>
		public static void Initialize(double threshold)
		{
			//Initialize unicode similarity list
			if (!System.IO.File.Exists("./UC_SimList/SL_SL_UC_SimList" + threshold + ".dat"))
			{
				//Load unicode similarity list
				SortedList temp_uc_simlist=Obvevia.Serializer.DeSerializeObject("./UC_SimList/UC_SimList" + threshold + ".dat",true) as SortedList;

				//Sort unicode similarity list by key of the value
				for (int i=0; i<temp_uc_simlist.Count; i++)
				{
					// Each key is a hex code point string mapped to a list of similar characters;
					// the rebuilt form is cached to disk and reused on later runs.
					ArrayList value_list=temp_uc_simlist.GetByIndex(i) as ArrayList;
					string key_code=temp_uc_simlist.GetKey(i).ToString();
					// The key is parsed as hexadecimal and must fit in 16 bits, so only single
					// UTF-16 code units are handled.
					char key=(char)Convert.ToUInt16(key_code,16);

					SortedList similar_chars=new SortedList();
					for (int j=0; j<value_list.Count; j++)
					{
						string value_j=value_list[j].ToString();
						// Entries read "similarity:hexcode" and are split on the first colon.
						string value_code=value_j.Substring(value_j.IndexOf(":")+1);
						string similarity_text=value_j.Substring(0,value_j.IndexOf(":"));
						char value=(char)Convert.ToUInt16(value_code,16);
						double similarity=Convert.ToDouble(similarity_text);
						// A code listed twice keeps its first similarity.
						if (!similar_chars.Contains(value))
							similar_chars.Add(value,similarity);
					}
					uc_simlist.Add(key,similar_chars);
				}

				//Serialize unicode similarity list
				Serializer.SerializeObject(uc_simlist,"./UC_SimList/SL_SL_UC_SimList" + threshold + ".dat",true);
			}
			else
				//Load unicode similarity list
				uc_simlist=Obvevia.Serializer.DeSerializeObject("./UC_SimList/SL_SL_UC_SimList" + threshold + ".dat",true) as SortedList;

			//Load protected IRI list
			using (System.IO.StreamReader reader=new System.IO.StreamReader("./ProtectedIRI/ProtectedIRIs.txt",System.Text.Encoding.Default))
			{
				// Lines are lowercased to match the lowercased IRI they are compared against.
				for (string line=reader.ReadLine();line!=null;line=reader.ReadLine())
					if (line!="")
						protected_iri_list.Add(line.ToLower());
			}

			//Load history list
			if (System.IO.File.Exists("./HistoryList/HistoryList.dat"))
				history_list=Obvevia.Serializer.DeSerializeObject("./HistoryList/HistoryList.dat",true) as SortedList;
		}

		/// <summary>
		/// Finalize
		/// </summary>
		public static void Finalize()
		{
			//Store history list
			Serializer.SerializeObject(history_list,"./HistoryList/HistoryList.dat",true);
		}

		/// <summary>
		/// GetCost
		/// </summary>
		/// <param name="s_char"></param>
		/// <param name="t_char"></param>
		/// <returns></returns>
		private static double GetCost(char s_char, char t_char)
		{
			double s_cost=0;
			try
			{
				// A missing key or pair throws, the exception is swallowed, and the similarity
				// stays 0.
				s_cost=(double)((SortedList)uc_simlist[s_char])[t_char];
			}
			catch
			{
			}

			double t_cost=0;
			try
			{
				t_cost=(double)((SortedList)uc_simlist[t_char])[s_char];
			}
			catch
			{
			}

			// Taking the larger of both directions makes the cost symmetric; a pair absent both
			// ways costs 1, a full substitution.
			return 1-System.Math.Max(s_cost,t_cost);
		}

		/// <summary>
		/// CalcEditDistance
		/// </summary>
		/// <param name="s"></param>
		/// <param name="t"></param>
		/// <returns></returns>
		private static double CalcEditDistance(string s, string t)
		{
			int n=s.Length;
			int m=t.Length;
			char[] s_char=s.ToCharArray();
			char[] t_char=t.ToCharArray();
			double[,] d=new double[n+1,m+1];
			double cost;

			// Any empty input yields 1, the largest distance, and avoids dividing by zero below.
			if (m==0 && n==0)
				return 1;
			else if (n==0)
				return 1.0*m/System.Math.Max(m,n);
			else if (m==0)
				return 1.0*n/System.Math.Max(m,n);

			int i=0;
			while (i<=n)
				d[i,0]=i++;
			int j=0;
			while (j<=m)
				d[0,j]=j++;

			for (i=1; i<=n; i++)
			{
				for (j=1; j<=m; j++)
				{
					//Calculate the cost based on the unicode similarity
					cost=GetCost(t_char[j-1],s_char[i-1]);
					// The cell takes the cheapest of deletion, insertion, or substitution weighted
					// by dissimilarity.
					d[i,j]=System.Math.Min(System.Math.Min(d[i-1,j]+1,d[i,j-1]+1),d[i-1,j-1]+cost);
				}
			}
			// The distance is normalised by the longer length into 0..1, so "abc" against "abd"
			// with similarity 0.9 gives 0.1/3 ≈ 0.033.
			return d[n,m]/System.Math.Max(m,n);
		}

		/// <summary>
		/// IsPhishingIRI
		/// Compares the IRI with every protected IRI
		/// using the edit distance weighted by
		/// the unicode similarity.
		/// </summary>
		/// <param name="iri"></param>
		/// <param name="classification_threshold"></param>
		/// <returns></returns>
		public static bool IsPhishingIRI(string iri, double classification_threshold)
		{
			// Cached verdicts are keyed by the exact, case-sensitive IRI and reused whatever
			// threshold is passed.
			if (history_list.Contains(iri))
				return (bool)(history_list[iri]);
		
			double pr_distance=1;
			for (int i=0; i<protected_iri_list.Count; i++)
			{
				string pr_iri=protected_iri_list[i] as string;
				double cur_distance=CalcEditDistance(iri.ToLower(),pr_iri);
				if (cur_distance<=pr_distance)
					pr_distance=cur_distance;
			}
			// An exact match to a protected IRI scores 0 but is excluded, so it is never flagged.
			if (pr_distance<=classification_threshold && !protected_iri_list.Contains(iri.ToLower()))
			{
				history_list.Add(iri,true);
				return true;	
			}
			else
			{
				history_list.Add(iri,false);
				return false;
			}
		}

		/// <summary>
		/// Unicode similarity list
		/// </summary>
		private static System.Collections.SortedList uc_simlist=new System.Collections.SortedList();
		
		/// <summary>
		/// Protected IRI list
		/// </summary>
		private static ArrayList protected_iri_list=new ArrayList();
		
		/// <summary>
		/// History list
		/// </summary>
		private static SortedList history_list=new SortedList();
	}
}
