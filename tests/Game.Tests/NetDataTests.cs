/*
 * Checks the binary packer and unpacker for network data. Values written in order read back in the
 * same order. Strings carry a two-byte length prefix, and the DateTime reads back as six ints.
 * Reading past the end throws, closing with unread bytes throws, and any write beyond 3072 bytes
 * is refused.
 */
using System;
using Xunit;

public class NetDataTests
{
	[Fact]
	public void PackedValuesUnpackToTheSameValues()
	{
		CNetDataPacking pack = new CNetDataPacking();
		bool b = true; byte by = 200; ushort us = 65000; uint ui = 4000000000; int i = -123456; long l = -9876543210L;
		string s = "牌abc"; DateTime t = new DateTime(2024, 5, 6, 7, 8, 9);
		pack.AddData(ref b); pack.AddData(ref by); pack.AddData(ref us); pack.AddData(ref ui);
		pack.AddData(ref i); pack.AddData(ref l); pack.AddData(ref s); pack.AddData(ref t);
		byte[] data = pack.GetBuffer();
		// Fixed-size values take 1+1+2+4+4+8 = 20 bytes; the string takes a 2-byte prefix plus 6
		// UTF-8 bytes (3 for the first character, 1 each for "abc"); the DateTime takes 24.
		Assert.Equal(1 + 1 + 2 + 4 + 4 + 8 + (2 + 6) + 24, data.Length);
		// The length prefix sits at offset 20, right after the six fixed-size values.
		Assert.Equal(6, BitConverter.ToUInt16(data, 20));

		CNetDataUnPacking un = new CNetDataUnPacking(data);
		bool b2 = false; byte by2 = 0; ushort us2 = 0; uint ui2 = 0; int i2 = 0; long l2 = 0; string s2 = null;
		un.ReadData(ref b2); un.ReadData(ref by2); un.ReadData(ref us2); un.ReadData(ref ui2);
		un.ReadData(ref i2); un.ReadData(ref l2); un.ReadData(ref s2);
		int[] parts = new int[6];
		// The DateTime is read back as six 4-byte ints: year, month, day, hour, minute, second.
		for (int k = 0; k < 6; k++) un.ReadData(ref parts[k]);
		un.Close();
		Assert.Equal(new object[] { b, by, us, ui, i, l, s }, new object[] { b2, by2, us2, ui2, i2, l2, s2 });
		Assert.Equal(new[] { 2024, 5, 6, 7, 8, 9 }, parts);
	}

	[Fact]
	public void FloatsReadAndReadingPastTheEndThrows()
	{
		CNetDataUnPacking un = new CNetDataUnPacking(BitConverter.GetBytes(1.5f));
		float f = 0;
		un.ReadData(ref f);
		Assert.Equal(1.5f, f);
		int i = 0;
		// The float uses all four bytes, so a further int read throws; a prefix of 5 with only one
		// byte behind it throws too.
		Assert.Throws<Exception>(() => un.ReadData(ref i));
		Assert.Throws<Exception>(() => new CNetDataUnPacking(new byte[] { 5, 0, 65 }).ReadData(ref i));
	}

	[Fact]
	public void CloseWithUnreadBytesThrowsWithTheCounts()
	{
		CNetDataUnPacking un = new CNetDataUnPacking(new byte[10]);
		int i = 0;
		un.ReadData(ref i);
		// After one 4-byte int, Close reports the buffer size 10 and the 6 bytes left unread.
		Exception e = Assert.Throws<Exception>(() => un.Close());
		Assert.Contains("10", e.Message);
		Assert.Contains("6", e.Message);
	}

	[Fact]
	public void WritesPastTheLimitInAllThrow()
	{
		CNetDataPacking pack = new CNetDataPacking();
		long l = 1;
		// 384 longs of 8 bytes fill exactly 3072 bytes, so even one more byte is refused.
		for (int k = 0; k < 384; k++) pack.AddData(ref l);
		Assert.Equal(3072, pack.GetBuffer().Length);
		byte b = 1;
		Assert.Throws<Exception>(() => pack.AddData(ref b));
		// The 2-byte prefix counts too: 2 + 3071 bytes pass the limit.
		Assert.Throws<Exception>(() => AddString(new string('x', 3071)));
	}

	static bool AddString(string s)
	{
		CNetDataPacking pack = new CNetDataPacking();
		return pack.AddData(ref s);
	}
}
