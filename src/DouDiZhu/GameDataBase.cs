using System;

namespace DouDiZhu {
    /// <summary>
    /// Byte buffer helpers in the shape of the C memory calls the card logic was written with.
    /// </summary>
    public static class GameDataBase {
        /// <summary>A buffer of nLength bytes, each set to cbValue.</summary>
        public static byte[] CreateByteBuffer(int nLength, byte cbValue) {
			byte[] cbBuffer = new byte[nLength];
			if (cbValue != 0) {
				for (int i = 0; i < nLength; i++) {
					cbBuffer [i] = cbValue;
				}
			}
			return cbBuffer;
		}

        /// <summary>nRows separate buffers of nColumns bytes, each byte set to cbValue.</summary>
        public static byte[][] CreateByteBuffer_2(int nRows, int nColumns, byte cbValue) {
			byte[][] cbBuffer = new byte[nRows][];
			for (int i = 0; i < nRows; i++) {
				cbBuffer [i] = CreateByteBuffer (nColumns, cbValue);
			}
			return cbBuffer;
		}

        /// <summary>Copies nCount bytes from cbSource at nSourceOffset to cbDest at nDestOffset.</summary>
        public static void CopyMemory(ref byte[] cbDest, ref byte[] cbSource, int nCount, int nSourceOffset, int nDestOffset) {
			Array.Copy (cbSource, nSourceOffset, cbDest, nDestOffset, nCount);
		}
    }
}
