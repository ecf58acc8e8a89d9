using System;

namespace DouDiZhu {
    // Card bytes: suit in the high nibble (0 to 3, 4 for the jokers), face in the low one
    // (1 = ace ... 13 = king). 0x4E is the small joker, 0x4F the big one; 0 is no card.
    public partial class CGameAndroidLogic {
        /// <summary>
        /// The combinations of one card type: cbCardTypeCount of them, the k-th being the first
        /// cbEachHandCardCount[k] bytes of cbCardData[k]. A struct, so a plain new array of them
        /// is ready once each element has been Reset.
        /// </summary>
        public struct tagOutCardTypeResult {
            public byte cbCardType;
            public byte cbCardTypeCount;
            public byte[] cbEachHandCardCount;
            public byte[][] cbCardData;

            /// <summary>Empties the result, creating its buffers the first time.</summary>
            public void Reset() {
				cbCardType = 0;
				cbCardTypeCount = 0;
				if (cbCardData == null) {
					cbEachHandCardCount = GameDataBase.CreateByteBuffer ((int)CCMDGame.MAX_TYPE_COUNT, 0);
					cbCardData = GameDataBase.CreateByteBuffer_2 ((int)CCMDGame.MAX_TYPE_COUNT, (int)CCMDGame.MAX_COUNT, 0);
					return;
				}
				Array.Clear (cbEachHandCardCount, 0, cbEachHandCardCount.Length);
				for (int i = 0; i < cbCardData.Length; i++) {
					Array.Clear (cbCardData [i], 0, cbCardData [i].Length);
				}
			}
        }

        /// <summary>
        /// Finds one kind of combination in a hand and writes its cards one after another.
        /// </summary>
        public delegate void pGetAllCardFun(byte[] cbHandCardData, byte cbHandCardCount, byte[] cbResultCardData, ref byte cbResultCardCount);

        private pGetAllCardFun pTmpGetAllCardFun;

        /// <summary>The face: 1 for the ace up to 13 for the king; 14 and 15 for the jokers.</summary>
        public byte GetCardValue(byte cbCardData) {
			return (byte)(cbCardData & 0x0F);
		}

        /// <summary>
        /// The rank used to compare cards: 3 to 13 as the face, ace 14, two 15, small joker 16,
        /// big joker 17; 0 for no card.
        /// </summary>
        public byte GetCardLogicValue(byte cbCardData) {
			byte cbValue = this.GetCardValue (cbCardData);
			if (cbCardData == 0) {
				return 0;
			}
			if ((cbCardData & 0xF0) == 0x40) {
				return (byte)(cbValue + 2);
			}
			return (cbValue <= 2) ? (byte)(cbValue + 13) : cbValue;
		}

        /// <summary>
        /// Sorts the first cbCardCount cards by logic value, highest first, equal values by card
        /// byte, highest first. ST_ORDER is the only order there is.
        /// </summary>
        public void SortCardList(byte[] cbCardData, byte cbCardCount, byte cbSortType) {
			for (int i = 1; i < (int)cbCardCount; i++) {
				byte cbCard = cbCardData [i];
				int nKey = this.GetCardLogicValue (cbCard) * 256 + cbCard;
				int j = i - 1;
				while (j >= 0 && this.GetCardLogicValue (cbCardData [j]) * 256 + cbCardData [j] < nKey) {
					cbCardData [j + 1] = cbCardData [j];
					j--;
				}
				cbCardData [j + 1] = cbCard;
			}
		}

        /// <summary>
        /// Takes each of cbRemoveCard out of the first cbCardCount cards, keeping the order of the
        /// rest and zeroing the slots freed at the end. If any is missing, nothing is changed and
        /// false is returned.
        /// </summary>
        public bool RemoveCard(byte[] cbRemoveCard, byte cbRemoveCount, byte[] cbCardData, byte cbCardCount) {
			byte[] cbTmpCardData = GameDataBase.CreateByteBuffer ((int)cbCardCount, 0);
			GameDataBase.CopyMemory (ref cbTmpCardData, ref cbCardData, cbCardCount, 0, 0);
			for (int i = 0; i < (int)cbRemoveCount; i++) {
				int nIndex = (cbRemoveCard [i] == 0) ? -1 : Array.IndexOf (cbTmpCardData, cbRemoveCard [i]);
				if (nIndex < 0) {
					return false;
				}
				cbTmpCardData [nIndex] = 0;
			}
			int nPos = 0;
			for (int i = 0; i < (int)cbCardCount; i++) {
				if (cbTmpCardData [i] != 0) {
					cbCardData [nPos++] = cbTmpCardData [i];
				}
			}
			Array.Clear (cbCardData, nPos, cbCardCount - nPos);
			return true;
		}

        /// <summary>The rocket (both jokers) first when the hand holds it, then each four of a kind.</summary>
        public void GetAllBomCard(byte[] cbHandCardData, byte cbHandCardCount, byte[] cbBomCardData, ref byte cbBomCardCount) {
			cbBomCardCount = 0;
			if (Array.IndexOf (cbHandCardData, (byte)0x4F, 0, cbHandCardCount) >= 0 && Array.IndexOf (cbHandCardData, (byte)0x4E, 0, cbHandCardCount) >= 0) {
				cbBomCardData [cbBomCardCount++] = 0x4F;
				cbBomCardData [cbBomCardCount++] = 0x4E;
			}
			this.GetSameValueCard (cbHandCardData, cbHandCardCount, 4, 4, cbBomCardData, ref cbBomCardCount);
		}

        /// <summary>
        /// Straights of five or more single ranks below the two, disjoint: the highest one left is
        /// taken whole, then the search repeats on what remains.
        /// </summary>
        public void GetAllLineCard(byte[] cbHandCardData, byte cbHandCardCount, byte[] cbLineCardData, ref byte cbLineCardCount) {
			cbLineCardCount = 0;
			byte[] cbTmpCardData = GameDataBase.CreateByteBuffer ((int)cbHandCardCount, 0);
			GameDataBase.CopyMemory (ref cbTmpCardData, ref cbHandCardData, cbHandCardCount, 0, 0);
			this.SortCardList (cbTmpCardData, cbHandCardCount, CCMDGame.ST_ORDER);
			byte cbLeftCount = cbHandCardCount;
			byte[] cbLine = GameDataBase.CreateByteBuffer (12, 0);
			while (true) {
				byte cbLineCount = 0;
				for (int i = 0; i < (int)cbLeftCount; i++) {
					byte cbValue = this.GetCardLogicValue (cbTmpCardData [i]);
					byte cbLastValue = (cbLineCount > 0) ? this.GetCardLogicValue (cbLine [cbLineCount - 1]) : (byte)0;
					if (cbValue >= 15 || cbValue == cbLastValue) {
						continue;
					}
					if (cbLineCount > 0 && cbValue + 1 != cbLastValue) {
						if (cbLineCount >= 5) {
							break;
						}
						cbLineCount = 0;
					}
					cbLine [cbLineCount++] = cbTmpCardData [i];
				}
				if (cbLineCount < 5) {
					return;
				}
				GameDataBase.CopyMemory (ref cbLineCardData, ref cbLine, cbLineCount, 0, cbLineCardCount);
				cbLineCardCount += cbLineCount;
				this.RemoveCard (cbLine, cbLineCount, cbTmpCardData, cbLeftCount);
				cbLeftCount -= cbLineCount;
			}
		}

        /// <summary>Three cards of each rank held three or four times.</summary>
        public void GetAllThreeCard(byte[] cbHandCardData, byte cbHandCardCount, byte[] cbThreeCardData, ref byte cbThreeCardCount) {
			cbThreeCardCount = 0;
			this.GetSameValueCard (cbHandCardData, cbHandCardCount, 3, 3, cbThreeCardData, ref cbThreeCardCount);
		}

        /// <summary>Two cards of each rank held two or more times. The jokers are two ranks.</summary>
        public void GetAllDoubleCard(byte[] cbHandCardData, byte cbHandCardCount, byte[] cbDoubleCardData, ref byte cbDoubleCardCount) {
			cbDoubleCardCount = 0;
			this.GetSameValueCard (cbHandCardData, cbHandCardCount, 2, 2, cbDoubleCardData, ref cbDoubleCardCount);
		}

        /// <summary>The cards whose rank is held only once.</summary>
        public void GetAllSingleCard(byte[] cbHandCardData, byte cbHandCardCount, byte[] cbSingleCardData, ref byte cbSingleCardCount) {
			cbSingleCardCount = 0;
			this.GetSameValueCard (cbHandCardData, cbHandCardCount, 1, 1, cbSingleCardData, ref cbSingleCardCount);
		}

        // Appends, highest rank first, the first cbTakeCount cards of every rank held at least
        // cbMinCount times (exactly once when cbMinCount is 1).
        private void GetSameValueCard(byte[] cbHandCardData, byte cbHandCardCount, byte cbMinCount, byte cbTakeCount, byte[] cbResultCardData, ref byte cbResultCardCount) {
			byte[] cbTmpCardData = GameDataBase.CreateByteBuffer ((int)cbHandCardCount, 0);
			GameDataBase.CopyMemory (ref cbTmpCardData, ref cbHandCardData, cbHandCardCount, 0, 0);
			this.SortCardList (cbTmpCardData, cbHandCardCount, CCMDGame.ST_ORDER);
			int i = 0;
			while (i < (int)cbHandCardCount) {
				int nSameCount = 1;
				while (i + nSameCount < (int)cbHandCardCount && this.GetCardLogicValue (cbTmpCardData [i + nSameCount]) == this.GetCardLogicValue (cbTmpCardData [i])) {
					nSameCount++;
				}
				if (nSameCount >= (int)cbMinCount && (cbMinCount > 1 || nSameCount == 1)) {
					GameDataBase.CopyMemory (ref cbResultCardData, ref cbTmpCardData, cbTakeCount, i, cbResultCardCount);
					cbResultCardCount += cbTakeCount;
				}
				i += nSameCount;
			}
		}

        /// <summary>
        /// Writes every way of choosing cbCombineCount of the first cbSrcCount bytes of cbSrcData,
        /// in source order, as rows of cbResultData (as many as it has room for). cbCombineData is
        /// the working row; call with cbStart 0 and cbNeedCount equal to cbCombineCount.
        /// </summary>
        public void Combination(byte[] cbCombineData, byte cbStart, byte[][] cbResultData, ref byte cbResultCount, byte[] cbSrcData, byte cbNeedCount, byte cbSrcCount, byte cbCombineCount) {
			if (cbNeedCount == 0) {
				if ((int)cbResultCount < cbResultData.Length) {
					GameDataBase.CopyMemory (ref cbResultData [cbResultCount], ref cbCombineData, cbCombineCount, 0, 0);
					cbResultCount += 1;
				}
				return;
			}
			for (int i = cbStart; i + cbNeedCount <= cbSrcCount; i++) {
				cbCombineData [cbCombineCount - cbNeedCount] = cbSrcData [i];
				this.Combination (cbCombineData, (byte)(i + 1), cbResultData, ref cbResultCount, cbSrcData, (byte)(cbNeedCount - 1), cbSrcCount, cbCombineCount);
			}
		}

        /// <summary>
        /// Writes every order of cbList[0..nCount) that keeps its first nStart entries in place as
        /// rows of cbResultData; cbList is left as it was.
        /// </summary>
        public void Permutation(byte[] cbList, int nStart, int nCount, byte[][] cbResultData, ref byte cbResultCount) {
			if (nStart >= nCount - 1) {
				if ((int)cbResultCount < cbResultData.Length) {
					GameDataBase.CopyMemory (ref cbResultData [cbResultCount], ref cbList, nCount, 0, 0);
					cbResultCount += 1;
				}
				return;
			}
			for (int i = nStart; i < nCount; i++) {
				byte cbTemp = cbList [nStart];
				cbList [nStart] = cbList [i];
				cbList [i] = cbTemp;
				this.Permutation (cbList, nStart + 1, nCount, cbResultData, ref cbResultCount);
				cbList [i] = cbList [nStart];
				cbList [nStart] = cbTemp;
			}
		}
    }
}
