using System;
using System.Collections;
using System.IO;
using Xunit;

namespace AntiPhishingAPI.Tests
{
	/// <summary>
	/// EditDistance runs in a temporary working directory that holds a copy of the shipped data.
	/// </summary>
	public class EditDistanceTests
	{
		[Fact]
		public void InitializeClassifiesAndFinalizeStoresHistory()
		{
			string dir=Path.Combine(Path.GetTempPath(),Path.GetRandomFileName());
			foreach (string name in new string[] {"UC_SimList/UC_SimList0.95.dat","ProtectedIRI/ProtectedIRIs.txt"})
			{
				Directory.CreateDirectory(Path.Combine(dir,Path.GetDirectoryName(name)));
				File.Copy(Path.Combine(AppContext.BaseDirectory,name),Path.Combine(dir,name));
			}
			Directory.CreateDirectory(Path.Combine(dir,"HistoryList"));
			// EditDistance is given only relative paths here, so the copied data and the
			// HistoryList folder must sit under the working directory.
			Directory.SetCurrentDirectory(dir);

			EditDistance.Initialize(0.95);
			Assert.True(File.Exists("UC_SimList/SL_SL_UC_SimList0.95.dat"));
			Assert.True(EditDistance.IsPhishingIRI("www.c\u0456tibank.com",0.03));
			Assert.True(EditDistance.IsPhishingIRI("www.\u0440\u0430ypal.com",0.03));
			Assert.False(EditDistance.IsPhishingIRI("www.citibank.com",0.03));
			// A plain ASCII misspelling is not reported, unlike the Cyrillic look-alikes above.
			Assert.False(EditDistance.IsPhishingIRI("www.citibamk.com",0.03));

			EditDistance.Finalize();
			SortedList history=Obvevia.Serializer.DeSerializeObject("HistoryList/HistoryList.dat",true) as SortedList;
			// Finalize stores one entry per IRI checked, four here, each mapped to its verdict.
			Assert.Equal(4,history.Count);
			Assert.True((bool)history["www.c\u0456tibank.com"]);
			Assert.False((bool)history["www.citibamk.com"]);

			//A second run loads the cache and the history
			EditDistance.Initialize(0.95);
			Assert.True(EditDistance.IsPhishingIRI("www.citib\u0430nk.com",0.03));
			//Case does not hide a look-alike
			Assert.True(EditDistance.IsPhishingIRI("WWW.C\u0456TIBANK.COM",0.03));
		}
	}
}
