/*
 * Base for the entity types. It gives each entity a free Tag, a Selected flag, deep copy, and
 * equality and hashing based on BinaryFormatter output. Every object reachable from an instance,
 * including whatever Tag holds, must be serializable, or these methods throw.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;

namespace LANDAVEL.Client.EntityModel
{
	[Serializable]
	public class LANDAVELBaseInfo
	{
		public object Tag { get; set; }
		public bool Selected { get; set; }

		#region clone
		/// <summary>
		/// Serializes the whole object graph to memory and deserializes it, so the copy shares no
		/// references with the original.
		/// </summary>
		public object Clone()
		{
			var bf = new BinaryFormatter();
			Stream stream = new MemoryStream();
			bf.Serialize(stream, this);
			stream.Seek(0, SeekOrigin.Begin);
			return bf.Deserialize(stream);
		}
		#endregion

		#region comare
		/// <summary>
		/// Two objects count as equal when the SHA-1 hashes of their serialized bytes match, so the
		/// type and every serialized field, including Tag and Selected, must agree.
		/// </summary>
		public bool Equal(object obj)
		{
			var ret = true;
			var bf = new BinaryFormatter();

			Stream stream1 = new MemoryStream();
			Stream stream2 = new MemoryStream();

			bf.Serialize(stream1, this);
			bf.Serialize(stream2, obj);

			stream1.Seek(0, SeekOrigin.Begin);
			stream2.Seek(0, SeekOrigin.Begin);

			var sha = new SHA1CryptoServiceProvider();
			var h1 = sha.ComputeHash(stream1);
			var h2 = sha.ComputeHash(stream2);
			if (h1.Length != h2.Length)
			{
				return false;
			}
			for (int i = 0; i < h1.Length; i++)
			{
				if (h1[i] != h2[i])
				{
					ret = false;
					break;
				}
			}
			return ret;
		}
		#endregion

		public override bool Equals(object obj)
		{
			return this.Equal(obj);
		}

		/// <summary>
		/// Takes the first four bytes of the SHA-1 over the serialized form, so it matches Equals.
		/// The value changes whenever any field changes, so an entity mutated while it is a key in
		/// a dictionary or hash set can no longer be found there.
		/// </summary>
		public override int GetHashCode()
		{
			var bf = new BinaryFormatter();
			Stream stream = new MemoryStream();
			bf.Serialize(stream, this);
			stream.Seek(0, SeekOrigin.Begin);
			var h = new SHA1CryptoServiceProvider().ComputeHash(stream);
			return BitConverter.ToInt32(h, 0);
		}
	}
}
