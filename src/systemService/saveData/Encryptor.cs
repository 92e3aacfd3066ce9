/*
 * Encrypts and decrypts byte arrays with Rijndael using a 128-bit key and a 128-bit block. Both
 * the key and the IV are derived through Rfc2898DeriveBytes from the fixed password and salt at
 * 1000 iterations. Because both methods derive identical values, Decrypt reverses Encrypt.
 */
using UnityEngine;
using System.Text;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;

namespace systemService.saveData {
	public class Encryptor {
		private const string Password = "PASSWORD_PLACEHOLDER";
		private const string Salt = "SALT_PLACEHOLDER";
		public static int KeySize { get; set; }
		public static int BlockSize { get; set; }
		public static int IterationCount { get; set; }
		public static byte[] Encrypt(byte[] bytes) {
			// The public size and iteration properties are overwritten on every call, so values
			// assigned from outside have no effect on the transform.
			KeySize = 128;
			BlockSize = 128;
			IterationCount = 1000;

			var rij = new RijndaelManaged();
			rij.KeySize = KeySize;
			rij.BlockSize = BlockSize;
			var key = new Rfc2898DeriveBytes(Password, Encoding.UTF8.GetBytes(Salt));
			key.IterationCount = IterationCount;
			// The key and IV are consecutive reads from one derivation stream, 16 bytes each, and
			// Decrypt must read them in the same order.
			rij.Key = key.GetBytes(KeySize / 8);
			rij.IV = key.GetBytes(BlockSize / 8);

			var encryptor = rij.CreateEncryptor();
			var result = encryptor.TransformFinalBlock(bytes, 0, bytes.Length);
			encryptor.Dispose();

			return result;
		}
		public static byte[] Decrypt(byte[] bytes) {
			KeySize = 128;
			BlockSize = 128;
			IterationCount = 1000;

			var rij = new RijndaelManaged();
			rij.KeySize = KeySize;
			rij.BlockSize = BlockSize;
			var key = new Rfc2898DeriveBytes(Password, Encoding.UTF8.GetBytes(Salt));
			key.IterationCount = IterationCount;
			rij.Key = key.GetBytes(KeySize / 8);
			rij.IV = key.GetBytes(BlockSize / 8);

			var decryptor = rij.CreateDecryptor();
			var result = decryptor.TransformFinalBlock(bytes, 0, bytes.Length);
			decryptor.Dispose();

			return result;
		}
	}
}
