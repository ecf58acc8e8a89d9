/*
 * Reads values back out of a received byte array through a BinaryReader over a MemoryStream on
 * that array, so values must be read in the order they were written. m_NowBufferSize counts the
 * bytes consumed. Each ReadData uses IsEnd to check that the value's size still fits and throws if
 * not, then reads and advances the count. Close requires the whole buffer to have been consumed
 * before it releases the streams.
 */
using System;
using System.IO;
using System.Text;

/// <summary>
/// 网络数据解析
/// </summary>
public class CNetDataUnPacking
{
	private byte[] m_MaxDataArr;	//byte数据源
	
	private int m_NowBufferSize;	//当前解析到
	private MemoryStream m_msData;	//数据流

	private BinaryReader m_brData;	//二进制流

	/// <summary>
	/// 构造
	/// </summary>
	public CNetDataUnPacking(byte[] pbuffer)
	{
		if (pbuffer == null)
		{
			throw new Exception();
		}

		m_NowBufferSize = 0;
		m_MaxDataArr = pbuffer;
		m_msData = new MemoryStream(pbuffer);
		m_brData = new BinaryReader(m_msData);
	}
	
	/// <summary>
	/// 关闭
	/// </summary>
	public void Close()
	{
		// IsEnd(1) is false while at least one byte is unread; for example, with 9 of 10 bytes
		// read, 10 > 10 is false, so Close throws and reports 1 unread byte.
		if (!IsEnd(1))
		{
			string strMsg = "缓存大小为" + m_MaxDataArr.Length.ToString() + "字节,缓存中仍然有" + (m_MaxDataArr.Length - m_NowBufferSize).ToString() + "字节的数据没有读取";
			throw new Exception(strMsg);
		}

		m_MaxDataArr = null;

		m_msData.Close();
		m_brData.Close();
		
		m_msData = null;
		m_brData = null;
	}
	
	//检查解析指针右移若干位后是否为解析结尾
	public bool IsEnd(int readSize)
	{
		// Reading exactly up to the last byte is allowed: with 6 of 10 bytes read, IsEnd(4) tests
		// 10 > 10, which is false.
		if (m_NowBufferSize + readSize > m_MaxDataArr.Length)
		{
			return true;
		}
		return false;
	}

	/// <summary>
    /// 读数据 bool 1Byte
	/// </summary>
	public bool ReadData(ref bool result)
	{
		if (IsEnd(1))
		{
			throw new Exception();
		}
		m_NowBufferSize += 1;

		result = m_brData.ReadBoolean();

		return true;
	}
	
	/// <summary>
    /// 读数据 float 4Byte
	/// </summary>
	public bool ReadData(ref float result)
	{
		if (IsEnd(4))
		{
			throw new Exception();
		}
		m_NowBufferSize += 4;

		result = m_brData.ReadSingle();
		
		return true;
	}

	/// <summary>
    /// 读数据 byte 1Byte
	/// </summary>
	public bool ReadData(ref byte result)
	{
		if (IsEnd(1))
		{
			throw new Exception();
		}
		m_NowBufferSize += 1;
		
		result = m_brData.ReadByte();
		
		return true;
	}

	/// <summary>
	/// 读数据 ushort 2Byte
	/// </summary>
	public bool ReadData(ref ushort result)
	{
		if (IsEnd(2))
		{
			throw new Exception();
		}
		m_NowBufferSize += 2;
		
		result = m_brData.ReadUInt16();

		return true;
	}

	/// <summary>
    /// 读数据 uint 4Byte
	/// </summary>
	public bool ReadData(ref uint result)
	{
		if (IsEnd(4))
		{
			throw new Exception();
		}
		m_NowBufferSize += 4;
		
		result = m_brData.ReadUInt32();

		return true;
	}
	
	//读数据 int 4Byte
	public bool ReadData(ref int result)
	{
		if (IsEnd(4))
		{
			throw new Exception();
		}
		m_NowBufferSize += 4;
		
		result = m_brData.ReadInt32();

		return true;
	}
	public bool ReadData(ref long result) {
		if (IsEnd(8)) {
			throw new Exception ();
		}
		m_NowBufferSize += 8;
		result = m_brData.ReadInt64 ();
		return true;
	}
	
	//读数据 string
	public bool ReadData(ref string result)
	{
		UInt16 length = 0;
		// The ushort overload checks and consumes the 2-byte length prefix before the content
		// length is checked.
		ReadData(ref length);

		if (IsEnd(length))
		{
			throw new Exception();
		}

		result = Encoding.UTF8.GetString(m_brData.ReadBytes(length));
		m_NowBufferSize += length;
		
		return true;
	}
	
	///读数据
	///字符串的长度已知
	public byte[] ReadData(int len)
	{
		// A negative len is rejected, so the count can only move forward.
		if (IsEnd(len) || len < 0)
		{
			throw new Exception();
		}

		byte[] arrBuf =  m_brData.ReadBytes(len);
		m_NowBufferSize += len;
		return arrBuf;
	}
}
