/*
 * Reads a whole file into a byte array. It returns null when the path is empty or the file does
 * not exist.
 */
using System;
using System.IO;
using gotye;
using System.Timers;

namespace gotye
{
	/// <summary>
	/// 文件帮助类
	/// </summary>
	public class FileUtil
	{
		public FileUtil()
		{
		}

        /// <summary>
        /// 返回文件的字节数组
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns>字节数组</returns>
        public static byte[] getBytes(String path)
        {
            if (StringUtil.isEmpty(path))
            {
                return null;
            }
            if (!File.Exists(path))
            {
                return null;
            }

            FileInfo fi = new FileInfo(path);
            FileStream fs = fi.OpenRead();
            // The buffer is sized from the file length. Convert.ToInt32 throws OverflowException
            // for files larger than int.MaxValue bytes.
            byte[] bytes = new byte[fs.Length];
            fs.Read(bytes, 0, Convert.ToInt32(fs.Length));
            fs.Close();
            return bytes;
        }
	}
}
