/*
 * Checks the save data pipeline: Serialize, then gzip Compress, then Encrypt, with reading in the
 * reverse order Decrypt, Decompress, Deserialize. The round trip must return every field,
 * including the ushort 65535 at its range limit.
 */
using System;
using System.Collections.Generic;
using systemService.saveData;
using Xunit;

namespace Tests
{
    public class SaveDataBytesTest
    {
        [Serializable]
        private class Sample
        {
            public int day = 3;
            public string name = "name";
            public List<ushort> flags = new List<ushort> { 1, 2, 65535 };
        }

        private static byte[] Pack(Sample s)
        {
            return Encryptor.Encrypt(GZipCompressor.Compress(BinarySerializer.Serialize(s)));
        }

        [Fact]
        public void SerializeCompressEncryptRoundTrips()
        {
            var back = BinarySerializer.Deserialize<Sample>(GZipCompressor.Decompress(Encryptor.Decrypt(Pack(new Sample()))));
            Assert.Equal(3, back.day);
            Assert.Equal("name", back.name);
            Assert.Equal(new List<ushort> { 1, 2, 65535 }, back.flags);
        }

        [Fact]
        public void DecryptingTamperedBytesFails()
        {
            byte[] bytes = Pack(new Sample());
            // XOR with 0x5a flips bits in the last byte. The test only requires that some stage of
            // the reverse chain throws.
            bytes[bytes.Length - 1] ^= 0x5a;
            Assert.ThrowsAny<Exception>(() => BinarySerializer.Deserialize<Sample>(GZipCompressor.Decompress(Encryptor.Decrypt(bytes))));
        }
    }
}
