/*
 * Lists the plays a hand could make and estimates how many single cards a hand leaves over.
 * AnalyseOutCardType fills one result slot per card type. Each section starts from a fresh sorted
 * copy of the hand, collects groups through the GetAll helpers, and appends each play as card
 * bytes plus a per-play card count. AnalyseSinleCardCount takes four of those helpers in all 24
 * orders. Each helper removes what it finds from what the earlier ones left, and the method
 * returns the smallest number of singles left at the end. The helper for the current step is held
 * in the instance field pTmpGetAllCardFun.
 */
using UnityEngine;

namespace DouDiZhu {
    public partial class CGameAndroidLogic {
        /// <summary>
        /// Results go into CardTypeResult, indexed by the CCMDGame type constants, so the array
        /// needs at least 12 slots. Each entry is appended at cbCardTypeCount, and its length goes
        /// in cbEachHandCardCount. When a count reaches MAX_TYPE_COUNT the code only logs "ASSERT"
        /// and keeps running. Some combination loops do not check that limit at all.
        /// </summary>
        public void AnalyseOutCardType(byte[] cbHandCardData, byte cbHandCardCount, CGameAndroidLogic.tagOutCardTypeResult[] CardTypeResult) {
			// Resetting clears every slot, so each section below appends from index 0.
			for (int k = 0; k < 12; k++) {
				CardTypeResult [k].Reset ();
			}
			// One slot past the largest hand, so the run scans can read beyond the last card.
			byte[] cbTmpCardData = GameDataBase.CreateByteBuffer (CCMDGame.MAX_COUNT + 1, 0);
			// The hand is copied before sorting, so the caller's array keeps its order.
			byte[] cbSortedCardData = GameDataBase.CreateByteBuffer (CCMDGame.MAX_COUNT, 0);
			GameDataBase.CopyMemory (ref cbSortedCardData, ref cbHandCardData, cbHandCardCount, 0, 0);
			// The run searches below expect each next card's logic value to be one lower than the
			// one before it. They therefore rely on this sort putting higher logic values first.
			this.SortCardList (cbSortedCardData, cbHandCardCount, CCMDGame.ST_ORDER);
			// cbSortedCardData stays unchanged from here on. cbTmpCardData is the scratch copy
			// that later sections cut down and then restore.
			GameDataBase.CopyMemory (ref cbTmpCardData, ref cbSortedCardData, cbHandCardCount, 0, 0);
			// Every card becomes its own single play, duplicates included, so two 5s give two
			// single entries.
			for (byte cbIndex = 0; cbIndex < cbHandCardCount; cbIndex += 1) {
				byte cbCardTypeCount = CardTypeResult [CCMDGame.CT_SINGLE].cbCardTypeCount;
				CardTypeResult [CCMDGame.CT_SINGLE].cbCardType = CCMDGame.CT_SINGLE;
				CardTypeResult [CCMDGame.CT_SINGLE].cbCardData [cbCardTypeCount] [0] = cbTmpCardData [cbIndex];
				CardTypeResult [CCMDGame.CT_SINGLE].cbEachHandCardCount [cbCardTypeCount] = 1;
				CardTypeResult [CCMDGame.CT_SINGLE].cbCardTypeCount += 1;
				if (CardTypeResult [CCMDGame.CT_SINGLE].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
					Debug.LogError ("ASSERT");
				}
			}
			byte[] cbDoubleCardData = GameDataBase.CreateByteBuffer (CCMDGame.MAX_COUNT, 0);
			byte cbDoubleCardCount = 0;
			// The pairs arrive packed two cards at a time, so the loop steps by 2, and each step
			// records one two-card play.
			this.GetAllDoubleCard (cbTmpCardData, cbHandCardCount, cbDoubleCardData, ref cbDoubleCardCount);
			for (byte cbDoubleIndex = 0; cbDoubleIndex < cbDoubleCardCount; cbDoubleIndex += 2) {
				byte cbCardTypeCount = CardTypeResult [CCMDGame.CT_DOUBLE].cbCardTypeCount;
				CardTypeResult [CCMDGame.CT_DOUBLE].cbCardType = CCMDGame.CT_DOUBLE;
				CardTypeResult [CCMDGame.CT_DOUBLE].cbCardData [cbCardTypeCount] [0] = cbDoubleCardData [cbDoubleIndex];
				CardTypeResult [CCMDGame.CT_DOUBLE].cbCardData [cbCardTypeCount] [1] = cbDoubleCardData [cbDoubleIndex + 1];
				CardTypeResult [CCMDGame.CT_DOUBLE].cbEachHandCardCount [cbCardTypeCount] = 2;
				CardTypeResult [CCMDGame.CT_DOUBLE].cbCardTypeCount += 1;
				if (CardTypeResult [CCMDGame.CT_DOUBLE].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
					Debug.LogError ("ASSERT");
				}
			}
			byte[] cbThreeCardData = GameDataBase.CreateByteBuffer (CCMDGame.MAX_COUNT, 0);
			byte cbThreeCardCount = 0;
			// The triples arrive packed three cards at a time. Each step of 3 records one
			// three-card play.
			this.GetAllThreeCard (cbTmpCardData, cbHandCardCount, cbThreeCardData, ref cbThreeCardCount);
			for (byte cbThreeIndex = 0; cbThreeIndex < cbThreeCardCount; cbThreeIndex += 3) {
				byte cbCardTypeCount = CardTypeResult [CCMDGame.CT_THREE].cbCardTypeCount;
				CardTypeResult [CCMDGame.CT_THREE].cbCardType = CCMDGame.CT_THREE;
				CardTypeResult [CCMDGame.CT_THREE].cbCardData [cbCardTypeCount] [0] = cbThreeCardData [cbThreeIndex];
				CardTypeResult [CCMDGame.CT_THREE].cbCardData [cbCardTypeCount] [1] = cbThreeCardData [cbThreeIndex + 1];
				CardTypeResult [CCMDGame.CT_THREE].cbCardData [cbCardTypeCount] [2] = cbThreeCardData [cbThreeIndex + 2];
				CardTypeResult [CCMDGame.CT_THREE].cbEachHandCardCount [cbCardTypeCount] = 3;
				CardTypeResult [CCMDGame.CT_THREE].cbCardTypeCount += 1;
				if (CardTypeResult [CCMDGame.CT_THREE].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
					Debug.LogError ("ASSERT");
				}
			}
			byte[] cbBombCardData = GameDataBase.CreateByteBuffer (CCMDGame.MAX_COUNT, 0);
			byte cbBombCardCount = 0;
			// The first two sorted cards are checked for the values 79 and 78. If both match, that
			// pair is stored as a two-card entry in the bomb slot. The four-of-a-kind search then
			// runs only on the cards after them, which are copied from source offset 2.
			if (cbHandCardCount >= 2 && cbTmpCardData [0] == 79 && cbTmpCardData [1] == 78) {
				// CopyMemory's fourth argument is the source offset and its fifth is the
				// destination offset. Here the copy skips the first two cards of cbTmpCardData.
				byte[] cbNoJokerCardData = GameDataBase.CreateByteBuffer (cbHandCardCount - 2, 0);
				GameDataBase.CopyMemory (ref cbNoJokerCardData, ref cbTmpCardData, (byte)(cbHandCardCount - 2), 2, 0);
				byte cbCardTypeCount = CardTypeResult [CCMDGame.CT_BOMB_CARD].cbCardTypeCount;
				CardTypeResult [CCMDGame.CT_BOMB_CARD].cbCardType = CCMDGame.CT_BOMB_CARD;
				CardTypeResult [CCMDGame.CT_BOMB_CARD].cbCardData [cbCardTypeCount] [0] = cbTmpCardData [0];
				CardTypeResult [CCMDGame.CT_BOMB_CARD].cbCardData [cbCardTypeCount] [1] = cbTmpCardData [1];
				CardTypeResult [CCMDGame.CT_BOMB_CARD].cbEachHandCardCount [cbCardTypeCount] = 2;
				CardTypeResult [CCMDGame.CT_BOMB_CARD].cbCardTypeCount += 1;
				// The count passed is two lower to match the shortened buffer.
				this.GetAllBomCard (cbNoJokerCardData, (byte)(cbHandCardCount - 2), cbBombCardData, ref cbBombCardCount);
			} else {
				this.GetAllBomCard (cbTmpCardData, cbHandCardCount, cbBombCardData, ref cbBombCardCount);
			}
			// Four-card groups are packed four at a time. They are appended after any two-card
			// entry made above.
			for (byte cbBombIndex = 0; cbBombIndex < cbBombCardCount; cbBombIndex += 4) {
				byte cbCardTypeCount = CardTypeResult [CCMDGame.CT_BOMB_CARD].cbCardTypeCount;
				CardTypeResult [CCMDGame.CT_BOMB_CARD].cbCardType = CCMDGame.CT_BOMB_CARD;
				CardTypeResult [CCMDGame.CT_BOMB_CARD].cbCardData [cbCardTypeCount] [0] = cbBombCardData [cbBombIndex];
				CardTypeResult [CCMDGame.CT_BOMB_CARD].cbCardData [cbCardTypeCount] [1] = cbBombCardData [cbBombIndex + 1];
				CardTypeResult [CCMDGame.CT_BOMB_CARD].cbCardData [cbCardTypeCount] [2] = cbBombCardData [cbBombIndex + 2];
				CardTypeResult [CCMDGame.CT_BOMB_CARD].cbCardData [cbCardTypeCount] [3] = cbBombCardData [cbBombIndex + 3];
				CardTypeResult [CCMDGame.CT_BOMB_CARD].cbEachHandCardCount [cbCardTypeCount] = 4;
				CardTypeResult [CCMDGame.CT_BOMB_CARD].cbCardTypeCount += 1;
				if (CardTypeResult [CCMDGame.CT_BOMB_CARD].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
					Debug.LogError ("ASSERT");
				}
			}
			// The single-line search removes cards from the scratch buffer, so it starts from a
			// fresh sorted copy.
			GameDataBase.CopyMemory (ref cbTmpCardData, ref cbSortedCardData, cbHandCardCount, 0, 0);
			byte cbLineStart = 0;
			// Sorted cards before the first one with a logic value below 15 are never used to
			// start a run. If no card is below 15, the start stays at 0.
			for (byte cbIndex = 0; cbIndex < cbHandCardCount; cbIndex += 1) {
				if (this.GetCardLogicValue (cbTmpCardData [cbIndex]) < 15) {
					cbLineStart = cbIndex;
					break;
				}
			}
			byte[] cbLineCardData = GameDataBase.CreateByteBuffer (12, 0);
			byte cbLineCardCount = 1;
			byte cbLineLeftCount = cbHandCardCount;
			bool bSearchLine = true;
			// Each pass looks for one run of at least five consecutive logic values. A run that is
			// found is removed, and bSearchLine sends the loop back to look for another run in the
			// cards that are left. The pass stops when fewer than five cards remain or when a pass
			// finds nothing.
			while (cbLineLeftCount >= 5 && bSearchLine) {
				cbLineCardCount = 1;
				bSearchLine = false;
				byte cbLastCard = cbTmpCardData [cbLineStart];
				cbLineCardData [cbLineCardCount - 1] = cbTmpCardData [cbLineStart];
				for (byte cbIndex = (byte)(cbLineStart + 1); cbIndex < cbLineLeftCount; cbIndex += 1) {
					byte cbCard = cbTmpCardData [cbIndex];
					// A card breaks the run only when its logic value is not exactly one lower and
					// its face value differs. A card with the same face value as the last one is
					// skipped, so duplicates do not end a run.
					if (this.GetCardLogicValue (cbLastCard) - this.GetCardLogicValue (cbCard) != 1 && this.GetCardValue (cbLastCard) != this.GetCardValue (cbCard)) {
						cbLastCard = cbTmpCardData [cbIndex];
						// A run shorter than five restarts at the breaking card. A run of five or
						// more ends the scan. For example, 9 8 8 7 6 5 3 gives the run 9 8 7 6 5,
						// with the second 8 skipped, and the 3 then stops it.
						if (cbLineCardCount < 5) {
							cbLineCardCount = 1;
							cbLineCardData [cbLineCardCount - 1] = cbTmpCardData [cbIndex];
							continue;
						}
						break;
					} else {
						// This branch also takes same-value cards, but only a card with a new face
						// value is added to the run.
						if (this.GetCardValue (cbLastCard) != this.GetCardValue (cbCard)) {
							cbLastCard = cbCard;
							cbLineCardData [cbLineCardCount] = cbCard;
							cbLineCardCount += 1;
						}
					}
				}
				if (cbLineCardCount >= 5) {
					byte cbCardTypeCount;
					// Windows are made by dropping cards from the high end while five or more
					// remain. A seven-card run gives windows of 7, 6 and 5 cards, all ending at
					// its lowest card.
					for (byte cbOffset = 0; cbLineCardCount - cbOffset >= 5; cbOffset += 1) {
						cbCardTypeCount = CardTypeResult [CCMDGame.CT_SINGLE_LINE].cbCardTypeCount;
						byte cbWindowCount = (byte)(cbLineCardCount - cbOffset);
						CardTypeResult [CCMDGame.CT_SINGLE_LINE].cbCardType = CCMDGame.CT_SINGLE_LINE;
						byte[] cbWindowCardData = GameDataBase.CreateByteBuffer (cbWindowCount, 0);
						// The window is copied from source offset cbOffset into a temporary
						// buffer. The temporary buffer is then copied into the new entry.
						GameDataBase.CopyMemory (ref cbWindowCardData, ref cbLineCardData, cbWindowCount, cbOffset, 0);
						GameDataBase.CopyMemory (ref CardTypeResult [CCMDGame.CT_SINGLE_LINE].cbCardData [cbCardTypeCount], ref cbWindowCardData, cbWindowCount, 0, 0);
						CardTypeResult [CCMDGame.CT_SINGLE_LINE].cbEachHandCardCount [cbCardTypeCount] = cbWindowCount;
						CardTypeResult [CCMDGame.CT_SINGLE_LINE].cbCardTypeCount += 1;
						if (CardTypeResult [CCMDGame.CT_SINGLE_LINE].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
							Debug.LogError ("ASSERT");
						}
					}
					// Windows are then made by dropping cards from the low end. For the same
					// seven-card run this adds 6 and 5 cards starting at its top card, so one
					// seven-card run gives five entries. Windows cut at both ends are not
					// produced.
					for (byte cbDropCount = 1; cbLineCardCount - cbDropCount >= 5; cbDropCount += 1) {
						cbCardTypeCount = CardTypeResult [CCMDGame.CT_SINGLE_LINE].cbCardTypeCount;
						byte cbWindowCount = (byte)(cbLineCardCount - cbDropCount);
						CardTypeResult [CCMDGame.CT_SINGLE_LINE].cbCardType = CCMDGame.CT_SINGLE_LINE;
						GameDataBase.CopyMemory (ref CardTypeResult [CCMDGame.CT_SINGLE_LINE].cbCardData [cbCardTypeCount], ref cbLineCardData, cbWindowCount, 0, 0);
						CardTypeResult [CCMDGame.CT_SINGLE_LINE].cbEachHandCardCount [cbCardTypeCount] = cbWindowCount;
						CardTypeResult [CCMDGame.CT_SINGLE_LINE].cbCardTypeCount += 1;
						if (CardTypeResult [CCMDGame.CT_SINGLE_LINE].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
							Debug.LogError ("ASSERT");
						}
					}
					// The whole run comes out of the scratch buffer, so a later pass can only find
					// a run made of other cards.
					this.RemoveCard (cbLineCardData, cbLineCardCount, cbTmpCardData, cbLineLeftCount);
					cbLineLeftCount -= cbLineCardCount;
					bSearchLine = true;
				}
			}
			GameDataBase.CopyMemory (ref cbTmpCardData, ref cbSortedCardData, cbHandCardCount, 0, 0);
			// The same starting rule as the single-line search skips the leading cards with a
			// logic value of 15 or more.
			byte cbDoubleLineStart = 0;
			for (byte cbIndex = 0; cbIndex < cbHandCardCount; cbIndex += 1) {
				if (this.GetCardLogicValue (cbTmpCardData [cbIndex]) < 15) {
					cbDoubleLineStart = cbIndex;
					break;
				}
			}
			// Unlike the single-line search, the count here is measured from the start index. The
			// scan range is start through start plus this count.
			byte cbDoubleLineLeftCount = (byte)(cbHandCardCount - cbDoubleLineStart);
			bool bSearchDoubleLine = true;
			byte cbDoubleLineCardCount = 0;
			byte[] cbDoubleLineCardData = GameDataBase.CreateByteBuffer (24, 0);
			// Each pass looks for one chain of at least three consecutive pairs, which is six
			// cards. A chain that is found is recorded whole, with no sub-windows, and removed
			// before the next pass.
			while (cbDoubleLineLeftCount >= 6 && bSearchDoubleLine) {
				byte cbGroupCard = cbTmpCardData [cbDoubleLineStart];
				byte cbSameCount = 1;
				cbDoubleLineCardCount = 0;
				bSearchDoubleLine = false;
				for (byte cbIndex = (byte)(cbDoubleLineStart + 1); cbIndex < cbDoubleLineLeftCount + cbDoubleLineStart; cbIndex += 1) {
					// The inner loop moves cbIndex past every card whose logic value equals
					// cbGroupCard's. At the end, cbSameCount holds the size of the group, and
					// cbIndex points at the first card of the next group.
					while (this.GetCardLogicValue (cbGroupCard) == this.GetCardLogicValue (cbTmpCardData [cbIndex]) && cbIndex < cbDoubleLineLeftCount + cbDoubleLineStart) {
						cbSameCount += 1;
						cbIndex += 1;
					}
					byte cbLastValue = 0;
					if (cbDoubleLineCardCount > 0) {
						cbLastValue = this.GetCardLogicValue (cbDoubleLineCardData [cbDoubleLineCardCount - 1]);
					}
					// The chain breaks when the group has fewer than two cards or its value is not
					// one below the last pair taken.
					if ((cbSameCount < 2 || (cbDoubleLineCardCount > 0 && cbLastValue - this.GetCardLogicValue (cbGroupCard) != 1)) && cbIndex <= cbDoubleLineLeftCount + cbDoubleLineStart) {
						// A chain of three or more pairs is already long enough, so the break ends
						// the scan.
						if (cbDoubleLineCardCount >= 6) {
							break;
						}
						if (cbSameCount >= 2) {
							cbIndex -= cbSameCount;
						}
						cbDoubleLineCardCount = 0;
					} else if (cbSameCount >= 2) {
						// cbIndex minus cbSameCount is the group's first card, so the chain takes
						// two cards from each group, even from a group of three or four.
						cbDoubleLineCardData [cbDoubleLineCardCount] = cbTmpCardData [cbIndex - cbSameCount];
						cbDoubleLineCardData [cbDoubleLineCardCount + 1] = cbTmpCardData [cbIndex - cbSameCount + 1];
						cbDoubleLineCardCount += 2;
						// When the scan is two cards from the end, and those two cards form a pair
						// one value lower, that pair is appended directly and the scan ends.
						if (cbIndex == cbDoubleLineLeftCount + cbDoubleLineStart - 2 && this.GetCardLogicValue (cbGroupCard) - this.GetCardLogicValue (cbTmpCardData [cbIndex]) == 1 && this.GetCardLogicValue (cbTmpCardData [cbIndex]) == this.GetCardLogicValue (cbTmpCardData [cbIndex + 1])) {
							cbDoubleLineCardData [cbDoubleLineCardCount] = cbTmpCardData [cbIndex];
							cbDoubleLineCardData [cbDoubleLineCardCount + 1] = cbTmpCardData [cbIndex + 1];
							cbDoubleLineCardCount += 2;
							break;
						}
					}
					cbGroupCard = cbTmpCardData [cbIndex];
					cbSameCount = 1;
				}
				// Only the whole chain is recorded. The length of the entry is the number of cards
				// in the chain.
				if (cbDoubleLineCardCount >= 6) {
					byte cbCardTypeCount = CardTypeResult [CCMDGame.CT_DOUBLE_LINE].cbCardTypeCount;
					CardTypeResult [CCMDGame.CT_DOUBLE_LINE].cbCardType = CCMDGame.CT_DOUBLE_LINE;
					GameDataBase.CopyMemory (ref CardTypeResult [CCMDGame.CT_DOUBLE_LINE].cbCardData [cbCardTypeCount], ref cbDoubleLineCardData, cbDoubleLineCardCount, 0, 0);
					CardTypeResult [CCMDGame.CT_DOUBLE_LINE].cbEachHandCardCount [cbCardTypeCount] = cbDoubleLineCardCount;
					CardTypeResult [CCMDGame.CT_DOUBLE_LINE].cbCardTypeCount += 1;
					if (CardTypeResult [CCMDGame.CT_DOUBLE_LINE].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
						Debug.LogError ("ASSERT");
					}
					// The removal range is start plus remaining count, which covers the cards the
					// scan looked at.
					this.RemoveCard (cbDoubleLineCardData, cbDoubleLineCardCount, cbTmpCardData, (byte)(cbDoubleLineStart + cbDoubleLineLeftCount));
					bSearchDoubleLine = true;
					// The loop then searches only the cards that are left after this chain.
					cbDoubleLineLeftCount -= cbDoubleLineCardCount;
				}
			}
			GameDataBase.CopyMemory (ref cbTmpCardData, ref cbSortedCardData, cbHandCardCount, 0, 0);
			byte cbThreeLineStart = 0;
			for (byte cbIndex = 0; cbIndex < cbHandCardCount; cbIndex += 1) {
				if (this.GetCardLogicValue (cbTmpCardData [cbIndex]) < 15) {
					cbThreeLineStart = cbIndex;
					break;
				}
			}
			byte cbThreeLineLeftCount = (byte)(cbHandCardCount - cbThreeLineStart);
			bool bSearchThreeLine = true;
			byte cbThreeLineCardCount = 0;
			byte[] cbThreeLineCardData = GameDataBase.CreateByteBuffer (20, 0);
			// Same structure as the pair-chain search but with groups of three. The minimum is six
			// cards, which is two consecutive triples.
			while (cbThreeLineLeftCount >= 6 && bSearchThreeLine) {
				byte cbGroupCard = cbTmpCardData [cbThreeLineStart];
				byte cbSameCount = 1;
				cbThreeLineCardCount = 0;
				bSearchThreeLine = false;
				for (byte cbIndex = (byte)(cbThreeLineStart + 1); cbIndex < cbThreeLineLeftCount + cbThreeLineStart; cbIndex += 1) {
					while (this.GetCardLogicValue (cbGroupCard) == this.GetCardLogicValue (cbTmpCardData [cbIndex]) && cbIndex < cbThreeLineLeftCount + cbThreeLineStart) {
						cbSameCount += 1;
						cbIndex += 1;
					}
					byte cbLastValue = 0;
					if (cbThreeLineCardCount > 0) {
						cbLastValue = this.GetCardLogicValue (cbThreeLineCardData [cbThreeLineCardCount - 1]);
					}
					if ((cbSameCount < 3 || (cbThreeLineCardCount > 0 && cbLastValue - this.GetCardLogicValue (cbGroupCard) != 1)) && cbIndex <= cbThreeLineLeftCount + cbThreeLineStart) {
						if (cbThreeLineCardCount >= 6) {
							break;
						}
						if (cbSameCount >= 3) {
							// A triple-sized group that did not continue the chain is rewound to
							// its first card, so it can start a new chain.
							cbIndex -= cbSameCount;
						}
						cbThreeLineCardCount = 0;
					} else if (cbSameCount >= 3) {
						// Only the first three cards of a group are taken, so a group of four
						// gives up one card here.
						cbThreeLineCardData [cbThreeLineCardCount] = cbTmpCardData [cbIndex - cbSameCount];
						cbThreeLineCardData [cbThreeLineCardCount + 1] = cbTmpCardData [cbIndex - cbSameCount + 1];
						cbThreeLineCardData [cbThreeLineCardCount + 2] = cbTmpCardData [cbIndex - cbSameCount + 2];
						cbThreeLineCardCount += 3;
						// When the scan is three cards from the end, and those three cards form a
						// triple one value lower, that triple is appended directly and the scan
						// ends.
						if (cbIndex == cbThreeLineLeftCount + cbThreeLineStart - 3 && this.GetCardLogicValue (cbGroupCard) - this.GetCardLogicValue (cbTmpCardData [cbIndex]) == 1 && this.GetCardLogicValue (cbTmpCardData [cbIndex]) == this.GetCardLogicValue (cbTmpCardData [cbIndex + 1]) && this.GetCardLogicValue (cbTmpCardData [cbIndex]) == this.GetCardLogicValue (cbTmpCardData [cbIndex + 2])) {
							cbThreeLineCardData [cbThreeLineCardCount] = cbTmpCardData [cbIndex];
							cbThreeLineCardData [cbThreeLineCardCount + 1] = cbTmpCardData [cbIndex + 1];
							cbThreeLineCardData [cbThreeLineCardCount + 2] = cbTmpCardData [cbIndex + 2];
							cbThreeLineCardCount += 3;
							break;
						}
					}
					cbGroupCard = cbTmpCardData [cbIndex];
					cbSameCount = 1;
				}
				if (cbThreeLineCardCount >= 6) {
					byte cbCardTypeCount = CardTypeResult [CCMDGame.CT_THREE_LINE].cbCardTypeCount;
					CardTypeResult [CCMDGame.CT_THREE_LINE].cbCardType = CCMDGame.CT_THREE_LINE;
					GameDataBase.CopyMemory (ref CardTypeResult [CCMDGame.CT_THREE_LINE].cbCardData [cbCardTypeCount], ref cbThreeLineCardData, cbThreeLineCardCount, 0, 0);
					CardTypeResult [CCMDGame.CT_THREE_LINE].cbEachHandCardCount [cbCardTypeCount] = cbThreeLineCardCount;
					CardTypeResult [CCMDGame.CT_THREE_LINE].cbCardTypeCount += 1;
					if (CardTypeResult [CCMDGame.CT_THREE_LINE].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
						Debug.LogError ("ASSERT");
					}
					// The chain is removed, and the loop searches the remaining cards for another
					// chain of at least two triples.
					this.RemoveCard (cbThreeLineCardData, cbThreeLineCardCount, cbTmpCardData, (byte)(cbThreeLineStart + cbThreeLineLeftCount));
					bSearchThreeLine = true;
					cbThreeLineLeftCount -= cbThreeLineCardCount;
				}
			}
			GameDataBase.CopyMemory (ref cbTmpCardData, ref cbSortedCardData, cbHandCardCount, 0, 0);
			byte[] cbTakeOneThreeCardData = GameDataBase.CreateByteBuffer (CCMDGame.MAX_COUNT, 0);
			byte cbTakeOneThreeCardCount = 0;
			byte[] cbTakeOneBombCardData = GameDataBase.CreateByteBuffer (CCMDGame.MAX_COUNT, 0);
			byte cbTakeOneBombCardCount = 0;
			// Four-of-a-kind groups are removed before triples are collected, so a bomb is never
			// split into a triple plus a leftover card.
			this.GetAllBomCard (cbTmpCardData, cbHandCardCount, cbTakeOneBombCardData, ref cbTakeOneBombCardCount);
			this.RemoveCard (cbTakeOneBombCardData, cbTakeOneBombCardCount, cbTmpCardData, cbHandCardCount);
			// Triples are taken only from the cards that are not part of a bomb.
			this.GetAllThreeCard (cbTmpCardData, (byte)(cbHandCardCount - cbTakeOneBombCardCount), cbTakeOneThreeCardData, ref cbTakeOneThreeCardCount);
			byte[] cbTakeOneSingleCardData = GameDataBase.CreateByteBuffer (CCMDGame.MAX_COUNT, 0);
			GameDataBase.CopyMemory (ref cbTakeOneSingleCardData, ref cbTmpCardData, (byte)(cbHandCardCount - cbTakeOneBombCardCount), 0, 0);
			// Everything not in a bomb or a triple is a candidate single to attach.
			byte cbTakeOneSingleCardCount = (byte)(cbHandCardCount - cbTakeOneBombCardCount - cbTakeOneThreeCardCount);
			// After this removal, the front of the single buffer holds the
			// cbTakeOneSingleCardCount non-bomb, non-triple cards.
			this.RemoveCard (cbTakeOneThreeCardData, cbTakeOneThreeCardCount, cbTakeOneSingleCardData, (byte)(cbHandCardCount - cbTakeOneBombCardCount));
			// Each triple is paired with each leftover card. Two triples and five leftovers give
			// ten four-card entries.
			for (byte cbThreeIndex = 0; cbThreeIndex < cbTakeOneThreeCardCount; cbThreeIndex += 3) {
				for (byte cbSingleIndex = 0; cbSingleIndex < cbTakeOneSingleCardCount; cbSingleIndex += 1) {
					byte cbCardTypeCount = CardTypeResult [CCMDGame.CT_THREE_TAKE_ONE].cbCardTypeCount;
					CardTypeResult [CCMDGame.CT_THREE_TAKE_ONE].cbCardType = CCMDGame.CT_THREE_TAKE_ONE;
					CardTypeResult [CCMDGame.CT_THREE_TAKE_ONE].cbCardData [cbCardTypeCount] [0] = cbTakeOneThreeCardData [cbThreeIndex];
					CardTypeResult [CCMDGame.CT_THREE_TAKE_ONE].cbCardData [cbCardTypeCount] [1] = cbTakeOneThreeCardData [cbThreeIndex + 1];
					CardTypeResult [CCMDGame.CT_THREE_TAKE_ONE].cbCardData [cbCardTypeCount] [2] = cbTakeOneThreeCardData [cbThreeIndex + 2];
					CardTypeResult [CCMDGame.CT_THREE_TAKE_ONE].cbCardData [cbCardTypeCount] [3] = cbTakeOneSingleCardData [cbSingleIndex];
					CardTypeResult [CCMDGame.CT_THREE_TAKE_ONE].cbEachHandCardCount [cbCardTypeCount] = 4;
					CardTypeResult [CCMDGame.CT_THREE_TAKE_ONE].cbCardTypeCount += 1;
				}
			}
			byte cbTakeOneThreeLeftCount = cbTakeOneThreeCardCount;
			bool bSearchTakeOneLine = true;
			byte cbTakeOneLineStart = 0;
			// If the first triple has a logic value of 15, it is skipped as a chain start. Later
			// searches still begin at or after it.
			if (this.GetCardLogicValue (cbTakeOneThreeCardData [0]) == 15) {
				cbTakeOneLineStart = 3;
			}
			// finishNum is the minimum number of consecutive triples in a chain, so a chain search
			// needs at least six triple cards.
			byte finishNum = 2;
			while (cbTakeOneThreeLeftCount >= 3 * finishNum && bSearchTakeOneLine) {
				byte cbLastValue = this.GetCardLogicValue (cbTakeOneThreeCardData [cbTakeOneLineStart]);
				byte runStart = cbTakeOneLineStart;
				byte[] cbTakeOneLineCardData = GameDataBase.CreateByteBuffer (CCMDGame.MAX_COUNT, 0);
				byte cbTakeOneLineCardCount = 3;
				cbTakeOneLineCardData [0] = cbTakeOneThreeCardData [cbTakeOneLineStart];
				cbTakeOneLineCardData [1] = cbTakeOneThreeCardData [cbTakeOneLineStart + 1];
				cbTakeOneLineCardData [2] = cbTakeOneThreeCardData [cbTakeOneLineStart + 2];
				bSearchTakeOneLine = false;
				// Triples are packed three at a time, so stepping by 3 compares one triple with
				// the next. A value that is not exactly one lower ends the run.
				for (byte cbThreeIndex = (byte)(3 + cbTakeOneLineStart); cbThreeIndex < cbTakeOneThreeLeftCount; cbThreeIndex += 3) {
					if (cbLastValue - this.GetCardLogicValue (cbTakeOneThreeCardData [cbThreeIndex]) != 1) {
						cbTakeOneLineStart = cbThreeIndex;
						// After a break, the search continues from the breaking triple only if at
						// least two triples remain from there.
						if (cbTakeOneThreeLeftCount - cbThreeIndex >= 3 * finishNum) {
							bSearchTakeOneLine = true;
						}
						break;
					}
					cbLastValue = this.GetCardLogicValue (cbTakeOneThreeCardData [cbThreeIndex]);
					cbTakeOneLineCardData [cbTakeOneLineCardCount] = cbTakeOneThreeCardData [cbThreeIndex];
					cbTakeOneLineCardData [cbTakeOneLineCardCount + 1] = cbTakeOneThreeCardData [cbThreeIndex + 1];
					cbTakeOneLineCardData [cbTakeOneLineCardCount + 2] = cbTakeOneThreeCardData [cbThreeIndex + 2];
					cbTakeOneLineCardCount += 3;
				}
				// A lone triple is not a chain. Only runs of two or more triples make entries.
				if (cbTakeOneLineCardCount > 3) {
					// Windows drop one triple at a time from the high end while at least two
					// triples remain. A three-triple run gives a 9-card window with 3 singles and
					// a 6-card window with 2 singles.
					for (byte cbOffset = 0; cbOffset < cbTakeOneLineCardCount - 3; cbOffset += 3) {
						byte cbWindowCount = (byte)(cbTakeOneLineCardCount - cbOffset);
						byte cbAttachCount = (byte)(cbWindowCount / 3);
						// One single is attached per triple in the window. If there are fewer
						// leftover singles than triples in the window, that window is skipped.
						if (cbTakeOneSingleCardCount >= cbAttachCount) {
							byte[] cbCombineData = GameDataBase.CreateByteBuffer (5, 0);
							byte[][] cbCombineResultData = GameDataBase.CreateByteBuffer_2 (CCMDGame.MAX_TYPE_COUNT, 5, 0);
							byte cbCombineResultCount = 0;
							// Combination is asked for sets of cbAttachCount cards taken from the
							// cbTakeOneSingleCardCount leftover singles. Its result rows go into
							// cbCombineResultData, up to MAX_TYPE_COUNT rows of 5.
							this.Combination (cbCombineData, 0, cbCombineResultData, ref cbCombineResultCount, cbTakeOneSingleCardData, cbAttachCount, cbTakeOneSingleCardCount, cbAttachCount);
							for (int i = 0; i < cbCombineResultCount; i ++) {
								byte[] cbWindowCardData = GameDataBase.CreateByteBuffer (cbWindowCount, 0);
								GameDataBase.CopyMemory (ref cbWindowCardData, ref cbTakeOneLineCardData, cbWindowCount, cbOffset, 0);
								byte index = CardTypeResult [CCMDGame.CT_THREE_TAKE_ONE].cbCardTypeCount;
								CardTypeResult [CCMDGame.CT_THREE_TAKE_ONE].cbCardType = CCMDGame.CT_THREE_TAKE_ONE;
								GameDataBase.CopyMemory (ref CardTypeResult [CCMDGame.CT_THREE_TAKE_ONE].cbCardData [index], ref cbWindowCardData, cbWindowCount, 0, 0);
								// The chosen singles are written right after the triple cards in
								// the same entry, at destination offset cbWindowCount.
								GameDataBase.CopyMemory (ref CardTypeResult [CCMDGame.CT_THREE_TAKE_ONE].cbCardData [index], ref cbCombineResultData [i], cbAttachCount, 0, cbWindowCount);
								CardTypeResult [CCMDGame.CT_THREE_TAKE_ONE].cbEachHandCardCount [index] = (byte)(cbWindowCount + cbAttachCount);
								CardTypeResult [CCMDGame.CT_THREE_TAKE_ONE].cbCardTypeCount += 1;
								if (CardTypeResult [CCMDGame.CT_THREE_TAKE_ONE].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
									Debug.LogError ("ASSERT");
								}
							}
						}
					}
					bSearchTakeOneLine = true;
					// The chain's triples are removed, so later searches look only at the other
					// triples.
					this.RemoveCard (cbTakeOneLineCardData, cbTakeOneLineCardCount, cbTakeOneThreeCardData, cbTakeOneThreeLeftCount);
					cbTakeOneThreeLeftCount -= cbTakeOneLineCardCount;
					// The triples after the removed run move up, so the next run begins at its start.
					cbTakeOneLineStart = runStart;
				}
			}
			// Three-with-pair plays start again from the full sorted hand. Unlike the
			// single-attachment case above, bombs are not set aside first.
			GameDataBase.CopyMemory (ref cbTmpCardData, ref cbSortedCardData, cbHandCardCount, 0, 0);
			byte[] cbTakeTwoThreeCardData = GameDataBase.CreateByteBuffer (CCMDGame.MAX_COUNT, 0);
			byte cbTakeTwoThreeCardCount = 0;
			byte[] cbTakeTwoLeftCardData = GameDataBase.CreateByteBuffer (CCMDGame.MAX_COUNT, 0);
			byte cbTakeTwoLeftCardCount = 0;
			this.GetAllThreeCard (cbTmpCardData, cbHandCardCount, cbTakeTwoThreeCardData, ref cbTakeTwoThreeCardCount);
			GameDataBase.CopyMemory (ref cbTakeTwoLeftCardData, ref cbTmpCardData, cbHandCardCount, 0, 0);
			// The triples are removed from a copy of the hand. Pairs are then searched only among
			// the leftovers, so a triple's cards are never reused as its own pair.
			this.RemoveCard (cbTakeTwoThreeCardData, cbTakeTwoThreeCardCount, cbTakeTwoLeftCardData, cbHandCardCount);
			cbTakeTwoLeftCardCount = (byte)(cbHandCardCount - cbTakeTwoThreeCardCount);
			byte[] cbTakeTwoDoubleCardData = GameDataBase.CreateByteBuffer (CCMDGame.MAX_COUNT, 0);
			byte cbTakeTwoDoubleCardCount = 0;
			this.GetAllDoubleCard (cbTakeTwoLeftCardData, cbTakeTwoLeftCardCount, cbTakeTwoDoubleCardData, ref cbTakeTwoDoubleCardCount);
			// Each triple is paired with each leftover pair. Two triples and three pairs give six
			// five-card entries.
			for (byte cbThreeIndex = 0; cbThreeIndex < cbTakeTwoThreeCardCount; cbThreeIndex += 3) {
				for (byte cbDoubleIndex = 0; cbDoubleIndex < cbTakeTwoDoubleCardCount; cbDoubleIndex += 2) {
					byte cbCardTypeCount = CardTypeResult [CCMDGame.CT_THREE_TAKE_TWO].cbCardTypeCount;
					CardTypeResult [CCMDGame.CT_THREE_TAKE_TWO].cbCardType = CCMDGame.CT_THREE_TAKE_TWO;
					CardTypeResult [CCMDGame.CT_THREE_TAKE_TWO].cbCardData [cbCardTypeCount] [0] = cbTakeTwoThreeCardData [cbThreeIndex];
					CardTypeResult [CCMDGame.CT_THREE_TAKE_TWO].cbCardData [cbCardTypeCount] [1] = cbTakeTwoThreeCardData [cbThreeIndex + 1];
					CardTypeResult [CCMDGame.CT_THREE_TAKE_TWO].cbCardData [cbCardTypeCount] [2] = cbTakeTwoThreeCardData [cbThreeIndex + 2];
					CardTypeResult [CCMDGame.CT_THREE_TAKE_TWO].cbCardData [cbCardTypeCount] [3] = cbTakeTwoDoubleCardData [cbDoubleIndex];
					CardTypeResult [CCMDGame.CT_THREE_TAKE_TWO].cbCardData [cbCardTypeCount] [4] = cbTakeTwoDoubleCardData [cbDoubleIndex + 1];
					CardTypeResult [CCMDGame.CT_THREE_TAKE_TWO].cbEachHandCardCount [cbCardTypeCount] = 5;
					CardTypeResult [CCMDGame.CT_THREE_TAKE_TWO].cbCardTypeCount += 1;
				}
			}
			byte cbTakeTwoThreeLeftCount = cbTakeTwoThreeCardCount;
			bool bSearchTakeTwoLine = true;
			byte cbTakeTwoLineStart = 0;
			if (this.GetCardLogicValue (cbTakeTwoThreeCardData [0]) == 15) {
				cbTakeTwoLineStart = 3;
			}
			// This follows the chain search for single attachments, with pairs as the attachments.
			// It uses the same two-triple minimum and the same skipping of a first triple with
			// logic value 15.
			while (cbTakeTwoThreeLeftCount >= 3 * finishNum && bSearchTakeTwoLine) {
				byte cbLastValue = this.GetCardLogicValue (cbTakeTwoThreeCardData [cbTakeTwoLineStart]);
				byte runStart = cbTakeTwoLineStart;
				byte[] cbTakeTwoLineCardData = GameDataBase.CreateByteBuffer (CCMDGame.MAX_COUNT, 0);
				byte cbTakeTwoLineCardCount = 3;
				cbTakeTwoLineCardData [0] = cbTakeTwoThreeCardData [cbTakeTwoLineStart];
				cbTakeTwoLineCardData [1] = cbTakeTwoThreeCardData [cbTakeTwoLineStart + 1];
				cbTakeTwoLineCardData [2] = cbTakeTwoThreeCardData [cbTakeTwoLineStart + 2];
				bSearchTakeTwoLine = false;
				for (byte cbThreeIndex = (byte)(3 + cbTakeTwoLineStart); cbThreeIndex < cbTakeTwoThreeLeftCount; cbThreeIndex += 3) {
					if (cbLastValue - this.GetCardLogicValue (cbTakeTwoThreeCardData [cbThreeIndex]) != 1) {
						cbTakeTwoLineStart = cbThreeIndex;
						if (cbTakeTwoThreeLeftCount - cbThreeIndex >= 3 * finishNum) {
							bSearchTakeTwoLine = true;
						}
						break;
					}
					cbLastValue = this.GetCardLogicValue (cbTakeTwoThreeCardData [cbThreeIndex]);
					cbTakeTwoLineCardData [cbTakeTwoLineCardCount] = cbTakeTwoThreeCardData [cbThreeIndex];
					cbTakeTwoLineCardData [cbTakeTwoLineCardCount + 1] = cbTakeTwoThreeCardData [cbThreeIndex + 1];
					cbTakeTwoLineCardData [cbTakeTwoLineCardCount + 2] = cbTakeTwoThreeCardData [cbThreeIndex + 2];
					cbTakeTwoLineCardCount += 3;
				}
				if (cbTakeTwoLineCardCount > 3) {
					for (byte cbOffset = 0; cbOffset < cbTakeTwoLineCardCount - 3; cbOffset += 3) {
						byte cbWindowCount = (byte)(cbTakeTwoLineCardCount - cbOffset);
						byte cbAttachCount = (byte)(cbWindowCount / 3);
						if (cbTakeTwoLeftCardCount >= cbAttachCount) {
							// cbDoubleOffsetData lists the start offset of each pair in
							// cbTakeTwoDoubleCardData (0, 2, 4, and so on). Choosing offsets picks
							// whole pairs.
							byte[] cbDoubleOffsetData = GameDataBase.CreateByteBuffer (10, 0);
							byte cbDoubleOffset = 0;
							byte cbDoubleOffsetCount = 0;
							while (cbDoubleOffset < cbTakeTwoDoubleCardCount) {
								cbDoubleOffsetData [cbDoubleOffsetCount] = cbDoubleOffset;
								cbDoubleOffset += 2;
								cbDoubleOffsetCount += 1;
							}
							byte[] cbCombineData = GameDataBase.CreateByteBuffer (5, 0);
							byte[][] cbCombineResultData = GameDataBase.CreateByteBuffer_2 (CCMDGame.MAX_TYPE_COUNT, 5, 0);
							byte cbCombineResultCount = 0;
							// Combination chooses cbAttachCount offsets from the
							// cbTakeTwoDoubleCardCount / 2 pair offsets.
							this.Combination (cbCombineData, 0, cbCombineResultData, ref cbCombineResultCount, cbDoubleOffsetData, cbAttachCount, (byte) (cbTakeTwoDoubleCardCount / 2), cbAttachCount);
							if (cbCombineResultCount > CCMDGame.MAX_TYPE_COUNT) {
								Debug.LogError ("ASSERT");
							}
							for (byte cbCombineIndex = 0; cbCombineIndex < cbCombineResultCount; cbCombineIndex += 1) {
								byte[] cbWindowCardData = GameDataBase.CreateByteBuffer (cbWindowCount, 0);
								GameDataBase.CopyMemory (ref cbWindowCardData, ref cbTakeTwoLineCardData, cbWindowCount, cbOffset, 0);
								byte index = CardTypeResult [CCMDGame.CT_THREE_TAKE_TWO].cbCardTypeCount;
								CardTypeResult [CCMDGame.CT_THREE_TAKE_TWO].cbCardType = CCMDGame.CT_THREE_TAKE_TWO;
								GameDataBase.CopyMemory (ref CardTypeResult [CCMDGame.CT_THREE_TAKE_TWO].cbCardData [index], ref cbWindowCardData, cbWindowCount, 0, 0);
								byte cbAttachIndex = 0;
								byte cbAttachCardCount = 0;
								while (cbAttachIndex < cbAttachCount) {
									// Each chosen offset o adds the cards at o and o + 1 after the
									// triples. For two triples, the chosen offsets {0, 4} add the
									// pairs at 0-1 and 4-5, which makes a ten-card entry.
									CardTypeResult [CCMDGame.CT_THREE_TAKE_TWO].cbCardData [index] [cbWindowCount + cbAttachCardCount] = cbTakeTwoDoubleCardData [cbCombineResultData [cbCombineIndex] [cbAttachIndex]];
									CardTypeResult [CCMDGame.CT_THREE_TAKE_TWO].cbCardData [index] [cbWindowCount + cbAttachCardCount + 1] = cbTakeTwoDoubleCardData [cbCombineResultData [cbCombineIndex] [cbAttachIndex] + 1];
									cbAttachIndex += 1;
									cbAttachCardCount += 2;
								}
								// The length of the entry is the triple cards plus two cards for
								// each attached pair.
								CardTypeResult [CCMDGame.CT_THREE_TAKE_TWO].cbEachHandCardCount [index] = (byte)(cbWindowCount + 2 * cbAttachCount);
								CardTypeResult [CCMDGame.CT_THREE_TAKE_TWO].cbCardTypeCount += 1;
								if (CardTypeResult [CCMDGame.CT_THREE_TAKE_TWO].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
									Debug.LogError ("ASSERT");
								}
							}
						}
					}
					bSearchTakeTwoLine = true;
					this.RemoveCard (cbTakeTwoLineCardData, cbTakeTwoLineCardCount, cbTakeTwoThreeCardData, cbTakeTwoThreeLeftCount);
					cbTakeTwoThreeLeftCount -= cbTakeTwoLineCardCount;
					// Putting the start back at runStart lets the next pass scan the triples that
					// moved up after the removal.
					cbTakeTwoLineStart = runStart;
				}
			}
		}
        /// <summary>
        /// Returns the fewest singles left after cbWantOutCardData is taken out of the hand and
        /// groups are removed in the best of the 24 helper orders. It returns MAX_COUNT if the
        /// permutation count or a helper index is out of range.
        /// </summary>
        public byte AnalyseSinleCardCount(byte[] cbHandCardData, byte cbHandCardCount, byte[] cbWantOutCardData, byte cbWantOutCardCount, byte[] cbSingleCardData = null) {
			byte[] cbRemainCardData = new byte[CCMDGame.MAX_COUNT];
			byte cbRemainCardCount = 0;
			for (int i = 0; i < cbHandCardCount; i ++) {
				cbRemainCardData [i] = cbHandCardData [i];
			}
			// The hand is copied and sorted, so the caller's array is not changed.
			this.SortCardList (cbRemainCardData, cbHandCardCount, CCMDGame.ST_ORDER);
			if (cbWantOutCardCount != 0) {
				// The cards to be played are taken out first, so the count describes the hand that
				// would be left afterwards.
				this.RemoveCard (cbWantOutCardData, cbWantOutCardCount, cbRemainCardData, cbHandCardCount);
			}
			// The remaining count assumes every wanted card was in the hand.
			cbRemainCardCount = (byte)(cbHandCardCount - cbWantOutCardCount);
			// Index 0 is the bomb helper, 1 the line helper, 2 the three-card helper and 3 the
			// pair helper. The permutation rows hold these indices.
			CGameAndroidLogic.pGetAllCardFun[] pGetAllCardFunArray = new CGameAndroidLogic.pGetAllCardFun[4];
			pGetAllCardFunArray [0] = new CGameAndroidLogic.pGetAllCardFun (this.GetAllBomCard);
			pGetAllCardFunArray [1] = new CGameAndroidLogic.pGetAllCardFun (this.GetAllLineCard);
			pGetAllCardFunArray [2] = new CGameAndroidLogic.pGetAllCardFun (this.GetAllThreeCard);
			pGetAllCardFunArray [3] = new CGameAndroidLogic.pGetAllCardFun (this.GetAllDoubleCard);
			byte[] cbFunIndexList = new byte[]{
				0,
				1,
				2,
				3
			};
			// 24 rows of 4, one row for each order of the four helpers.
			byte[][] cbPermutationData = GameDataBase.CreateByteBuffer_2 (24, 4, 0);
			byte cbPermutationCount = 0;
			this.Permutation (cbFunIndexList, 0, 4, cbPermutationData, ref cbPermutationCount);
			if (cbPermutationCount != 24) {
				Debug.LogError ("ASSERT");
			}
			// Without all 24 orders, the method gives up and returns MAX_COUNT.
			if (cbPermutationCount != 24) {
				return CCMDGame.MAX_COUNT;
			}
			// The minimum starts at MAX_COUNT, so any real count replaces it.
			byte cbMinSingleCardCount = CCMDGame.MAX_COUNT;
			for (byte cbPermutationIndex = 0; cbPermutationIndex < 24; cbPermutationIndex += 1) {
				// Each order starts from its own copy of the remaining cards, so one order's
				// removals do not affect the next.
				byte[] cbTmpCardData = new byte[CCMDGame.MAX_COUNT];
				byte cbTmpCardCount = cbRemainCardCount;
				for (int j = 0; j < cbRemainCardCount; j ++) {
					cbTmpCardData [j] = cbRemainCardData [j];
				}
				for (byte cbOrderIndex = 0; cbOrderIndex < 4; cbOrderIndex += 1) {
					byte cbFunIndex = cbPermutationData [cbPermutationIndex] [cbOrderIndex];
					if (cbFunIndex < 0 && cbFunIndex >= 4) {
						Debug.LogError ("ASSERT");
					}
					if (cbFunIndex < 0 || cbFunIndex >= 4) {
						return CCMDGame.MAX_COUNT;
					}
					// The current helper is stored in the instance field pTmpGetAllCardFun and
					// called through it. The field is overwritten at every step.
					this.pTmpGetAllCardFun = pGetAllCardFunArray [cbFunIndex];
					byte[] cbResultCardData = new byte[CCMDGame.MAX_COUNT];
					byte cbResultCardCount = 0;
					// Each helper sees only what the earlier helpers in this order left. Taking 5
					// 5 5 first can leave 6 7 8 9 unusable, while taking 5 6 7 8 9 first can leave
					// 5 5 for the pair helper.
					this.pTmpGetAllCardFun (cbTmpCardData, cbTmpCardCount, cbResultCardData, ref cbResultCardCount);
					if (cbResultCardCount != 0) {
						this.RemoveCard (cbResultCardData, cbResultCardCount, cbTmpCardData, cbTmpCardCount);
					}
					// The count drops by the number of cards the helper returned, whether or not
					// it was zero.
					cbTmpCardCount -= cbResultCardCount;
				}
				byte[] cbLeftSingleCardData = new byte[CCMDGame.MAX_COUNT];
				byte cbLeftSingleCardCount = 0;
				// Whatever GetAllSingleCard reports from the leftovers is this order's score.
				this.GetAllSingleCard (cbTmpCardData, cbTmpCardCount, cbLeftSingleCardData, ref cbLeftSingleCardCount);
				// Ties keep the earlier value. Only the smallest count over all orders is kept.
				cbMinSingleCardCount = (cbMinSingleCardCount <= cbLeftSingleCardCount) ? cbMinSingleCardCount : cbLeftSingleCardCount;
			}
			return cbMinSingleCardCount;
		}
    }
}
