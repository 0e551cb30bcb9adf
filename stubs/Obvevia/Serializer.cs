// Stand-in for the maker's Obvevia library, which no registry serves:
// only the two members that AntiPhishingAPI calls, writing and reading
// the whole object graph with BinaryFormatter.
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Obvevia
{
	/// <summary>
	/// Serializer (stand-in)
	/// </summary>
	public class Serializer
	{
		/// <summary>
		/// SerializeObject
		/// Writes the object graph to the file.
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="file_name"></param>
		/// <param name="binary"></param>
		public static void SerializeObject(object obj, string file_name, bool binary)
		{
			using (FileStream stream=new FileStream(file_name,FileMode.Create))
#pragma warning disable SYSLIB0011
				new BinaryFormatter().Serialize(stream,obj);
#pragma warning restore SYSLIB0011
		}

		/// <summary>
		/// DeSerializeObject
		/// Reads the object graph back from the file.
		/// </summary>
		/// <param name="file_name"></param>
		/// <param name="binary"></param>
		/// <returns></returns>
		public static object DeSerializeObject(string file_name, bool binary)
		{
			using (FileStream stream=new FileStream(file_name,FileMode.Open))
#pragma warning disable SYSLIB0011
				return new BinaryFormatter().Deserialize(stream);
#pragma warning restore SYSLIB0011
		}
	}
}
