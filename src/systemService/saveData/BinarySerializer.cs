/*
 * Round-trips objects through BinaryFormatter bytes. Deserialize returns default(T) when the
 * result cannot be converted to T, while other formatter errors propagate to the caller.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace systemService.saveData {
	public class BinarySerializer {
		public static byte[] Serialize<T>(T obj) {
			using (var memStream = new MemoryStream()) {
				var bf = new BinaryFormatter();
				bf.Serialize(memStream, obj);
				return memStream.ToArray();
			}
		}
		public static T Deserialize<T>(byte[] bytes) {
			using (var memStream = new MemoryStream(bytes)) {
				var bf = new BinaryFormatter();
				try {
					return (T)System.Convert.ChangeType(bf.Deserialize(memStream), typeof(T));
                }
				catch (System.InvalidCastException){
					return default(T);
				}
			}
		}
	}
}
