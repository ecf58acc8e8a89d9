using UnityEngine;

namespace DouDiZhu {
    public partial class CGameAndroidLogic {
        /// <summary>
        /// Fills the 12 result slots, indexed by card type, with every combination the hand can
        /// form. A combination may reuse cards listed under another type.
        /// </summary>
        public void AnalyseOutCardType(byte[] cbHandCardData, byte cbHandCardCount, CGameAndroidLogic.tagOutCardTypeResult[] CardTypeResult) {
			for (int k = 0; k < 12; k++) {
				CardTypeResult [k].Reset ();
			}
			// One slot past the largest hand, so the run scans can read beyond the last card.
			byte[] array = GameDataBase.CreateByteBuffer ((int)CCMDGame.MAX_COUNT + 1, 0);
			byte[] array2 = GameDataBase.CreateByteBuffer ((int)CCMDGame.MAX_COUNT, 0);
			GameDataBase.CopyMemory (ref array2, ref cbHandCardData, (byte)cbHandCardCount, 0, 0);
			this.SortCardList (array2, cbHandCardCount, CCMDGame.ST_ORDER);
			GameDataBase.CopyMemory (ref array, ref array2, (byte)cbHandCardCount, 0, 0);
			for (byte b = 0; b < cbHandCardCount; b += 1) {
				byte cbCardTypeCount = CardTypeResult [(int)CCMDGame.CT_SINGLE].cbCardTypeCount;
				CardTypeResult [(int)CCMDGame.CT_SINGLE].cbCardType = CCMDGame.CT_SINGLE;
				CardTypeResult [(int)CCMDGame.CT_SINGLE].cbCardData [(int)cbCardTypeCount] [0] = array [(int)b];
				CardTypeResult [(int)CCMDGame.CT_SINGLE].cbEachHandCardCount [(int)cbCardTypeCount] = 1;
				CardTypeResult [(int)CCMDGame.CT_SINGLE].cbCardTypeCount += 1;
				if (CardTypeResult [(int)CCMDGame.CT_SINGLE].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
					Debug.LogError ("ASSERT");
				}
			}
			byte[] array3 = GameDataBase.CreateByteBuffer ((int)CCMDGame.MAX_COUNT, 0);
			byte b2 = 0;
			this.GetAllDoubleCard (array, cbHandCardCount, array3, ref b2);
			for (byte b3 = 0; b3 < b2; b3 += 2) {
				byte cbCardTypeCount2 = CardTypeResult [(int)CCMDGame.CT_DOUBLE].cbCardTypeCount;
				CardTypeResult [(int)CCMDGame.CT_DOUBLE].cbCardType = CCMDGame.CT_DOUBLE;
				CardTypeResult [(int)CCMDGame.CT_DOUBLE].cbCardData [(int)cbCardTypeCount2] [0] = array3 [(int)b3];
				CardTypeResult [(int)CCMDGame.CT_DOUBLE].cbCardData [(int)cbCardTypeCount2] [1] = array3 [(int)b3 + 1];
				CardTypeResult [(int)CCMDGame.CT_DOUBLE].cbEachHandCardCount [(int)cbCardTypeCount2] = 2;
				CardTypeResult [(int)CCMDGame.CT_DOUBLE].cbCardTypeCount += 1;
				if (CardTypeResult [(int)CCMDGame.CT_DOUBLE].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
					Debug.LogError ("ASSERT");
				}
			}
			byte[] array4 = GameDataBase.CreateByteBuffer ((int)CCMDGame.MAX_COUNT, 0);
			byte b4 = 0;
			this.GetAllThreeCard (array, cbHandCardCount, array4, ref b4);
			for (byte b5 = 0; b5 < b4; b5 += 3) {
				byte cbCardTypeCount3 = CardTypeResult [(int)CCMDGame.CT_THREE].cbCardTypeCount;
				CardTypeResult [(int)CCMDGame.CT_THREE].cbCardType = CCMDGame.CT_THREE;
				CardTypeResult [(int)CCMDGame.CT_THREE].cbCardData [(int)cbCardTypeCount3] [0] = array4 [(int)b5];
				CardTypeResult [(int)CCMDGame.CT_THREE].cbCardData [(int)cbCardTypeCount3] [1] = array4 [(int)b5 + 1];
				CardTypeResult [(int)CCMDGame.CT_THREE].cbCardData [(int)cbCardTypeCount3] [2] = array4 [(int)b5 + 2];
				CardTypeResult [(int)CCMDGame.CT_THREE].cbEachHandCardCount [(int)cbCardTypeCount3] = 3;
				CardTypeResult [(int)CCMDGame.CT_THREE].cbCardTypeCount += 1;
				if (CardTypeResult [(int)CCMDGame.CT_THREE].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
					Debug.LogError ("ASSERT");
				}
			}
			byte[] array5 = GameDataBase.CreateByteBuffer ((int)CCMDGame.MAX_COUNT, 0);
			byte b6 = 0;
			// When the first two sorted cards are 79 and 78, that pair is stored as a two-card
			// bomb and kept out of the four-of-a-kind search.
			if (cbHandCardCount >= 2 && array [0] == 79 && array [1] == 78) {
				byte[] array6 = GameDataBase.CreateByteBuffer ((int)(cbHandCardCount - 2), 0);
				GameDataBase.CopyMemory (ref array6, ref array, (byte)(cbHandCardCount - 2), 2, 0);
				byte cbCardTypeCount4 = CardTypeResult [(int)CCMDGame.CT_BOMB_CARD].cbCardTypeCount;
				CardTypeResult [(int)CCMDGame.CT_BOMB_CARD].cbCardType = CCMDGame.CT_BOMB_CARD;
				CardTypeResult [(int)CCMDGame.CT_BOMB_CARD].cbCardData [(int)cbCardTypeCount4] [0] = array [0];
				CardTypeResult [(int)CCMDGame.CT_BOMB_CARD].cbCardData [(int)cbCardTypeCount4] [1] = array [1];
				CardTypeResult [(int)CCMDGame.CT_BOMB_CARD].cbEachHandCardCount [(int)cbCardTypeCount4] = 2;
				CardTypeResult [(int)CCMDGame.CT_BOMB_CARD].cbCardTypeCount += 1;
				this.GetAllBomCard (array6, (byte)(cbHandCardCount - 2), array5, ref b6);
			} else {
				this.GetAllBomCard (array, cbHandCardCount, array5, ref b6);
			}
			for (byte b7 = 0; b7 < b6; b7 += 4) {
				byte cbCardTypeCount5 = CardTypeResult [(int)CCMDGame.CT_BOMB_CARD].cbCardTypeCount;
				CardTypeResult [(int)CCMDGame.CT_BOMB_CARD].cbCardType = CCMDGame.CT_BOMB_CARD;
				CardTypeResult [(int)CCMDGame.CT_BOMB_CARD].cbCardData [(int)cbCardTypeCount5] [0] = array5 [(int)b7];
				CardTypeResult [(int)CCMDGame.CT_BOMB_CARD].cbCardData [(int)cbCardTypeCount5] [1] = array5 [(int)b7 + 1];
				CardTypeResult [(int)CCMDGame.CT_BOMB_CARD].cbCardData [(int)cbCardTypeCount5] [2] = array5 [(int)b7 + 2];
				CardTypeResult [(int)CCMDGame.CT_BOMB_CARD].cbCardData [(int)cbCardTypeCount5] [3] = array5 [(int)b7 + 3];
				CardTypeResult [(int)CCMDGame.CT_BOMB_CARD].cbEachHandCardCount [(int)cbCardTypeCount5] = 4;
				CardTypeResult [(int)CCMDGame.CT_BOMB_CARD].cbCardTypeCount += 1;
				if (CardTypeResult [(int)CCMDGame.CT_BOMB_CARD].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
					Debug.LogError ("ASSERT");
				}
			}
			// Every search below works on a fresh sorted copy, because the run searches remove
			// cards from the array.
			GameDataBase.CopyMemory (ref array, ref array2, (byte)cbHandCardCount, 0, 0);
			byte b8 = 0;
			// Straights and runs start after the leading cards whose logic value is 15 or more. If
			// every card is that high, the start stays at 0.
			for (byte b9 = 0; b9 < cbHandCardCount; b9 += 1) {
				if (this.GetCardLogicValue (array [(int)b9]) < 15) {
					b8 = b9;
					break;
				}
			}
			// One straight is held here, so a run must not exceed 12 cards.
			byte[] array7 = GameDataBase.CreateByteBuffer (12, 0);
			byte b10 = 1;
			byte b11 = cbHandCardCount;
			bool flag = true;
			while ((int)b11 >= 5 && flag) {
				b10 = 1;
				flag = false;
				byte b12 = array [(int)b8];
				array7 [(int)(b10 - 1)] = array [(int)b8];
				for (byte b13 = (byte)(b8 + 1); b13 < b11; b13 += 1) {
					byte b14 = array [(int)b13];
					// Cards of equal face value are skipped rather than breaking the run, so a
					// pair inside a straight adds one card. A gap restarts the run if it is
					// shorter than five, otherwise the scan stops.
					if ((int)this.GetCardLogicValue (b12) - (int)this.GetCardLogicValue (b14) != 1 && this.GetCardValue (b12) != this.GetCardValue (b14)) {
						b12 = array [(int)b13];
						if (b10 < 5) {
							b10 = 1;
							array7 [(int)(b10 - 1)] = array [(int)b13];
							continue;
						}
						break;
					} else {
						if (this.GetCardValue (b12) != this.GetCardValue (b14)) {
							b12 = b14;
							array7 [(int)b10] = b14;
							b10 += 1;
						}
					}
				}
				if (b10 >= 5) {
					byte b15;
					// Emits every window of five or more that ends at the run's last card. A
					// seven-card run gives lengths 7, 6 and 5 from offsets 0, 1 and 2.
					for (byte b16 = 0; b10 - b16 >= 5; b16 += 1) {
						b15 = CardTypeResult [(int)CCMDGame.CT_SINGLE_LINE].cbCardTypeCount;
						byte b17 = (byte)(b10 - b16);
						CardTypeResult [(int)CCMDGame.CT_SINGLE_LINE].cbCardType = CCMDGame.CT_SINGLE_LINE;
						byte[] array8 = GameDataBase.CreateByteBuffer ((int)b17, 0);
						GameDataBase.CopyMemory (ref array8, ref array7, (byte)b17, b16, 0);
						GameDataBase.CopyMemory (ref CardTypeResult [(int)CCMDGame.CT_SINGLE_LINE].cbCardData [(int)b15], ref array8, (byte)b17, 0, 0);
						CardTypeResult [(int)CCMDGame.CT_SINGLE_LINE].cbEachHandCardCount [(int)b15] = b17;
						CardTypeResult [(int)CCMDGame.CT_SINGLE_LINE].cbCardTypeCount += 1;
						if (CardTypeResult [(int)CCMDGame.CT_SINGLE_LINE].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
							Debug.LogError ("ASSERT");
						}
					}
					// Emits the shorter windows that start at the run's first card. For seven
					// cards these are lengths 6 and 5, so the run yields five straights in all.
					for (byte b18 = 1; b10 - b18 >= 5; b18 += 1) {
						b15 = CardTypeResult [(int)CCMDGame.CT_SINGLE_LINE].cbCardTypeCount;
						byte b19 = (byte)(b10 - b18);
						CardTypeResult [(int)CCMDGame.CT_SINGLE_LINE].cbCardType = CCMDGame.CT_SINGLE_LINE;
						GameDataBase.CopyMemory (ref CardTypeResult [(int)CCMDGame.CT_SINGLE_LINE].cbCardData [(int)b15], ref array7, (byte)b19, 0, 0);
						CardTypeResult [(int)CCMDGame.CT_SINGLE_LINE].cbEachHandCardCount [(int)b15] = b19;
						CardTypeResult [(int)CCMDGame.CT_SINGLE_LINE].cbCardTypeCount += 1;
						if (CardTypeResult [(int)CCMDGame.CT_SINGLE_LINE].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
							Debug.LogError ("ASSERT");
						}
					}
					this.RemoveCard (array7, (byte)b10, array, b11);
					b11 -= b10;
					flag = true;
				}
			}
			GameDataBase.CopyMemory (ref array, ref array2, (byte)cbHandCardCount, 0, 0);
			byte b20 = 0;
			for (byte b21 = 0; b21 < cbHandCardCount; b21 += 1) {
				if (this.GetCardLogicValue (array [(int)b21]) < 15) {
					b20 = b21;
					break;
				}
			}
			byte b22 = (byte)(cbHandCardCount - b20);
			bool flag2 = true;
			byte b23 = 0;
			byte[] array9 = GameDataBase.CreateByteBuffer (24, 0);
			while ((int)b22 >= 6 && flag2) {
				byte b24 = array [(int)b20];
				byte b25 = 1;
				b23 = 0;
				flag2 = false;
				for (byte b26 = (byte)(b20 + 1); b26 < b22 + b20; b26 += 1) {
					// Counts how many cards share the current logic value. The hand is sorted, so
					// equal values sit next to each other.
					while ((int)this.GetCardLogicValue (b24) == (int)this.GetCardLogicValue (array [(int)b26]) && b26 < b22 + b20) {
						b25 += 1;
						b26 += 1;
					}
					byte b27 = 0;
					if (b23 > 0) {
						b27 = this.GetCardLogicValue (array9 [(int)(b23 - 1)]);
					}
					// A run breaks when this group holds fewer than two cards or is not one rank
					// below the last pair taken. A run of at least six cards already collected
					// ends the pass; otherwise the run restarts, and a pair that broke only on
					// rank is rewound so it can open the new run.
					if ((b25 < 2 || (b23 > 0 && (int)b27 - (int)this.GetCardLogicValue (b24) != 1)) && b26 <= b22 + b20) {
						if (b23 >= 6) {
							break;
						}
						if (b25 >= 2) {
							b26 -= b25;
						}
						b23 = 0;
					} else if (b25 >= 2) {
						// Only the first two cards of a larger group join the pair run, so a
						// triple gives one pair to it.
						array9 [(int)b23] = array [(int)(b26 - b25)];
						array9 [(int)(b23 + 1)] = array [(int)(b26 - b25 + 1)];
						b23 += 2;
						// The pair at the very end of the range is appended here because the loop
						// would stop before grouping it.
						if ((int)b26 == (int)(b22 + b20 - 2) && (int)this.GetCardLogicValue (b24) - (int)this.GetCardLogicValue (array [(int)b26]) == 1 && (int)this.GetCardLogicValue (array [(int)b26]) == (int)this.GetCardLogicValue (array [(int)(b26 + 1)])) {
							array9 [(int)b23] = array [(int)b26];
							array9 [(int)(b23 + 1)] = array [(int)(b26 + 1)];
							b23 += 2;
							break;
						}
					}
					b24 = array [(int)b26];
					b25 = 1;
				}
				if (b23 >= 6) {
					byte cbCardTypeCount6 = CardTypeResult [(int)CCMDGame.CT_DOUBLE_LINE].cbCardTypeCount;
					CardTypeResult [(int)CCMDGame.CT_DOUBLE_LINE].cbCardType = CCMDGame.CT_DOUBLE_LINE;
					GameDataBase.CopyMemory (ref CardTypeResult [(int)CCMDGame.CT_DOUBLE_LINE].cbCardData [(int)cbCardTypeCount6], ref array9, (byte)b23, 0, 0);
					CardTypeResult [(int)CCMDGame.CT_DOUBLE_LINE].cbEachHandCardCount [(int)cbCardTypeCount6] = b23;
					CardTypeResult [(int)CCMDGame.CT_DOUBLE_LINE].cbCardTypeCount += 1;
					if (CardTypeResult [(int)CCMDGame.CT_DOUBLE_LINE].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
						Debug.LogError ("ASSERT");
					}
					// The run just recorded is removed and the pass repeats. Each pass records one
					// whole run and none of its shorter sub-runs.
					this.RemoveCard (array9, b23, array, (byte)(b20 + b22));
					flag2 = true;
					b22 -= b23;
				}
			}
			GameDataBase.CopyMemory (ref array, ref array2, (byte)cbHandCardCount, 0, 0);
			byte b28 = 0;
			for (byte b29 = 0; b29 < cbHandCardCount; b29 += 1) {
				if (this.GetCardLogicValue (array [(int)b29]) < 15) {
					b28 = b29;
					break;
				}
			}
			byte b30 = (byte)(cbHandCardCount - b28);
			bool flag3 = true;
			byte b31 = 0;
			byte[] array10 = GameDataBase.CreateByteBuffer (20, 0);
			while ((int)b30 >= 6 && flag3) {
				byte b32 = array [(int)b28];
				byte b33 = 1;
				b31 = 0;
				flag3 = false;
				for (byte b34 = (byte)(b28 + 1); b34 < b30 + b28; b34 += 1) {
					while ((int)this.GetCardLogicValue (b32) == (int)this.GetCardLogicValue (array [(int)b34]) && b34 < b30 + b28) {
						b33 += 1;
						b34 += 1;
					}
					byte b35 = 0;
					if (b31 > 0) {
						b35 = this.GetCardLogicValue (array10 [(int)(b31 - 1)]);
					}
					if ((b33 < 3 || (b31 > 0 && (int)b35 - (int)this.GetCardLogicValue (b32) != 1)) && b34 <= b30 + b28) {
						if (b31 >= 6) {
							break;
						}
						if (b33 >= 3) {
							b34 -= b33;
						}
						b31 = 0;
					} else if (b33 >= 3) {
						array10 [(int)b31] = array [(int)(b34 - b33)];
						array10 [(int)(b31 + 1)] = array [(int)(b34 - b33 + 1)];
						array10 [(int)(b31 + 2)] = array [(int)(b34 - b33 + 2)];
						b31 += 3;
						if ((int)b34 == (int)(b30 + b28 - 3) && (int)this.GetCardLogicValue (b32) - (int)this.GetCardLogicValue (array [(int)b34]) == 1 && (int)this.GetCardLogicValue (array [(int)b34]) == (int)this.GetCardLogicValue (array [(int)(b34 + 1)]) && (int)this.GetCardLogicValue (array [(int)b34]) == (int)this.GetCardLogicValue (array [(int)(b34 + 2)])) {
							array10 [(int)b31] = array [(int)b34];
							array10 [(int)(b31 + 1)] = array [(int)(b34 + 1)];
							array10 [(int)(b31 + 2)] = array [(int)(b34 + 2)];
							b31 += 3;
							break;
						}
					}
					b32 = array [(int)b34];
					b33 = 1;
				}
				if (b31 >= 6) {
					byte cbCardTypeCount7 = CardTypeResult [(int)CCMDGame.CT_THREE_LINE].cbCardTypeCount;
					CardTypeResult [(int)CCMDGame.CT_THREE_LINE].cbCardType = CCMDGame.CT_THREE_LINE;
					GameDataBase.CopyMemory (ref CardTypeResult [(int)CCMDGame.CT_THREE_LINE].cbCardData [(int)cbCardTypeCount7], ref array10, (byte)b31, 0, 0);
					CardTypeResult [(int)CCMDGame.CT_THREE_LINE].cbEachHandCardCount [(int)cbCardTypeCount7] = b31;
					CardTypeResult [(int)CCMDGame.CT_THREE_LINE].cbCardTypeCount += 1;
					if (CardTypeResult [(int)CCMDGame.CT_THREE_LINE].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
						Debug.LogError ("ASSERT");
					}
					this.RemoveCard (array10, b31, array, (byte)(b28 + b30));
					flag3 = true;
					b30 -= b31;
				}
			}
			GameDataBase.CopyMemory (ref array, ref array2, (byte)cbHandCardCount, 0, 0);
			byte[] array11 = GameDataBase.CreateByteBuffer ((int)CCMDGame.MAX_COUNT, 0);
			byte b36 = 0;
			byte[] array12 = GameDataBase.CreateByteBuffer ((int)CCMDGame.MAX_COUNT, 0);
			byte b37 = 0;
			// Bombs are taken out first so that triples for the take-one forms never come from a
			// four-of-a-kind.
			this.GetAllBomCard (array, cbHandCardCount, array12, ref b37);
			this.RemoveCard (array12, b37, array, cbHandCardCount);
			// Only the cards left after bomb removal are searched for triples.
			this.GetAllThreeCard (array, (byte)(cbHandCardCount - b37), array11, ref b36);
			byte[] array13 = GameDataBase.CreateByteBuffer ((int)CCMDGame.MAX_COUNT, 0);
			GameDataBase.CopyMemory (ref array13, ref array, (byte)(cbHandCardCount - b37), 0, 0);
			byte b38 = (byte)(cbHandCardCount - b37 - b36);
			// The cards left over here are neither in bombs nor in triples, and only these can
			// serve as attached singles.
			this.RemoveCard (array11, b36, array13, (byte)(cbHandCardCount - b37));
			for (byte b39 = 0; b39 < b36; b39 += 3) {
				for (byte b40 = 0; b40 < b38; b40 += 1) {
					byte cbCardTypeCount8 = CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_ONE].cbCardTypeCount;
					CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_ONE].cbCardType = CCMDGame.CT_THREE_TAKE_ONE;
					CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_ONE].cbCardData [(int)cbCardTypeCount8] [0] = array11 [(int)b39];
					CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_ONE].cbCardData [(int)cbCardTypeCount8] [1] = array11 [(int)b39 + 1];
					CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_ONE].cbCardData [(int)cbCardTypeCount8] [2] = array11 [(int)b39 + 2];
					CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_ONE].cbCardData [(int)cbCardTypeCount8] [3] = array13 [(int)b40];
					CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_ONE].cbEachHandCardCount [(int)cbCardTypeCount8] = 4;
					CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_ONE].cbCardTypeCount += 1;
				}
			}
			byte b41 = b36;
			bool flag4 = true;
			byte b42 = 0;
			// A triple with logic value 15 sorts first and cannot join a run, so the run search
			// starts at the next triple.
			if (this.GetCardLogicValue (array11 [0]) == 15) {
				b42 = 3;
			}
			// A run of triples needs at least two of them.
			byte finishNum = 2;
			while ((int)b41 >= 3 * finishNum && flag4) {
				byte b43 = this.GetCardLogicValue (array11 [(int)b42]);
				byte runStart = b42;
				byte[] array14 = GameDataBase.CreateByteBuffer ((int)CCMDGame.MAX_COUNT, 0);
				byte b44 = 3;
				array14 [0] = array11 [(int)b42];
				array14 [1] = array11 [(int)(b42 + 1)];
				array14 [2] = array11 [(int)(b42 + 2)];
				flag4 = false;
				for (byte b45 = (byte)(3 + b42); b45 < b41; b45 += 3) {
					if ((int)b43 - (int)this.GetCardLogicValue (array11 [(int)b45]) != 1) {
						b42 = b45;
						if (b41 - b45 >= 3 * (int)finishNum) {
							flag4 = true;
						}
						break;
					}
					b43 = this.GetCardLogicValue (array11 [(int)b45]);
					array14 [(int)b44] = array11 [(int)b45];
					array14 [(int)(b44 + 1)] = array11 [(int)(b45 + 1)];
					array14 [(int)(b44 + 2)] = array11 [(int)(b45 + 2)];
					b44 += 3;
				}
				if (b44 > 3) {
					// Drops leading triples one at a time but always keeps at least two. Three
					// triples give 9+3=12 cards, then 6+2=8.
					for (byte b47 = 0; b47 < b44 - 3; b47 += 3) {
						byte b48 = (byte)(b44 - b47);
						// Each triple in the run takes one attached single.
						byte b49 = (byte)(b48 / 3);
						if ((int)b38 >= (int)b49) {
							byte[] array16 = GameDataBase.CreateByteBuffer (5, 0);
							// Room for 254 combinations of up to five attached cards.
							byte[][] array17 = GameDataBase.CreateByteBuffer_2 (254, 5, 0);
							byte b50 = 0;
							this.Combination (array16, 0, array17, ref b50, array13, b49, b38, b49);
							for (int i = 0; i < (int)b50; i ++) {
								byte[] array18 = GameDataBase.CreateByteBuffer (b48, 0);
								GameDataBase.CopyMemory (ref array18, ref array14, b48, b47, 0);
								byte index = CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_ONE].cbCardTypeCount;
								CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_ONE].cbCardType = CCMDGame.CT_THREE_TAKE_ONE;
								GameDataBase.CopyMemory (ref CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_ONE].cbCardData [(int)index], ref array18, b48, 0, 0);
								// The chosen singles go straight after the triple cards.
								GameDataBase.CopyMemory (ref CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_ONE].cbCardData [(int)index], ref array17 [i], b49, 0, b48);
								CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_ONE].cbEachHandCardCount [(int)index] = (byte)((int)b48 + (int)b49);
								CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_ONE].cbCardTypeCount += 1;
								if (CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_ONE].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
									Debug.LogError ("ASSERT");
								}
							}
						}
					}
					flag4 = true;
					// Removes the run of triples that was just used before looking for the next
					// run.
					this.RemoveCard (array14, b44, array11, b41);
					b41 -= b44;
					// The triples after the removed run move up, so the next run begins at its start.
					b42 = runStart;
				}
			}
			GameDataBase.CopyMemory (ref array, ref array2, (byte)cbHandCardCount, 0, 0);
			byte[] array19 = GameDataBase.CreateByteBuffer ((int)CCMDGame.MAX_COUNT, 0);
			byte b51 = 0;
			byte[] array20 = GameDataBase.CreateByteBuffer ((int)CCMDGame.MAX_COUNT, 0);
			byte b52 = 0;
			// Triples here come from the full hand, bombs included. Pairs are then searched only
			// among cards that are in no triple.
			this.GetAllThreeCard (array, cbHandCardCount, array19, ref b51);
			GameDataBase.CopyMemory (ref array20, ref array, (byte)cbHandCardCount, 0, 0);
			this.RemoveCard (array19, b51, array20, cbHandCardCount);
			b52 = (byte)(cbHandCardCount - b51);
			byte[] array21 = GameDataBase.CreateByteBuffer ((int)CCMDGame.MAX_COUNT, 0);
			byte b53 = 0;
			this.GetAllDoubleCard (array20, b52, array21, ref b53);
			for (byte b54 = 0; b54 < b51; b54 += 3) {
				for (byte b55 = 0; b55 < b53; b55 += 2) {
					byte cbCardTypeCount9 = CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_TWO].cbCardTypeCount;
					CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_TWO].cbCardType = CCMDGame.CT_THREE_TAKE_TWO;
					CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_TWO].cbCardData [(int)cbCardTypeCount9] [0] = array19 [(int)b54];
					CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_TWO].cbCardData [(int)cbCardTypeCount9] [1] = array19 [(int)b54 + 1];
					CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_TWO].cbCardData [(int)cbCardTypeCount9] [2] = array19 [(int)b54 + 2];
					CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_TWO].cbCardData [(int)cbCardTypeCount9] [3] = array21 [(int)b55];
					CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_TWO].cbCardData [(int)cbCardTypeCount9] [4] = array21 [(int)b55 + 1];
					CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_TWO].cbEachHandCardCount [(int)cbCardTypeCount9] = 5;
					CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_TWO].cbCardTypeCount += 1;
				}
			}
			byte b56 = b51;
			bool flag5 = true;
			byte b57 = 0;
			if (this.GetCardLogicValue (array19 [0]) == 15) {
				b57 = 3;
			}
			while ((int) b56 >= 3 * finishNum && flag5) {
				byte b58 = this.GetCardLogicValue (array19 [(int)b57]);
				byte runStart = b57;
				byte[] array22 = GameDataBase.CreateByteBuffer ((int)CCMDGame.MAX_COUNT, 0);
				byte b59 = 3;
				array22 [0] = array19 [(int)b57];
				array22 [1] = array19 [(int)(b57 + 1)];
				array22 [2] = array19 [(int)(b57 + 2)];
				flag5 = false;
				for (byte b60 = (byte)(3 + b57); b60 < b56; b60 += 3) {
					if ((int)b58 - (int)this.GetCardLogicValue (array19 [(int)b60]) != 1) {
						b57 = b60;
						if (b56 - b60 >= 3 * finishNum) {
							flag5 = true;
						}
						break;
					}
					b58 = this.GetCardLogicValue (array19 [(int)b60]);
					array22 [(int)b59] = array19 [(int)b60];
					array22 [(int)(b59 + 1)] = array19 [(int)(b60 + 1)];
					array22 [(int)(b59 + 2)] = array19 [(int)(b60 + 2)];
					b59 += 3;
				}
				if (b59 > 3) {
					for (byte b61 = 0; b61 < b59 - 3; b61 += 3) {
						byte b62 = (byte)(b59 - b61);
						byte b63 = (byte)(b62 / 3);
						if ((int)b52 >= (int)b63) {
							byte[] array23 = GameDataBase.CreateByteBuffer (10, 0);
							byte b64 = 0;
							byte b65 = 0;
							// Records the start offset of each pair (0, 2, 4, ...), so
							// combinations pick whole pairs. The buffer holds 10 offsets, so at
							// most 10 pairs.
							while ((int) b64 < (int)b53) {
								array23 [(int)b65] = b64;
								b64 += 2;
								b65 += 1;
							}
							byte[] array24 = GameDataBase.CreateByteBuffer (5, 0);
							byte[][] array25 = GameDataBase.CreateByteBuffer_2 (254, 5, 0);
							byte b66 = 0;
							// Chooses one pair for each triple in the run.
							this.Combination (array24, 0, array25, ref b66, array23, b63, (byte) (b53 / 2), b63);
							if ((int)b66 > 254) {
								Debug.LogError ("ASSERT");
							}
							for (byte b67 = 0; b67 < b66; b67 += 1) {
								byte[] array26 = GameDataBase.CreateByteBuffer ((int) b62, 0);
								GameDataBase.CopyMemory (ref array26, ref array22, (byte) b62, (byte) b61, 0);
								byte index2 = CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_TWO].cbCardTypeCount;
								CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_TWO].cbCardType = CCMDGame.CT_THREE_TAKE_TWO;
								GameDataBase.CopyMemory (ref CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_TWO].cbCardData [(int)index2], ref array26, b62, 0, 0);
								byte b68 = 0;
								byte b69 = 0;
								while ((int)b68 < (int)b63) {
									CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_TWO].cbCardData [(int)index2] [(int)b62 + (int)b69] = array21 [(int)array25 [(int)b67] [(int)b68]];
									CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_TWO].cbCardData [(int)index2] [(int) b62 + (int)b69 + 1] = array21 [(int)array25 [(int)b67] [(int)b68] + 1];
									b68 += 1;
									b69 += 2;
								}
								// Two triples with two pairs give 6+2*2=10 cards.
								CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_TWO].cbEachHandCardCount [(int)index2] = (byte)((int)b62 + 2 * (int)b63);
								CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_TWO].cbCardTypeCount += 1;
								if (CardTypeResult [(int)CCMDGame.CT_THREE_TAKE_TWO].cbCardTypeCount >= CCMDGame.MAX_TYPE_COUNT) {
									Debug.LogError ("ASSERT");
								}
							}
						}
					}
					flag5 = true;
					this.RemoveCard (array22, b59, array19, b56);
					b56 -= b59;
					b57 = runStart;
				}
			}
		}
        /// <summary>
        /// Estimates how many loose single cards remain once the intended play is taken out and the
        /// rest is split into bombs, straights, triples and pairs. A lower result means a tidier
        /// hand.
        /// </summary>
        public byte AnalyseSinleCardCount(byte[] cbHandCardData, byte cbHandCardCount, byte[] cbWantOutCardData, byte cbWantOutCardCount, byte[] cbSingleCardData = null) {
			byte[] array = new byte[CCMDGame.MAX_COUNT];
			byte b = 0;
			for (int i = 0; i < (int)cbHandCardCount; i ++) {
				array [i] = cbHandCardData [i];
			}
			this.SortCardList (array, cbHandCardCount, CCMDGame.ST_ORDER);
			if (cbWantOutCardCount != 0) {
				this.RemoveCard (cbWantOutCardData, cbWantOutCardCount, array, cbHandCardCount);
			}
			// Every card in cbWantOutCardData must be in the hand, because its count is subtracted
			// regardless.
			b = (byte)(cbHandCardCount - cbWantOutCardCount);
			CGameAndroidLogic.pGetAllCardFun[] array2 = new CGameAndroidLogic.pGetAllCardFun[4];
			array2 [0] = new CGameAndroidLogic.pGetAllCardFun (this.GetAllBomCard);
			array2 [1] = new CGameAndroidLogic.pGetAllCardFun (this.GetAllLineCard);
			array2 [2] = new CGameAndroidLogic.pGetAllCardFun (this.GetAllThreeCard);
			array2 [3] = new CGameAndroidLogic.pGetAllCardFun (this.GetAllDoubleCard);
			byte[] array3 = new byte[]{
				0,
				1,
				2,
				3
			};
			byte[][] array4 = GameDataBase.CreateByteBuffer_2 (24, 4, 0);
			byte length = 0;
			// Each extractor removes cards greedily, so the leftover singles depend on the order
			// they run in. All 24 orders of the four extractors are tried.
			this.Permutation (array3, 0, 4, array4, ref length);
			if ((int)length != 24) {
				Debug.LogError ("ASSERT");
			}
			// If the permutation count is wrong, MAX_COUNT is returned, which is never lower than
			// a real result.
			if ((int)length != 24) {
				return CCMDGame.MAX_COUNT;
			}
			byte b2 = CCMDGame.MAX_COUNT;
			for (byte b3 = 0; b3 < 24; b3 += 1) {
				byte[] array5 = new byte[CCMDGame.MAX_COUNT];
				byte b4 = b;
				for (int j = 0; j < (int)b; j ++) {
					array5 [j] = array [j];
				}
				for (byte b5 = 0; b5 < 4; b5 += 1) {
					byte b6 = array4 [(int)b3] [(int)b5];
					if ((int)b6 < 0 && (int)b6 >= 4) {
						Debug.LogError ("ASSERT");
					}
					if ((int)b6 < 0 || (int)b6 >= 4) {
						return CCMDGame.MAX_COUNT;
					}
					this.pTmpGetAllCardFun = array2 [(int)b6];
					byte[] array6 = new byte[CCMDGame.MAX_COUNT];
					byte b7 = 0;
					this.pTmpGetAllCardFun (array5, b4, array6, ref b7);
					if (b7 != 0) {
						// The cards just found are removed, so later extractors only see what is
						// left.
						this.RemoveCard (array6, b7, array5, b4);
					}
					b4 -= b7;
				}
				byte[] array7 = new byte[CCMDGame.MAX_COUNT];
				byte b8 = 0;
				this.GetAllSingleCard (array5, b4, array7, ref b8);
				// Keeps the smallest single count over all orders.
				b2 = (b2 <= b8) ? b2 : b8;
			}
			return b2;
		}
    }
}
