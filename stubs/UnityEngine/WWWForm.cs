// Stand-in for Unity's WWWForm: keeps the binary fields that are added; nothing is encoded or sent.
using System.Collections.Generic;

namespace UnityEngine
{
	public class WWWForm
	{
		/// <summary>The added fields, in order.</summary>
		public List<(string field, byte[] data, string fileName)> binaryData = new List<(string, byte[], string)>();

		public void AddBinaryData(string fieldName, byte[] contents, string fileName)
		{
			binaryData.Add((fieldName, contents, fileName));
		}
	}
}
