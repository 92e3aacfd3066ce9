/*
 * Gzip-compresses and decompresses byte arrays with SharpZipLib, and adds UTF-8 text helpers on
 * top of those two methods.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;

namespace systemService.saveData {
	public class GZipCompressor {
		public static byte[] Compress(byte[] bytes) {
			using (var memStream = new MemoryStream()) {
				using (var gZipStream = new GZipOutputStream(memStream)) {
					gZipStream.Write(bytes, 0, bytes.Length);
				}

				// The bytes are read only after the gzip stream is disposed, which writes its
				// final block and trailer. MemoryStream.ToArray still works on a closed stream.
				return memStream.ToArray();
			}
		}
		public static byte[] Decompress(byte[] compData) {
			using (var memStream = new MemoryStream()) {
				byte[] writeData = new byte[4096];
				using (var inStream = new MemoryStream(compData)) {
					using (var gzipStream = new GZipInputStream(inStream)) {
						// Starting at -1 enters the loop without writing anything. Each Read fills
						// up to 4096 bytes, and a return of 0 ends the loop.
						int size = -1;
						while (size != 0) {
							if (size > 0)
								memStream.Write(writeData, 0, size);

							size = gzipStream.Read(writeData, 0, writeData.Length);
						}
					}
				}

				return memStream.ToArray();
			}
		}
		public static byte[] CompressTextToBytes(string text) {
			return Compress(Encoding.UTF8.GetBytes(text));
		}
		public static string DecompressBytesToText(byte[] compBytes) {
			byte[] bytes = Decompress(compBytes);
			return Encoding.UTF8.GetString(bytes);
		}
	}
}
