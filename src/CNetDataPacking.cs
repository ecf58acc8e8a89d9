/*
 * Serializes values into an in-memory byte buffer through a BinaryWriter over a MemoryStream,
 * while m_NowBufferSize counts the bytes written against a 3072-byte cap. Each AddData overload
 * asks CheckErrorCode whether its size still fits and throws if not, then writes and adds that
 * size to the count. GetBuffer copies out the bytes once writing is done. Close nulls both
 * streams, after which every add and GetBuffer throws.
 */
using System;
using System.IO;
using System.Text;

/// <summary>
/// 网络数据包
/// </summary>
public class CNetDataPacking 
{
	//当前缓存大小
	private int m_NowBufferSize;

	//数据流
	private MemoryStream m_msData;
	
	//二进制流
	private BinaryWriter m_bwData;
	
	//允许的最大缓存
	private int m_MaxBufferSize;

	/// <summary>
	/// 构造
	/// </summary>
	public CNetDataPacking()
	{
		m_msData = new MemoryStream();
		m_bwData = new BinaryWriter(m_msData);
		m_NowBufferSize = 0;
		// 1024 * 3 = 3072 bytes is the most one packet may hold; any add that would go past it
		// throws.
		m_MaxBufferSize = 1024 * 3;
	}
	
	/// <summary>
	/// 关闭
	/// </summary>
	public void Close()
	{
		m_msData.Close();
		m_bwData.Close();
		
		m_msData = null;
		m_bwData = null;
	}

	/// <summary>
	/// 获得缓存
	/// </summary>
	public byte[] GetBuffer()
	{
		// Every add checks the cap first, so the count never exceeds it and this only rejects a
		// closed packer.
		if (CheckErrorCode() > 0)
		{
			throw new Exception();
		}

		return m_msData.ToArray();
	}
	
	//检查是否会发生溢出
	public int CheckErrorCode(int addSize=0)
	{
		if (m_msData == null || m_bwData == null)
		{
			return 1;
		}
		
		// Example: with 3070 bytes written, adding 4 gives 3074 > 3072, so 2 is returned; filling
		// to exactly 3072 is allowed.
		if (m_NowBufferSize + addSize > m_MaxBufferSize)
		{
			return 2;
		}
		
		return 0;
	}
	
	//添加数据 bool 1Byte
	public bool AddData(ref bool data)
	{
		if (CheckErrorCode(1) > 0)
		{
			throw new Exception();
		}
		
		m_bwData.Write(data);
		m_NowBufferSize += 1;
		
		return true;
	}
	//添加数据 byte 1Byte
	public bool AddData(ref byte data)
	{
		if (CheckErrorCode(1) > 0)
		{
			throw new Exception();
		}
		
		m_bwData.Write(data);
		m_NowBufferSize += 1;
		
		return true;
	}
	//添加数据 ushort 2Byte
	public bool AddData(ref ushort data)
	{
		if (CheckErrorCode(2) > 0)
		{
			throw new Exception();
		}
		
		m_bwData.Write(data);
		m_NowBufferSize += 2;
		
		return true;
	}
	//添加数据 uint 4Byte
	public bool AddData(ref uint data)
	{
		if (CheckErrorCode(4) > 0)
		{
			throw new Exception();
		}
		
		m_bwData.Write(data);
		m_NowBufferSize += 4;
		
		return true;
	}
	//添加数据 int 4Byte
	public bool AddData(ref int data)
	{
		if (CheckErrorCode(4) > 0)
		{
			throw new Exception();
		}
		
		m_bwData.Write(data);
		m_NowBufferSize += 4;
		
		return true;
	}
	//添加数据 long 8Byte
	public bool AddData(ref long data) {
		if (CheckErrorCode(8) > 0) {
			throw new Exception ();
		}
		m_bwData.Write(data);
		m_NowBufferSize += 8;
		return true;
	}

	//添加数据 string
	public bool AddData(ref string data)
	{
		// A string is sent as a 2-byte count of UTF-8 bytes followed by those bytes, so the size
		// is measured in encoded bytes, not characters.
		byte[] arrBuf = Encoding.UTF8.GetBytes(data);
		//数据长度+字符串内容
		if (CheckErrorCode(2) > 0)
		{
			throw new Exception();
		}
		m_bwData.Write((UInt16)arrBuf.Length);
		m_NowBufferSize += 2;

		//检查剩余内存
		if (CheckErrorCode(arrBuf.Length) > 0)
		{
			throw new Exception();
		}

		m_bwData.Write(arrBuf);
		m_NowBufferSize += arrBuf.Length;
		
		return true;
	}
	
	/// <summary>
    /// 添加数据（DateTime）
	/// </summary>
	public bool AddData(ref DateTime data)
	{
		// Six int fields of 4 bytes each make the 24 bytes; milliseconds and Kind are not written.
		if (CheckErrorCode(24) > 0)
		{
			throw new Exception();
		}

		m_bwData.Write(data.Year);
		m_bwData.Write(data.Month);
		m_bwData.Write(data.Day);
		m_bwData.Write(data.Hour);
		m_bwData.Write(data.Minute);
		m_bwData.Write(data.Second);
		m_NowBufferSize += 24;
		
		return true;
	}
}
