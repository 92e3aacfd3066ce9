/*
 * Single-bit ulong constants for building and testing flag sets with | and &.
 */
namespace util
{
	// ビットマスク (BIT_nn == 1 << nn)
	public static class Bit
	{
		public const ulong BIT_01 = 1ul << 1;
		public const ulong BIT_11 = 1ul << 11;
		public const ulong BIT_12 = 1ul << 12;
		public const ulong BIT_15 = 1ul << 15;
		public const ulong BIT_16 = 1ul << 16;
	}
}
