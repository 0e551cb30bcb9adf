/*
 * Loads similarity data for threshold 0.95, classifies one hostname with threshold 0.03, prints
 * the verdict, then saves the history.
 */
using System;

using Obvevia;

using AntiPhishingAPI;

namespace AntiPhishingAPI
{
	///<summary>
	///ExampleMain
	///</summary>
	class ExampleMain
	{
		[STAThread]
		static void Main(string[] args)
		{
			AntiPhishingAPI.EditDistance.Initialize(0.95);
			string test="www.citibank.com";
			Console.WriteLine(AntiPhishingAPI.EditDistance.IsPhishingIRI(test,0.03).ToString());
			Console.ReadLine();
			AntiPhishingAPI.EditDistance.Finalize();
		}
    }
}
