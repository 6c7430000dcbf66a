/// <summary>
/// The two 4-bit halves of a byte. Constant keeps two research counters in each byte of its data,
/// the high half for one price kind and the low half for the other.
/// </summary>
public static class Nibble {

	public static int GetHigh(byte b) {
		return (b >> 4) & 0x0F;
	}

	public static int GetLow(byte b) {
		return b & 0x0F;
	}

	/// <summary>
	/// Only the low 4 bits of value are kept, so 16 wraps to 0.
	/// </summary>
	public static void SetHigh(int value, ref byte b) {
		b = (byte)((b & 0x0F) | ((value & 0x0F) << 4));
	}

	public static void SetLow(int value, ref byte b) {
		b = (byte)((b & 0xF0) | (value & 0x0F));
	}
}
