/*
 * Chooses and plays at most one card per call for this player, keeping the hand split into four
 * per-color lists that are built once from the inherited myHand. TurnUpdate branches on gTrough.
 * With 1 it picks a color by card count and plays that color's smallest or largest card. With more
 * it either follows gColor through findLargerThanCard and findSmalestThanCard, or, holding no card
 * of gColor, discards from its longest color. Cards of value 9 get special handling throughout:
 * MendiFinder and MendiID locate them, and findOthereColor redirects a play to another color when
 * the chosen card is a 9. The chosen card is copied into this object's Card component with setVal
 * and removed from its list, then the turn is handed on through GameManeger; the private finders
 * all write and return the shared pointer field, so each result is used before the next finder
 * call.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// メンディを求めるAI
/// </summary>
public class AIPlayer : Player {

	/// <summary>
	/// Scene object holding the ScoreManeger that is read for isTramp, TrampColor and PlayedCard,
	/// and the GameManeger whose currentPlayerIndex findLargerThanCard uses to work out the earlier
	/// seats.
	/// </summary>
	public GameObject Othere;

	/// <summary>
	/// Set after the first TurnUpdate builds the color lists, so CreateList runs only once. Later
	/// changes to myHand are not copied into the lists, which from then on are the only record of
	/// which cards are left to play.
	/// </summary>
	bool isCreate;
	/// <summary>
	/// Result of the last CheckColor call: true when the list for the required color is non-empty.
	/// TurnUpdate sets it back to false after each gTrough-above-1 turn, so a gColor outside 1 to
	/// 4, which CheckColor ignores, lands in the discard branch.
	/// </summary>
	bool isAvalable;

	/// <summary>
	/// Remaining cards by CColor: 1 goes to Hart, 2 to Dimond, 3 to Clube and 4 to Spade, and every
	/// color number passed between the methods below uses this same mapping. A card with any other
	/// CColor is put in none of the four lists, so it is never played.
	/// </summary>
	List<CardVal> Hart = new List<CardVal>();
	List<CardVal> Dimond = new List<CardVal>();
	List<CardVal> Spade = new List<CardVal>();
	List<CardVal> Clube = new List<CardVal>();

	/// <summary>
	/// Scratch index into one color list, shared by every finder; each finder sets it to -1 first,
	/// and -1 is also what a finder returns when it finds nothing.
	/// </summary>
	int pointer = -1;

	/// <summary>
	/// gRound, gTrough and gColor come from the caller, and gColor is only read when gTrough is
	/// above 1. With gTrough 0 or below no card is chosen, but the turn is still passed on at the
	/// end like on every other path.
	/// </summary>
	public override void TurnUpdate(int gRound,int gTrough,int gColor){
		// ans is the index within the chosen list and Co the chosen color number; a Co of 0 would
		// match none of the branches below, so nothing would be played.
		int ans = 0;
		int Co = 0;

		// The lists have to exist before any finder runs, because every finder and every count
		// comparison works on them and not on myHand.
		if(!isCreate){
			CreateList ();
			isCreate = true;
		}

		// With gTrough 1 no earlier card is compared: the color comes from list counts alone, and
		// whether the smallest or largest card is used depends on gRound and isTramp.
		if( gTrough==1 ){
			// When isTramp is false the color with the fewest cards is used; in the else branch
			// further down, the color with the most cards is used instead.
			if (Othere.GetComponent<ScoreManeger> ().isTramp == false) {
				// Below round 5 the smallest card of the chosen color is played; from round 5 on,
				// its largest card.
				if (gRound < 5) {
					//非MENDI自分が一番弱い色の最も小さいカードを出す。
					Co = findSmallColor ();
					// Each of the four Co branches repeats one pattern on a different list: find
					// the card, and if its value is 9, try to play from another color instead.
					if (Co == 1) {
						// findSmalestCard keeps the first index holding the lowest CValue; for
						// example Hart values 7, 3, 3 give index 1.
						ans = findSmalestCard (1);
						// A smallest card of value 9 is not played straight away; findOthereColor
						// is asked for a different color, and that color's smallest card goes
						// instead.
						if (Hart [ans].CValue == 9) {
							// findOthereColor never returns the color it was given, so only the
							// other three colors need branches here.
							int a = findOthereColor (Co);
							// A result of 0 means findOthereColor found no candidate color, and
							// the Hart 9 itself is then played in the else branch.
							if (a != 0) {
								if (a == 2) {
									int b = findSmalestCard (2);
									// setVal copies sprite, value and color onto this object's
									// Card, and the RemoveAt right after keeps the list in step so
									// the same card cannot be chosen on a later turn.
									gameObject.GetComponent<Card> ().setVal (Dimond [b].CSprite, Dimond [b].CValue, Dimond [b].CColor);
									Dimond.RemoveAt (b);
								} else if (a == 3) {
									int c = findSmalestCard (3);
									gameObject.GetComponent<Card> ().setVal (Clube [c].CSprite, Clube [c].CValue, Clube [c].CColor);
									Clube.RemoveAt (c);
								} else if (a == 4) {
									int d = findSmalestCard (4);
									gameObject.GetComponent<Card> ().setVal (Spade [d].CSprite, Spade [d].CValue, Spade [d].CColor);
									Spade.RemoveAt (d);
								}
							} else {
								// No other color qualified, so the 9 is played after all.
								gameObject.GetComponent<Card> ().setVal (Hart [ans].CSprite, Hart [ans].CValue, Hart [ans].CColor);
								Hart.RemoveAt (ans);
							}
						} else {
							// The smallest Hart card is not a 9, so it is played as found.
							gameObject.GetComponent<Card> ().setVal (Hart [ans].CSprite, Hart [ans].CValue, Hart [ans].CColor);
							Hart.RemoveAt (ans);
						}

					} else if (Co == 2) {
						// Same steps as the Hart branch, with Dimond as the chosen color.
						ans = findSmalestCard (2);
						// A Dimond smallest card of 9 triggers the same switch through
						// findOthereColor(2), which can return 1, 3, 4 or 0.
						if (Dimond [ans].CValue == 9) {
							int a = findOthereColor (Co);
							if (a != 0) {
								if (a == 1) {
									int b = findSmalestCard (1);
									gameObject.GetComponent<Card> ().setVal (Hart [b].CSprite, Hart [b].CValue, Hart [b].CColor);
									Hart.RemoveAt (b);
								} else if (a == 3) {
									int c = findSmalestCard (3);
									gameObject.GetComponent<Card> ().setVal (Clube [c].CSprite, Clube [c].CValue, Clube [c].CColor);
									Clube.RemoveAt (c);
								} else if (a == 4) {
									int d = findSmalestCard (4);
									gameObject.GetComponent<Card> ().setVal (Spade [d].CSprite, Spade [d].CValue, Spade [d].CColor);
									Spade.RemoveAt (d);
								}
							} else {
								// The Dimond 9 is only played here, when findOthereColor(2)
								// returned 0.
								gameObject.GetComponent<Card> ().setVal (Dimond [ans].CSprite, Dimond [ans].CValue, Dimond [ans].CColor);
								Dimond.RemoveAt (ans);
							}
						} else {
							// Smallest Dimond card is not a 9 and is played directly.
							gameObject.GetComponent<Card> ().setVal (Dimond [ans].CSprite, Dimond [ans].CValue, Dimond [ans].CColor);
							Dimond.RemoveAt (ans);
						}

					} else if (Co == 3) {
						// Clube branch, mirroring the two above.
						ans = findSmalestCard (3);
						// A Clube 9 as the smallest card is swapped for another color's smallest
						// card when findOthereColor(3) finds one.
						if (Clube [ans].CValue == 9) {
							int a = findOthereColor (Co);
							if (a != 0) {
								if (a == 1) {
									int b = findSmalestCard (1);
									gameObject.GetComponent<Card> ().setVal (Hart [b].CSprite, Hart [b].CValue, Hart [b].CColor);
									Hart.RemoveAt (b);
								} else if (a == 2) {
									int c = findSmalestCard (2);
									gameObject.GetComponent<Card> ().setVal (Dimond [c].CSprite, Dimond [c].CValue, Dimond [c].CColor);
									Dimond.RemoveAt (c);
								} else if (a == 4) {
									int d = findSmalestCard (4);
									gameObject.GetComponent<Card> ().setVal (Spade [d].CSprite, Spade [d].CValue, Spade [d].CColor);
									Spade.RemoveAt (d);
								}
							} else {
								// findOthereColor(3) returned 0, so the Clube 9 is played.
								gameObject.GetComponent<Card> ().setVal (Clube [ans].CSprite, Clube [ans].CValue, Clube [ans].CColor);
								Clube.RemoveAt (ans);
							}
						} else {
							// The smallest Clube card is not a 9 and is played directly.
							gameObject.GetComponent<Card> ().setVal (Clube [ans].CSprite, Clube [ans].CValue, Clube [ans].CColor);
							Clube.RemoveAt (ans);
						}

					} else if (Co == 4) {
						// Spade branch; findOthereColor(4) can return 1, 2, 3 or 0.
						ans = findSmalestCard (4);
						// Same 9 check on the smallest Spade card.
						if (Spade [ans].CValue == 9) {
							int a = findOthereColor (Co);
							if (a != 0) {
								if (a == 1) {
									int b = findSmalestCard (1);
									gameObject.GetComponent<Card> ().setVal (Hart [b].CSprite, Hart [b].CValue, Hart [b].CColor);
									Hart.RemoveAt (b);
								} else if (a == 2) {
									int c = findSmalestCard (2);
									gameObject.GetComponent<Card> ().setVal (Dimond [c].CSprite, Dimond [c].CValue, Dimond [c].CColor);
									Dimond.RemoveAt (c);
								} else if (a == 3) {
									int d = findSmalestCard (3);
									gameObject.GetComponent<Card> ().setVal (Clube [d].CSprite, Clube [d].CValue, Clube [d].CColor);
									Clube.RemoveAt (d);
								}
							} else {
								// No replacement color, so the Spade 9 is played.
								gameObject.GetComponent<Card> ().setVal (Spade [ans].CSprite, Spade [ans].CValue, Spade [ans].CColor);
								Spade.RemoveAt (ans);
							}
						} else {
							// The smallest Spade card is not a 9 and is played directly.
							gameObject.GetComponent<Card> ().setVal (Spade [ans].CSprite, Spade [ans].CValue, Spade [ans].CColor);
							Spade.RemoveAt (ans);
						}

					}

				} else {
					//自分が一番弱い色の最大のカードで蓋をきる
					Co= findSmallColor ();
					// Round-5-and-later version of the same four branches; it differs only in
					// using findLargestCard both for the chosen color and for the replacement
					// color.
					if (Co == 1) {
						// findLargestCard keeps the first index of the highest CValue, so Hart
						// values 12, 5, 12 give index 0.
						ans = findLargestCard (1);
						// A largest card of 9 means no Hart card is above 9, yet it is still
						// swapped for another color's largest card when findOthereColor finds one.
						if (Hart [ans].CValue == 9) {
							int a = findOthereColor (Co);
							if (a != 0) {
								if (a == 2) {
									// The replacement color's largest card is used here, matching
									// the late-round rule, not its smallest.
									int b = findLargestCard (2);
									gameObject.GetComponent<Card> ().setVal (Dimond [b].CSprite, Dimond [b].CValue, Dimond [b].CColor);
									Dimond.RemoveAt (b);
								} else if (a == 3) {
									int c = findLargestCard (3);
									gameObject.GetComponent<Card> ().setVal (Clube [c].CSprite, Clube [c].CValue, Clube [c].CColor);
									Clube.RemoveAt (c);
								} else if (a == 4) {
									int d = findLargestCard (4);
									gameObject.GetComponent<Card> ().setVal (Spade [d].CSprite, Spade [d].CValue, Spade [d].CColor);
									Spade.RemoveAt (d);
								}
							} else {
								// findOthereColor returned 0, so the Hart 9 is played as the
								// largest card.
								gameObject.GetComponent<Card> ().setVal (Hart [ans].CSprite, Hart [ans].CValue, Hart [ans].CColor);
								Hart.RemoveAt (ans);
							}
						} else {
							// Largest Hart card is not a 9 and is played directly.
							gameObject.GetComponent<Card> ().setVal (Hart [ans].CSprite, Hart [ans].CValue, Hart [ans].CColor);
							Hart.RemoveAt (ans);
						}

					} else if (Co == 2) {
						// Dimond version of the late-round rule.
						ans = findLargestCard (2);
						// Largest Dimond card of 9 leads to the same findOthereColor(2) check.
						if (Dimond [ans].CValue == 9) {
							int a = findOthereColor (Co);
							if (a != 0) {
								if (a == 1) {
									int b = findLargestCard (1);
									gameObject.GetComponent<Card> ().setVal (Hart [b].CSprite, Hart [b].CValue, Hart [b].CColor);
									Hart.RemoveAt (b);
								} else if (a == 3) {
									int c = findLargestCard (3);
									gameObject.GetComponent<Card> ().setVal (Clube [c].CSprite, Clube [c].CValue, Clube [c].CColor);
									Clube.RemoveAt (c);
								} else if (a == 4) {
									int d = findLargestCard (4);
									gameObject.GetComponent<Card> ().setVal (Spade [d].CSprite, Spade [d].CValue, Spade [d].CColor);
									Spade.RemoveAt (d);
								}
							} else {
								gameObject.GetComponent<Card> ().setVal (Dimond [ans].CSprite, Dimond [ans].CValue, Dimond [ans].CColor);
								Dimond.RemoveAt (ans);
							}
						} else {
							gameObject.GetComponent<Card> ().setVal (Dimond [ans].CSprite, Dimond [ans].CValue, Dimond [ans].CColor);
							Dimond.RemoveAt (ans);
						}

					} else if (Co == 3) {
						// Clube version of the late-round rule, with the same 9 check on the
						// largest Clube card.
						ans = findLargestCard (3);
						if (Clube [ans].CValue == 9) {
							int a = findOthereColor (Co);
							if (a != 0) {
								if (a == 1) {
									int b = findLargestCard (1);
									gameObject.GetComponent<Card> ().setVal (Hart [b].CSprite, Hart [b].CValue, Hart [b].CColor);
									Hart.RemoveAt (b);
								} else if (a == 2) {
									int c = findLargestCard (2);
									gameObject.GetComponent<Card> ().setVal (Dimond [c].CSprite, Dimond [c].CValue, Dimond [c].CColor);
									Dimond.RemoveAt (c);
								} else if (a == 4) {
									int d = findLargestCard (4);
									gameObject.GetComponent<Card> ().setVal (Spade [d].CSprite, Spade [d].CValue, Spade [d].CColor);
									Spade.RemoveAt (d);
								}
							} else {
								gameObject.GetComponent<Card> ().setVal (Clube [ans].CSprite, Clube [ans].CValue, Clube [ans].CColor);
								Clube.RemoveAt (ans);
							}
						} else {
							gameObject.GetComponent<Card> ().setVal (Clube [ans].CSprite, Clube [ans].CValue, Clube [ans].CColor);
							Clube.RemoveAt (ans);
						}

					} else if (Co == 4) {
						// Spade version of the late-round rule; a largest Spade card of 9 is
						// swapped through findOthereColor(4) when possible.
						ans = findLargestCard (4);
						if (Spade [ans].CValue == 9) {
							int a = findOthereColor (Co);
							if (a != 0) {
								if (a == 1) {
									int b = findLargestCard (1);
									gameObject.GetComponent<Card> ().setVal (Hart [b].CSprite, Hart [b].CValue, Hart [b].CColor);
									Hart.RemoveAt (b);
								} else if (a == 2) {
									int c = findLargestCard (2);
									gameObject.GetComponent<Card> ().setVal (Dimond [c].CSprite, Dimond [c].CValue, Dimond [c].CColor);
									Dimond.RemoveAt (c);
								} else if (a == 3) {
									int d = findLargestCard (3);
									gameObject.GetComponent<Card> ().setVal (Clube [d].CSprite, Clube [d].CValue, Clube [d].CColor);
									Clube.RemoveAt (d);
								}
							} else {
								gameObject.GetComponent<Card> ().setVal (Spade [ans].CSprite, Spade [ans].CValue, Spade [ans].CColor);
								Spade.RemoveAt (ans);
							}
						} else {
							gameObject.GetComponent<Card> ().setVal (Spade [ans].CSprite, Spade [ans].CValue, Spade [ans].CColor);
							Spade.RemoveAt (ans);
						}

					}
				
				}
			} else {
				// With isTramp true, gRound is not consulted: the color with the most cards is
				// chosen and its largest card played, again avoiding a 9 through findOthereColor.
				Co = findLargColor ();
				if (Co == 1) {
					ans = findLargestCard (1);
					// Same 9 check as in the other gTrough-1 branches, but the replacement is the
					// largest card of the other color.
					if (Hart [ans].CValue == 9) {
						int a = findOthereColor (Co);
						if (a != 0) {
							if (a == 2) {
								// findLargestCard on the replacement color, so the highest Dimond
								// card goes in place of the Hart 9.
								int b = findLargestCard (2);
								gameObject.GetComponent<Card> ().setVal (Dimond [b].CSprite, Dimond [b].CValue, Dimond [b].CColor);
								Dimond.RemoveAt (b);
							} else if (a == 3) {
								int c = findLargestCard (3);
								gameObject.GetComponent<Card> ().setVal (Clube [c].CSprite, Clube [c].CValue, Clube [c].CColor);
								Clube.RemoveAt (c);
							} else if (a == 4) {
								int d = findLargestCard (4);
								gameObject.GetComponent<Card> ().setVal (Spade [d].CSprite, Spade [d].CValue, Spade [d].CColor);
								Spade.RemoveAt (d);
							}
						} else {
							// No replacement color, so the Hart 9 is played.
							gameObject.GetComponent<Card> ().setVal (Hart [ans].CSprite, Hart [ans].CValue, Hart [ans].CColor);
							Hart.RemoveAt (ans);
						}
					} else {
						gameObject.GetComponent<Card> ().setVal (Hart [ans].CSprite, Hart [ans].CValue, Hart [ans].CColor);
						Hart.RemoveAt (ans);
					}

				} else if (Co == 2) {
					// Dimond is the longest color; its largest card is played unless it is the 9
					// and findOthereColor(2) offers another color.
					ans = findLargestCard (2);
					if (Dimond [ans].CValue == 9) {
						int a = findOthereColor (Co);
						if (a != 0) {
							if (a == 1) {
								int b = findLargestCard (1);
								gameObject.GetComponent<Card> ().setVal (Hart [b].CSprite, Hart [b].CValue, Hart [b].CColor);
								Hart.RemoveAt (b);
							} else if (a == 3) {
								int c = findLargestCard (3);
								gameObject.GetComponent<Card> ().setVal (Clube [c].CSprite, Clube [c].CValue, Clube [c].CColor);
								Clube.RemoveAt (c);
							} else if (a == 4) {
								int d = findLargestCard (4);
								gameObject.GetComponent<Card> ().setVal (Spade [d].CSprite, Spade [d].CValue, Spade [d].CColor);
								Spade.RemoveAt (d);
							}
						} else {
							gameObject.GetComponent<Card> ().setVal (Dimond [ans].CSprite, Dimond [ans].CValue, Dimond [ans].CColor);
							Dimond.RemoveAt (ans);
						}
					} else {
						gameObject.GetComponent<Card> ().setVal (Dimond [ans].CSprite, Dimond [ans].CValue, Dimond [ans].CColor);
						Dimond.RemoveAt (ans);
					}

				} else if (Co == 3) {
					// Clube is the longest color; same largest-card rule with the 9 check.
					ans = findLargestCard (3);
					if (Clube [ans].CValue == 9) {
						int a = findOthereColor (Co);
						if (a != 0) {
							if (a == 1) {
								int b = findLargestCard (1);
								gameObject.GetComponent<Card> ().setVal (Hart [b].CSprite, Hart [b].CValue, Hart [b].CColor);
								Hart.RemoveAt (b);
							} else if (a == 2) {
								int c = findLargestCard (2);
								gameObject.GetComponent<Card> ().setVal (Dimond [c].CSprite, Dimond [c].CValue, Dimond [c].CColor);
								Dimond.RemoveAt (c);
							} else if (a == 4) {
								int d = findLargestCard (4);
								gameObject.GetComponent<Card> ().setVal (Spade [d].CSprite, Spade [d].CValue, Spade [d].CColor);
								Spade.RemoveAt (d);
							}
						} else {
							gameObject.GetComponent<Card> ().setVal (Clube [ans].CSprite, Clube [ans].CValue, Clube [ans].CColor);
							Clube.RemoveAt (ans);
						}
					} else {
						gameObject.GetComponent<Card> ().setVal (Clube [ans].CSprite, Clube [ans].CValue, Clube [ans].CColor);
						Clube.RemoveAt (ans);
					}

				} else if (Co == 4) {
					// Spade is the longest color; same largest-card rule with the 9 check.
					ans = findLargestCard (4);
					if (Spade [ans].CValue == 9) {
						int a = findOthereColor (Co);
						if (a != 0) {
							if (a == 1) {
								int b = findLargestCard (1);
								gameObject.GetComponent<Card> ().setVal (Hart [b].CSprite, Hart [b].CValue, Hart [b].CColor);
								Hart.RemoveAt (b);
							} else if (a == 2) {
								int c = findLargestCard (2);
								gameObject.GetComponent<Card> ().setVal (Dimond [c].CSprite, Dimond [c].CValue, Dimond [c].CColor);
								Dimond.RemoveAt (c);
							} else if (a == 3) {
								int d = findLargestCard (3);
								gameObject.GetComponent<Card> ().setVal (Clube [d].CSprite, Clube [d].CValue, Clube [d].CColor);
								Clube.RemoveAt (d);
							}
						} else {
							gameObject.GetComponent<Card> ().setVal (Spade [ans].CSprite, Spade [ans].CValue, Spade [ans].CColor);
							Spade.RemoveAt (ans);
						}
					} else {
						gameObject.GetComponent<Card> ().setVal (Spade [ans].CSprite, Spade [ans].CValue, Spade [ans].CColor);
						Spade.RemoveAt (ans);
					}

				}

			}

		}else if( gTrough>1 ){
			// CheckColor only records whether the gColor list holds any card; which card to use is
			// decided afterwards.
			CheckColor (gColor);
			// Holding at least one card of gColor, the play is taken from that list.
			if(isAvalable){
				if (gColor == 1) {
					// findLargerThanCard looks at cards already played through ScoreManeger and
					// returns -1 when its rules pick nothing.
					ans = findLargerThanCard (gColor, gTrough);
					if (ans == -1) {
						// Fallback: the smallest Hart card, or the largest if the smallest is the
						// 9. CheckColor has already found the list non-empty, so the returned
						// index is in range.
						ans = findSmalestThanCard (1);
					}
					// Whichever of the two finders produced ans, the card at that index is copied
					// and removed in the same way.
					gameObject.GetComponent<Card> ().setVal (Hart [ans].CSprite, Hart [ans].CValue, Hart [ans].CColor);
					Hart.RemoveAt (ans);
				} else if (gColor == 2) {
					// Dimond follow, with the same findLargerThanCard then findSmalestThanCard
					// order as Hart.
					ans = findLargerThanCard (gColor, gTrough);
					if (ans == -1) {
						ans = findSmalestThanCard (2);
					}
					gameObject.GetComponent<Card> ().setVal (Dimond [ans].CSprite, Dimond [ans].CValue, Dimond [ans].CColor);
					Dimond.RemoveAt (ans);
				} else if (gColor == 3) {
					// Clube follow, with the same two-step choice.
					ans = findLargerThanCard (gColor, gTrough);
					if (ans == -1) {
						ans = findSmalestThanCard (3);
					}
					gameObject.GetComponent<Card> ().setVal (Clube [ans].CSprite, Clube [ans].CValue, Clube [ans].CColor);
					Clube.RemoveAt (ans);
				} else if (gColor == 4) {
					// Spade follow, with the same two-step choice.
					ans = findLargerThanCard (gColor, gTrough);
					if (ans == -1) {
						ans = findSmalestThanCard (4);
					}
					gameObject.GetComponent<Card> ().setVal (Spade [ans].CSprite, Spade [ans].CValue, Spade [ans].CColor);
					Spade.RemoveAt (ans);
				}

			}else{
				//仿らなくてはならないカードが存在しないので強い色を探す
				int chk = findLargColor();
				// The 9 of the longest color is discarded only when that color holds one and
				// ScoreManeger's TrampColor is 0; otherwise the longest color's smallest card
				// goes.
				if (MendiFinder(chk) == true && Othere.GetComponent<ScoreManeger> ().TrampColor == 0) {
					if (chk == 1) {
						// MendiID returns the last index holding value 9, which exists because
						// MendiFinder just returned true for this color.
						ans = MendiID (1);
						gameObject.GetComponent<Card> ().setVal (Hart [ans].CSprite, Hart [ans].CValue, Hart [ans].CColor);
						Hart.RemoveAt (ans);
					} else if (chk == 2) {
						ans = MendiID (2);
						gameObject.GetComponent<Card> ().setVal (Dimond [ans].CSprite, Dimond [ans].CValue, Dimond [ans].CColor);
						Dimond.RemoveAt (ans);
					} else if (chk == 3) {
						ans = MendiID (3);
						gameObject.GetComponent<Card> ().setVal (Clube [ans].CSprite, Clube [ans].CValue, Clube [ans].CColor);
						Clube.RemoveAt (ans);
					} else if (chk == 4) {
						ans = MendiID (4);
						gameObject.GetComponent<Card> ().setVal (Spade [ans].CSprite, Spade [ans].CValue, Spade [ans].CColor);
						Spade.RemoveAt (ans);
					}
				}else if (chk==1) {
					// Discard of the smallest Hart card, used when Hart is the longest color and
					// the 9 rule above did not apply.
					ans = findSmalestCard (1);
					gameObject.GetComponent<Card> ().setVal (Hart [ans].CSprite, Hart [ans].CValue, Hart [ans].CColor);
					Hart.RemoveAt (ans);
				} else if (chk==2) {
					// Discard of the smallest Dimond card under the same conditions.
					ans = findSmalestCard (2);
					gameObject.GetComponent<Card> ().setVal (Dimond [ans].CSprite, Dimond [ans].CValue, Dimond [ans].CColor);
					Dimond.RemoveAt (ans);
				} else if (chk==3) {
					ans = findSmalestCard (3);
					gameObject.GetComponent<Card> ().setVal (Clube [ans].CSprite, Clube [ans].CValue, Clube [ans].CColor);
					Clube.RemoveAt (ans);
				} else if (chk==4) {
					ans = findSmalestCard (4);
					gameObject.GetComponent<Card> ().setVal (Spade [ans].CSprite, Spade [ans].CValue, Spade [ans].CColor);
					Spade.RemoveAt (ans);
				}

			}



			// Cleared so the next call starts from a fresh CheckColor result rather than this
			// turn's.
			isAvalable = false;
		}

		// GameManeger.instance.currentPlayerIndex is read before nextTurn runs, so the Glow entry
		// switched off is the one for the seat playing this turn.
		GameManeger.instance.Glow[GameManeger.instance.currentPlayerIndex].GetComponent<Animator> ().SetBool ("Anime", false);
		// Every path through the method reaches this call, including those where no card was
		// chosen.
		GameManeger.instance.nextTurn();
		// The base method runs last, after the card has been set on the Card component and the
		// turn handed on.
		base.TurnUpdate (gRound, gTrough, gColor);
	}

	//-----private methods-------

	//自分の現在手札をリストに格納する
	void CreateList(){
		// Walks myHand once and puts each card into the list for its CColor, keeping hand order
		// inside each list; for example a hand with CColor 2, 1, 2 gives Dimond two cards and Hart
		// one.
		for (int i = 0; i < myHand.Length; i++) {
			if (myHand [i].CColor == 1) {
				Hart.Add (myHand [i]);
			} else if (myHand [i].CColor == 2) {
				Dimond.Add (myHand [i]);
			} else if (myHand [i].CColor == 3) {
				Clube.Add (myHand [i]);
			} else if (myHand [i].CColor == 4) {
				Spade.Add (myHand [i]);
			}
		}
	}
		
	/// <summary>
	/// Returns the color number with the fewest cards among the colors still held. Separate blocks
	/// handle a hand with all four colors, then hands missing Hart, Dimond, Clube or Spade, tested
	/// in that order, so an empty list is never returned while any color still has cards.
	/// </summary>
	int findSmallColor(){
		int a =0;

		//手札に全ての色がある場合
		if(Hart.Count!=0 && Dimond.Count!=0 && Clube.Count!=0 && Spade.Count!=0){
			// Chain for four non-empty colors; on equal counts the later color wins, so counts 2,
			// 2, 4, 5 give 2 and four lists of 3 give 4.
			if (Hart.Count < Dimond.Count) {
				if (Hart.Count < Clube.Count) {
					if (Hart.Count < Spade.Count) {
						a = 1;
					} else {
						a = 4;
					}
				} else {
					if (Clube.Count < Spade.Count) {
						a = 3;
					} else {
						a = 4;
					}
				}
			} else if (Dimond.Count < Clube.Count) {
				if (Dimond.Count < Spade.Count) {
					a = 2;
				} else {
					a = 4;
				}
			} else {
				if (Clube.Count < Spade.Count) {
					a = 3;
				} else {
					a = 4;
				}
			}

		}
		//手札にハートが無い場合
		else if(Hart.Count == 0){
			// No Hart: the other three are compared when all hold cards, otherwise the case
			// narrows by which further list is empty.
			if (Dimond.Count != 0 && Clube.Count != 0 && Spade.Count != 0) {
				if (Dimond.Count < Clube.Count) {
					if (Dimond.Count < Spade.Count) {
						a = 2;
					} else {
						a = 4;
					}
				} else {
					if (Clube.Count < Spade.Count) {
						a = 3;
					} else {
						a = 4;
					}
				}

			} else if (Dimond.Count==0) {
				// Hart and Dimond both empty here, so only Clube and Spade remain to compare.
				if (Clube.Count != 0 && Spade.Count != 0) {
					if (Clube.Count < Spade.Count) {
						a = 3;
					} else {
						a = 4;
					}
				} else if (Clube.Count==0) {
					a = 4;
				} else if (Spade.Count==0) {
					a = 3;
				}
			} else if (Clube.Count==0) {
				if (Dimond.Count != 0 && Spade.Count != 0) {
					if (Dimond.Count < Spade.Count) {
						a = 2;
					} else {
						a = 4;
					}
				} else if (Dimond.Count==0) {
					a = 4;
				} else if (Spade.Count==0) {
					a = 2;
				}
			} else if (Spade.Count==0) {
				if (Clube.Count != 0 && Dimond.Count != 0) {
					if (Clube.Count < Dimond.Count) {
						a = 3;
					} else {
						a = 2;
					}
				} else if (Clube.Count==0) {
					a = 2;
				} else if (Dimond.Count==0) {
					a = 3;
				}
			}

		}
		//手札にダイヤが無い場合
		else if(Dimond.Count==0){
			// Reached only with Hart non-empty, since the Hart check runs first; the cases mirror
			// the Hart block with Hart in Dimond's place.
			if (Hart.Count != 0 && Clube.Count != 0 && Spade.Count != 0) {
				if (Hart.Count < Clube.Count) {
					if (Hart.Count < Spade.Count) {
						a = 1;
					} else {
						a = 4;
					}
				} else {
					if (Clube.Count < Spade.Count) {
						a = 3;
					} else {
						a = 4;
					}
				}

			} else if (Hart.Count==0) {
				if (Clube.Count != 0 && Spade.Count != 0) {
					if (Clube.Count < Spade.Count) {
						a = 3;
					} else {
						a = 4;
					}
				} else if (Clube.Count==0) {
					a = 4;
				} else if (Spade.Count==0) {
					a = 3;
				}
			} else if (Clube.Count==0) {
				if (Hart.Count != 0 && Spade.Count != 0) {
					if (Hart.Count < Spade.Count) {
						a = 1;
					} else {
						a = 4;
					}
				} else if (Hart.Count==0) {
					a = 4;
				} else if (Spade.Count==0) {
					a = 1;
				}
			} else if (Spade.Count==0) {
				if (Clube.Count != 0 && Hart.Count != 0) {
					if (Clube.Count < Hart.Count) {
						a = 3;
					} else {
						a = 1;
					}
				} else if (Clube.Count==0) {
					a = 1;
				} else if (Hart.Count==0) {
					a = 3;
				}
			}
		}
		//手札にクラブが無い場合
		else if(Clube.Count==0){
			// Reached only with Hart and Dimond both non-empty.
			if (Hart.Count != 0 && Dimond.Count != 0 && Spade.Count != 0) {
				if (Hart.Count < Dimond.Count) {
					if (Hart.Count < Spade.Count) {
						a = 1;
					} else {
						a = 4;
					}
				} else {
					if (Dimond.Count < Spade.Count) {
						a = 2;
					} else {
						a = 4;
					}
				}

			} else if (Hart.Count==0) {
				if (Dimond.Count != 0 && Spade.Count != 0) {
					if (Dimond.Count < Spade.Count) {
						a = 2;
					} else {
						a = 4;
					}
				} else if (Dimond.Count==0) {
					a = 4;
				} else if (Spade.Count==0) {
					a = 2;
				}
			} else if (Dimond.Count==0) {
				if (Hart.Count != 0 && Spade.Count != 0) {
					if (Hart.Count < Spade.Count) {
						a = 1;
					} else {
						a = 4;
					}
				} else if (Hart.Count==0) {
					a = 4;
				} else if (Spade.Count==0) {
					a = 1;
				}
			} else if (Spade.Count==0) {
				if (Dimond.Count != 0 && Hart.Count != 0) {
					if (Dimond.Count < Hart.Count) {
						a = 2;
					} else {
						a = 1;
					}
				} else if (Dimond.Count==0) {
					a = 1;
				} else if (Hart.Count==0) {
					a = 2;
				}
			}
		}
		//手札にスペードが無い場合
		else if(Spade.Count==0){
			// Reached only with Hart, Dimond and Clube non-empty, so those three are compared
			// directly.
			if (Hart.Count != 0 && Dimond.Count != 0 && Clube.Count != 0) {
				if (Hart.Count < Dimond.Count) {
					if (Hart.Count < Clube.Count) {
						a = 1;
					} else {
						a = 3;
					}
				} else {
					if (Dimond.Count < Clube.Count) {
						a = 2;
					} else {
						a = 3;
					}
				}

			} else if (Hart.Count==0) {
				if (Dimond.Count != 0 && Clube.Count != 0) {
					if (Dimond.Count < Clube.Count) {
						a = 2;
					} else {
						a = 3;
					}
				} else if (Dimond.Count==0) {
					a = 3;
				} else if (Clube.Count==0) {
					a = 2;
				}
			} else if (Dimond.Count==0) {
				if (Hart.Count != 0 && Clube.Count != 0) {
					if (Hart.Count < Clube.Count) {
						a = 1;
					} else {
						a = 3;
					}
				} else if (Hart.Count==0) {
					a = 3;
				} else if (Clube.Count==0) {
					a = 1;
				}
			} else if (Clube.Count==0) {
				if (Dimond.Count != 0 && Hart.Count != 0) {
					if (Dimond.Count < Hart.Count) {
						a = 2;
					} else {
						a = 1;
					}
				} else if (Dimond.Count==0) {
					a = 1;
				} else if (Hart.Count==0) {
					a = 2;
				}
			}
		}
		// Worked case: Hart 0, Dimond 3, Clube 0, Spade 2 takes the Hart-empty block, then its
		// Clube-empty case, compares Dimond with Spade and returns 4.
		return a;
	}

	/// <summary>
	/// Returns the index of the lowest CValue in color mCol's list, keeping the first on ties, or
	/// -1 for an empty list or an mCol outside 1 to 4. The first element seeds pointer and later
	/// ones replace it only when strictly lower.
	/// </summary>
	int findSmalestCard(int mCol){
		pointer = -1;
		if(mCol==1)
		{

			for (int i = 0; i < Hart.Count; i++) {
				if (pointer == -1) {
					pointer = i;
				} else {
					if (Hart [i].CValue < Hart [pointer].CValue) {
						pointer = i;
					}
				}
			}
		}
		else if(mCol==2)
		{
			for (int i = 0; i < Dimond.Count; i++) {
				if (pointer == -1) {
					pointer = i;
				} else {
					if (Dimond [i].CValue < Dimond [pointer].CValue) {
						pointer = i;
					}
				}
			}
		}
		else if(mCol==3)
		{
			for (int i = 0; i < Clube.Count; i++) {
				if (pointer == -1) {
					pointer = i;
				} else {
					if (Clube [i].CValue < Clube [pointer].CValue) {
						pointer = i;
					}
				}
			}
		}
		else if(mCol==4)
		{
			for (int i = 0; i < Spade.Count; i++) {
				if (pointer == -1) {
					pointer = i;
				} else {
					if (Spade [i].CValue < Spade [pointer].CValue) {
						pointer = i;
					}
				}
			}
		}
		return pointer;
	}

	/// <summary>
	/// Mirror of findSmalestCard using strictly greater, so it returns the first index of the
	/// highest CValue, or -1 for an empty list or unknown color.
	/// </summary>
	int findLargestCard(int mCol){
		pointer = -1;
		if(mCol==1)
		{

			for (int i = 0; i < Hart.Count; i++) {
				if (pointer == -1) {
					pointer = i;
				} else {
					if (Hart [i].CValue > Hart [pointer].CValue) {
						pointer = i;
					}
				}
			}
		}
		else if(mCol==2)
		{
			for (int i = 0; i < Dimond.Count; i++) {
				if (pointer == -1) {
					pointer = i;
				} else {
					if (Dimond [i].CValue > Dimond [pointer].CValue) {
						pointer = i;
					}
				}
			}
		}
		else if(mCol==3)
		{
			for (int i = 0; i < Clube.Count; i++) {
				if (pointer == -1) {
					pointer = i;
				} else {
					if (Clube [i].CValue > Clube [pointer].CValue) {
						pointer = i;
					}
				}
			}
		}
		else if(mCol==4)
		{
			for (int i = 0; i < Spade.Count; i++) {
				if (pointer == -1) {
					pointer = i;
				} else {
					if (Spade [i].CValue > Spade [pointer].CValue) {
						pointer = i;
					}
				}
			}
		}
		return pointer;
	}

	/// <summary>
	/// Picks the follow card when findLargerThanCard chose nothing: the smallest card, or the
	/// largest if that smallest is the 9. Needs a non-empty list, because the index returned by
	/// findSmalestCard is read back at once.
	/// </summary>
	int findSmalestThanCard(int mCol){
		
		pointer = -1;
		if(mCol==1)
		{
			pointer = findSmalestCard (1);
			// Example: Dimond values 9, 10, 12 give smallest 9, so the largest at index 2 is used;
			// a list holding only the 9 returns the 9 itself.
			if (Hart [pointer].CValue == 9) {
				pointer = findLargestCard (1);
			}
			
		}
		else if(mCol==2)
		{
			pointer = findSmalestCard (2);
			if (Dimond [pointer].CValue == 9) {
				pointer = findLargestCard (2);
			}
			
		}
		else if(mCol==3)
		{
			pointer = findSmalestCard (3);
			if (Clube [pointer].CValue == 9) {
				pointer = findLargestCard (3);
			}
			
		}
		else if(mCol==4)
		{
			pointer = findSmalestCard (4);
			if (Spade [pointer].CValue == 9) {
				pointer = findLargestCard (4);
			}
			
		}
		return pointer;
	}

	/// <summary>
	/// Chooses a follow card in color mCol from the cards already played, read through
	/// ScoreManeger.PlayedCard by seat. thr is the gTrough value: 2 compares against one earlier
	/// card, 3 against two and 4 against three. The comparison scans skip the 9, which is only
	/// chosen through MendiID or when findSmalestCard lands on it. Returns -1 when nothing matches,
	/// for a thr outside 2 to 4 or an unknown color, and TurnUpdate then falls back to
	/// findSmalestThanCard.
	/// </summary>
	int findLargerThanCard(int mCol,int thr){
		pointer = -1;
		// The seats are worked out even for thr 2, where only previousSeat is read.
		int leaderSeat = -1;
		int partnerSeat = -1;

		// The seat indices count back from the current player: previousSeat is the seat just
		// before, partnerSeat two before, leaderSeat three before, with -1 wrapped to 3. With
		// currentPlayerIndex 3 that gives previousSeat 2, partnerSeat 1, leaderSeat 0; with 1 it
		// gives previousSeat 0, partnerSeat 3, leaderSeat 2.
		int previousSeat = Othere.GetComponent<GameManeger> ().currentPlayerIndex - 1;
		int twoBefore = Othere.GetComponent<GameManeger> ().currentPlayerIndex - 2;
		if(twoBefore==-1){
			partnerSeat = 3;
		}else{
			partnerSeat = twoBefore;
		}

		// leaderSeat is one seat before partnerSeat with the same -1 to 3 wrap, so a partnerSeat
		// of 0 gives leaderSeat 3.
		leaderSeat = partnerSeat - 1;
		if (leaderSeat == -1) {
			leaderSeat = 3;
		}
		// Every thr branch reads the card from the seat just before, so it is fetched once up
		// front.
		Card previousCard = Othere.GetComponent<ScoreManeger> ().PlayedCard (previousSeat);

		if(mCol==1)
		{
			// For thr 2 only one earlier card is compared: the lowest non-9 card above
			// previousCard.CValue is chosen. Example: Hart values 3, 9, 11, 12 against 8 skip the
			// 3 and the 9 and return index 2 for the 11.
			if (thr == 2) {
				
				for (int i = 0; i < Hart.Count; i++) {
					// Logs each candidate value as it is scanned.
					Debug.Log (Hart [i].CValue.ToString ());

					// The first card that beats previousCard and is not a 9 seeds pointer; later
					// ones replace it only when lower.
					if (pointer == -1) {
						if (Hart [i].CValue > previousCard.CValue) {
							if (Hart [i].CValue != 9) {
								pointer = i;
							}
						}
					} else {
						if (Hart [i].CValue > previousCard.CValue) {
							if (Hart [i].CValue < Hart [pointer].CValue) {
								if (Hart [i].CValue != 9) {
									pointer = i;
								}
							}
						}
					}


				}
			}else if(thr==3){
				


				// With thr 3 the partner seat is two back, and its card decides whether this seat
				// tries to beat anything.
				Card partnerCard = Othere.GetComponent<ScoreManeger> ().PlayedCard (partnerSeat);
				// The partner's card is higher than the one just played, so no beating card is
				// sought.
				if (partnerCard.CValue > previousCard.CValue) {
					if (Othere.GetComponent<ScoreManeger> ().isTramp == false) {
						// Without isTramp, a partner card of value 13 is answered with the 9 when
						// one is held; otherwise the smallest Hart card is played.
						if (partnerCard.CValue == 13 && MendiFinder (1) == true) {
							pointer = MendiID (1);
						} else {
							pointer = findSmalestCard (1);
						}
					} else {
						// With isTramp true the smallest card is played whatever the partner's
						// value.
						pointer = findSmalestCard (1);
					}
				} else {
					// The partner's card is not higher, so the lowest non-9 card beating
					// previousCard is sought, the same scan as for thr 2.
					for (int i = 0; i < Hart.Count; i++) {
						Debug.Log (Hart [i].CValue.ToString ());

						if (pointer == -1) {
							if (Hart [i].CValue > previousCard.CValue) {
								if (Hart [i].CValue != 9) {
									pointer = i;
								}
							}
						} else {
							if (Hart [i].CValue > previousCard.CValue) {
								if (Hart [i].CValue < Hart [pointer].CValue) {
									if (Hart [i].CValue != 9) {
										pointer = i;
									}
								}
							}
						}


					}
				}
			}else if(thr==4){
				// thr 4 reads all three earlier seats: previousSeat, partnerSeat and leaderSeat.
				Card partnerCard = Othere.GetComponent<ScoreManeger> ().PlayedCard (partnerSeat);
				Card leaderCard = Othere.GetComponent<ScoreManeger> ().PlayedCard (leaderSeat);
				// In fourth position, when the partner's card is highest of the three, the 9 is played
				// if held, otherwise the smallest card.
				if (partnerCard.CValue > previousCard.CValue) {
					if (partnerCard.CValue > leaderCard.CValue) {
						if (MendiFinder (1) == true) {
							pointer = MendiID (1);
						} else {
							pointer = findSmalestCard (1);
						}

					} else {
						// The leader's card is at least the partner's here. If it is below 7 and a
						// 9 is held, the 9 is played; otherwise the lowest non-9 card above the
						// leader's value, e.g. leader 10 with Hart 8, 11, 13 gives the 11.
						if (leaderCard.CValue < 7 && MendiFinder (1) == true) {
							pointer = MendiID (1);
						} else {
							for (int i = 0; i < Hart.Count; i++) {
								if (pointer == -1) {
									// Unlike the other scans, this one compares against
									// leaderCard, not previousCard.
									if (Hart [i].CValue > leaderCard.CValue) {
										if (Hart [i].CValue != 9) {
											pointer = i;
										}
									}
								} else {
									if (Hart [i].CValue > leaderCard.CValue) {
										if (Hart [i].CValue < Hart [pointer].CValue) {
											if (Hart [i].CValue != 9) {
												pointer = i;
											}
										}
									}
								}
							}
						}
					}
				} else {
					// The partner's card is not above previousCard, so the lowest non-9 card
					// beating previousCard is chosen and leaderCard is not consulted.
					for (int i = 0; i < Hart.Count; i++) {
						Debug.Log (Hart [i].CValue.ToString ());

						if (pointer == -1) {
							if (Hart [i].CValue > previousCard.CValue) {
								if (Hart [i].CValue != 9) {
									pointer = i;
								}
							}
						} else {
							if (Hart [i].CValue > previousCard.CValue) {
								if (Hart [i].CValue < Hart [pointer].CValue) {
									if (Hart [i].CValue != 9) {
										pointer = i;
									}
								}
							}
						}


					}
				}
			}
			// Logs the chosen value, skipped when pointer is still -1 because that index would be
			// out of range.
			if(pointer!=-1){
				Debug.Log (Hart [pointer].CValue.ToString ());
			}
		}
		else if(mCol==2)
		{
			// Dimond version of the same rules; thr 2 beats the previous card with the lowest
			// non-9 Dimond card.
			if (thr == 2) {
				
				for (int i = 0; i < Dimond.Count; i++) {
					Debug.Log (Dimond [i].CValue.ToString ());

					if (pointer == -1) {
						if (Dimond [i].CValue > previousCard.CValue) {
							if (Dimond [i].CValue != 9) {
								pointer = i;
							}
						}
					} else {
						if (Dimond [i].CValue > previousCard.CValue) {
							if (Dimond [i].CValue < Dimond [pointer].CValue) {
								if (Dimond [i].CValue != 9) {
									pointer = i;
								}
							}
						}
					}


				}
			}else if(thr==3){
				
				// Dimond with thr 3: the partner's card against the previous card decides between
				// a low card and a beating one.
				Card partnerCard = Othere.GetComponent<ScoreManeger> ().PlayedCard (partnerSeat);
				if (partnerCard.CValue > previousCard.CValue) {
					if (Othere.GetComponent<ScoreManeger> ().isTramp == false) {
						// A partner card of 13 with isTramp false brings out the Dimond 9 when one
						// is held.
						if (partnerCard.CValue == 13 && MendiFinder (2) == true) {
							pointer = MendiID (2);
						} else {
							pointer = findSmalestCard (2);
						}
					} else {
						pointer = findSmalestCard (2);
					}
				} else {
					for (int i = 0; i < Dimond.Count; i++) {
						Debug.Log (Dimond [i].CValue.ToString ());

						if (pointer == -1) {
							if (Dimond [i].CValue > previousCard.CValue) {
								if (Dimond [i].CValue != 9) {
									pointer = i;
								}
							}
						} else {
							if (Dimond [i].CValue > previousCard.CValue) {
								if (Dimond [i].CValue < Dimond [pointer].CValue) {
									if (Dimond [i].CValue != 9) {
										pointer = i;
									}
								}
							}
						}


					}
				}
			}else if(thr==4){
				Card partnerCard = Othere.GetComponent<ScoreManeger> ().PlayedCard (partnerSeat);
				Card leaderCard = Othere.GetComponent<ScoreManeger> ().PlayedCard (leaderSeat);
				// Dimond with thr 4: the same three-way comparison as for Hart.
				if (partnerCard.CValue > previousCard.CValue) {
					if (partnerCard.CValue > leaderCard.CValue) {
						if (MendiFinder (2) == true) {
							pointer = MendiID (2);
						} else {
							pointer = findSmalestCard (2);
						}

					} else {
						// A leader card below 7 and a Dimond 9 held means the 9 is played.
						if (leaderCard.CValue < 7 && MendiFinder (2) == true) {
							pointer = MendiID (2);
						} else {
							for (int i = 0; i < Dimond.Count; i++) {
								if (pointer == -1) {
									if (Dimond [i].CValue > leaderCard.CValue) {
										if (Dimond [i].CValue != 9) {
											pointer = i;
										}
									}
								} else {
									if (Dimond [i].CValue > leaderCard.CValue) {
										if (Dimond [i].CValue < Dimond [pointer].CValue) {
											if (Dimond [i].CValue != 9) {
												pointer = i;
											}
										}
									}
								}
							}
						}
					}
				} else {
					// Partner not above previousCard: lowest non-9 Dimond card that beats it.
					for (int i = 0; i < Dimond.Count; i++) {
						Debug.Log (Dimond [i].CValue.ToString ());
						
						if (pointer == -1) {
							if (Dimond [i].CValue > previousCard.CValue) {
								if (Dimond [i].CValue != 9) {
									pointer = i;
								}
							}
						} else {
							if (Dimond [i].CValue > previousCard.CValue) {
								if (Dimond [i].CValue < Dimond [pointer].CValue) {
									if (Dimond [i].CValue != 9) {
										pointer = i;
									}
								}
							}
						}
					}
				}
			}
			// Logs the chosen Dimond value when one was found.
			if(pointer!=-1){
				Debug.Log (Dimond [pointer].CValue.ToString ());
			}
		}
		else if(mCol==3)
		{
			// Clube version; for thr 2 the lowest non-9 Clube card above previousCard is chosen.
			if (thr == 2) {
				
				for (int i = 0; i < Clube.Count; i++) {
					Debug.Log (Clube [i].CValue.ToString ());

					if (pointer == -1) {
						if (Clube [i].CValue > previousCard.CValue) {
							if (Clube [i].CValue != 9) {
								pointer = i;
							}
						}
					} else {
						if (Clube [i].CValue > previousCard.CValue) {
							if (Clube [i].CValue < Clube [pointer].CValue) {
								if (Clube [i].CValue != 9) {
									pointer = i;
								}
							}
						}
					}
				}
			}else if(thr==3){
			
				// Clube with thr 3: the smallest card, or the 9 after a partner 13 without
				// isTramp, when the partner's card is higher.
				Card partnerCard = Othere.GetComponent<ScoreManeger> ().PlayedCard (partnerSeat);
				if (partnerCard.CValue > previousCard.CValue) {
					if (Othere.GetComponent<ScoreManeger> ().isTramp == false) {
						if (partnerCard.CValue == 13 && MendiFinder (3) == true) {
							pointer = MendiID (3);
						} else {
							pointer = findSmalestCard (3);
						}
					} else {
						pointer = findSmalestCard (3);
					}
				} else {
					for (int i = 0; i < Clube.Count; i++) {
						Debug.Log (Clube [i].CValue.ToString ());

						if (pointer == -1) {
							if (Clube [i].CValue > previousCard.CValue) {
								if (Clube [i].CValue != 9) {
									pointer = i;
								}
							}
						} else {
							if (Clube [i].CValue > previousCard.CValue) {
								if (Clube [i].CValue < Clube [pointer].CValue) {
									if (Clube [i].CValue != 9) {
										pointer = i;
									}
								}
							}
						}
					}
				}
			}else if(thr==4){
				Card partnerCard = Othere.GetComponent<ScoreManeger> ().PlayedCard (partnerSeat);
				Card leaderCard = Othere.GetComponent<ScoreManeger> ().PlayedCard (leaderSeat);
				// Clube with thr 4, following the Hart rules.
				if (partnerCard.CValue > previousCard.CValue) {
					if (partnerCard.CValue > leaderCard.CValue) {
						if (MendiFinder (3) == true) {
							pointer = MendiID (3);
						} else {
							pointer = findSmalestCard (3);
						}

					} else {
						// A leader card below 7 and a Clube 9 held means the 9 is played;
						// otherwise the lowest non-9 card above the leader.
						if (leaderCard.CValue < 7 && MendiFinder (3) == true) {
							pointer = MendiID (3);
						} else {
							for (int i = 0; i < Clube.Count; i++) {
								if (pointer == -1) {
									if (Clube [i].CValue > leaderCard.CValue) {
										if (Clube [i].CValue != 9) {
											pointer = i;
										}
									}
								} else {
									if (Clube [i].CValue > leaderCard.CValue) {
										if (Clube [i].CValue < Clube [pointer].CValue) {
											if (Clube [i].CValue != 9) {
												pointer = i;
											}
										}
									}
								}
							}
						}
					}
				} else {
					// Partner not above previousCard: lowest non-9 Clube card that beats it.
					for (int i = 0; i < Clube.Count; i++) {
						Debug.Log (Clube [i].CValue.ToString ());
				
						if (pointer == -1) {
							if (Clube [i].CValue > previousCard.CValue) {
								if (Clube [i].CValue != 9) {
									pointer = i;
								}
							}
						} else {
							if (Clube [i].CValue > previousCard.CValue) {
								if (Clube [i].CValue < Clube [pointer].CValue) {
									if (Clube [i].CValue != 9) {
										pointer = i;
									}
								}
							}
						}
					}
				}
			}
			if(pointer!=-1){
				Debug.Log (Clube [pointer].CValue.ToString ());
			}
		}
		else if(mCol==4)
		{
			// Spade version; for thr 2 the lowest non-9 Spade card above previousCard is chosen.
			if (thr == 2) {
			
				for (int i = 0; i < Spade.Count; i++) {
					Debug.Log (Spade [i].CValue.ToString ());

					if (pointer == -1) {
						if (Spade [i].CValue > previousCard.CValue) {
							if (Spade [i].CValue != 9) {
								pointer = i;
							}
						}
					} else {
						if (Spade [i].CValue > previousCard.CValue) {
							if (Spade [i].CValue < Spade [pointer].CValue) {
								if (Spade [i].CValue != 9) {
									pointer = i;
								}
							}
						}
					}
				}
			}else if(thr==3){
				
				// Spade with thr 3, following the Hart rules.
				Card partnerCard = Othere.GetComponent<ScoreManeger> ().PlayedCard (partnerSeat);
				if (partnerCard.CValue > previousCard.CValue) {
					if (Othere.GetComponent<ScoreManeger> ().isTramp == false) {
						if (partnerCard.CValue == 13 && MendiFinder (4) == true) {
							pointer = MendiID (4);
						} else {
							pointer = findSmalestCard (4);
						}
					} else {
						pointer = findSmalestCard (4);
					}
				}else{
					for (int i = 0; i < Spade.Count; i++) {
						Debug.Log (Spade [i].CValue.ToString ());

						if (pointer == -1) {
							if (Spade [i].CValue > previousCard.CValue) {
								if (Spade [i].CValue != 9) {
									pointer = i;
								}
							}
						} else {
							if (Spade [i].CValue > previousCard.CValue) {
								if (Spade [i].CValue < Spade [pointer].CValue) {
									if (Spade [i].CValue != 9) {
										pointer = i;
									}
								}
							}
						}
					}
				}
			}else if(thr==4){
				Card partnerCard = Othere.GetComponent<ScoreManeger> ().PlayedCard (partnerSeat);
				Card leaderCard = Othere.GetComponent<ScoreManeger> ().PlayedCard (leaderSeat);
				// Spade with thr 4, following the Hart rules.
				if (partnerCard.CValue > previousCard.CValue) {
					if (partnerCard.CValue > leaderCard.CValue) {
						if (MendiFinder (4) == true) {
							pointer = MendiID (4);
						} else {
							pointer = findSmalestCard (4);
						}

					} else {
						// A leader card below 7 and a Spade 9 held means the 9 is played;
						// otherwise the lowest non-9 card above the leader.
						if (leaderCard.CValue < 7 && MendiFinder (4) == true) {
							pointer = MendiID (4);
						} else {
							for (int i = 0; i < Spade.Count; i++) {
								if (pointer == -1) {
									if (Spade [i].CValue > leaderCard.CValue) {
										if (Spade [i].CValue != 9) {
											pointer = i;
										}
									}
								} else {
									if (Spade [i].CValue > leaderCard.CValue) {
										if (Spade [i].CValue < Spade [pointer].CValue) {
											if (Spade [i].CValue != 9) {
												pointer = i;
											}
										}
									}
								}
							}
						}
					}
				} else {
					// Partner not above previousCard: lowest non-9 Spade card that beats it.
					for (int i = 0; i < Spade.Count; i++) {
						Debug.Log (Spade [i].CValue.ToString ());
				
						if (pointer == -1) {
							if (Spade [i].CValue > previousCard.CValue) {
								if (Spade [i].CValue != 9) {
									pointer = i;
								}
							}
						} else {
							if (Spade [i].CValue > previousCard.CValue) {
								if (Spade [i].CValue < Spade [pointer].CValue) {
									if (Spade [i].CValue != 9) {
										pointer = i;
									}
								}
							}
						}
					}
				}
			}
			if(pointer!=-1){
				Debug.Log (Spade [pointer].CValue.ToString ());
			}
		}
		// A branch that found nothing leaves pointer at -1, which TurnUpdate takes as the cue to
		// call findSmalestThanCard.
		return pointer;
	}

	/// <summary>
	/// Returns the index of a card with value 9 in color CCol, or -1 when there is none; the loop
	/// has no early exit, so with several 9s the last one is returned.
	/// </summary>
	int MendiID (int CCol){
		pointer = -1;
		if (CCol == 1) {
			for (int i = 0; i < Hart.Count; i++) {
				if (Hart [i].CValue == 9) {
					pointer = i;
				}
			}
		} else if (CCol == 2) {
			for (int i = 0; i < Dimond.Count; i++) {
				if (Dimond [i].CValue == 9) {
					pointer = i;
				}
			}
		} else if (CCol == 3) {
			for (int i = 0; i < Clube.Count; i++) {
				if (Clube [i].CValue == 9) {
					pointer = i;
				}
			}
		} else if (CCol == 4) {
			for (int i = 0; i < Spade.Count; i++) {
				if (Spade [i].CValue == 9) {
					pointer = i;
				}
			}
		}
		return pointer;
	}

	/// <summary>
	/// Reports whether color col's list holds any card of value 9, giving false for an empty list
	/// or an unknown color. Callers check it before MendiID so the index they read back is one
	/// MendiID actually found.
	/// </summary>
	bool MendiFinder(int col){
		bool ret = false;

		if (col == 1) {
			for (int i = 0; i < Hart.Count; i++) {
				if (Hart [i].CValue == 9) {
					ret = true;
				}
			}
		} else if (col == 2) {
			for (int i = 0; i < Dimond.Count; i++) {
				if (Dimond [i].CValue == 9) {
					ret = true;
				}
			}
		} else if (col == 3) {
			for (int i = 0; i < Clube.Count; i++) {
				if (Clube [i].CValue == 9) {
					ret = true;
				}
			}
		} else if (col == 4) {
			for (int i = 0; i < Spade.Count; i++) {
				if (Spade [i].CValue == 9) {
					ret = true;
				}
			}
		}

		return ret;

	}

	/// <summary>
	/// Returns the color with the most cards, preferring the later color on equal counts. Example:
	/// Hart 4, Dimond 2, Clube 4, Spade 3 give 3, because Hart does not strictly beat Clube; four
	/// equal counts give 4.
	/// </summary>
	int findLargColor(){
		int a =0;
		if(Hart.Count> Dimond.Count){
			if(Hart.Count> Clube.Count){
				if (Hart.Count > Spade.Count) {
					a = 1;
				} else {
					a = 4;
				}
			}else{
				if(Clube.Count> Spade.Count){
					a = 3;
				}else{
					a = 4;
				}
			}
		}else if(Dimond.Count>Clube.Count){
			// Reached with Hart no higher than Dimond and Dimond above Clube, so Dimond only has
			// to beat Spade.
			if(Dimond.Count>Spade.Count){
				a = 2;
			}else{
				a = 4;
			}
		}else{
			if(Clube.Count>Spade.Count){
				a = 3;
			}else{
				a = 4;
			}
		}

		// An empty hand also ends in the final else chain, so some color number is always
		// returned.
		return a;
	}

	/// <summary>
	/// Finds a color other than Acol to play from in place of Acol's 9, returning 0 when no
	/// candidate qualifies. p, q and r record whether each of the other three colors holds a 9;
	/// colors with a 9 are left out, and among the rest the color with the fewest cards is taken.
	/// An empty color is never returned. When two of the three hold a 9, the remaining color is
	/// returned if non-empty, without checking it for a 9 itself.
	/// </summary>
	int findOthereColor(int Acol){
		int a = 0;
		if (Acol == 1) {
			// For Acol 1 the flags cover Dimond (p), Clube (q) and Spade (r).
			bool p = MendiFinder (2);
			bool q = MendiFinder (3);
			bool r = MendiFinder (4);
			// No other color holds a 9, so the three are compared by count among those that are
			// non-empty.
			if (p == false && q == false && r == false) {
				// Example: Dimond 3, Clube 1, Spade 2 returns 3, since 3 is not below 1 and then 1
				// is below 2.
				if (Dimond.Count != 0 && Clube.Count != 0 && Spade.Count != 0) {
					if (Dimond.Count < Clube.Count) {
						if (Dimond.Count < Spade.Count) {
							a = 2;
						} else {
							a = 4;
						}
					} else {
						if (Clube.Count < Spade.Count) {
							a = 3;
						} else {
							a = 4;
						}
					}
				}
				else if(Dimond.Count==0){
					if (Clube.Count != 0 && Spade.Count != 0) {
						if (Clube.Count < Spade.Count) {
							a = 3;
						} else {
							a = 4;
						}
					} else if (Clube.Count!=0) {
						a = 3;
					} else if (Spade.Count!=0) {
						a = 4;
					}
				}else if(Clube.Count==0){
					if (Dimond.Count != 0 && Spade.Count != 0) {
						if (Dimond.Count < Spade.Count) {
							a = 2;
						} else {
							a = 4;
						}
					} else if (Dimond.Count!=0) {
						a = 2;
					} else if (Spade.Count!=0) {
						a = 4;
					}
				}else if(Spade.Count==0){
					// With Spade empty, a tie between Clube and Dimond goes to Dimond, because the
					// test is Clube strictly below Dimond.
					if (Clube.Count != 0 && Dimond.Count != 0) {
						if (Clube.Count < Dimond.Count) {
							a = 3;
						} else {
							a = 2;
						}
					} else if (Clube.Count != 0) {
						a = 3;
					} else if (Dimond.Count != 0) {
						a = 2;
					}
				}
			}else if(p==true){
				// Only Dimond holds a 9, so Clube and Spade are compared.
				if (q == false && r == false) {
					if (Clube.Count != 0 && Spade.Count != 0) {
						if (Clube.Count < Spade.Count) {
							a = 3;
						} else {
							a = 4;
						}
					} else if (Clube.Count!=0) {
						a = 3;
					} else if (Spade.Count!=0) {
						a = 4;
					}
				} else if (q == true) {
						// Dimond and Clube both hold a 9, so Spade is the only candidate, taken
						// whether or not it holds one.
						if (Spade.Count != 0) {
							a = 4;
						}
				}else if (r == true) {
					// Dimond and Spade hold a 9 but Clube does not, so Clube is the candidate.
					if (Clube.Count != 0) {
						a = 3;
					}
				}
			}else if (q == true) {
				// Dimond has no 9 but Clube does, so Dimond and Spade are compared; e.g. Dimond 2
				// and Spade 1 give 4, since 2 is not below 1.
				if (p == false && r == false) {
					if (Dimond.Count != 0 && Spade.Count != 0) {
						if (Dimond.Count < Spade.Count) {
							a = 2;
						} else {
							a = 4;
						}
					} else if (Dimond.Count!=0) {
						a = 2;
					} else if (Spade.Count!=0) {
						a = 4;
					}
				} else if (p == true) {
					if (Spade.Count != 0) {
						a = 4;
					}
				}else if (r == true) {
					if (Dimond.Count != 0) {
						a = 2;
					}
				}
			}else if (r == true) {
				if (p == false && q == false) {
					if (Dimond.Count != 0 && Clube.Count != 0) {
						if (Dimond.Count < Clube.Count) {
							a = 2;
						} else {
							a = 3;
						}
					} else if (Dimond.Count!=0) {
						a = 2;
					} else if (Clube.Count!=0) {
						a = 3;
					}
				} else if (p == true) {
					if (Clube.Count != 0) {
						a = 3;
					}
				}else if (q == true) {
					if (Dimond.Count != 0) {
						a = 2;
					}
				}
			}
		} else if (Acol == 2) {
			// For Acol 2 the flags cover Hart (p), Clube (q) and Spade (r), and the branches
			// follow the Acol 1 layout with Hart in Dimond's place.
			bool p = MendiFinder (1);
			bool q = MendiFinder (3);
			bool r = MendiFinder (4);
			if (p == false && q == false && r == false) {
				if (Hart.Count != 0 && Clube.Count != 0 && Spade.Count != 0) {
					if (Hart.Count < Clube.Count) {
						if (Hart.Count < Spade.Count) {
							a = 1;
						} else {
							a = 4;
						}
					} else {
						if (Clube.Count < Spade.Count) {
							a = 3;
						} else {
							a = 4;
						}
					}
				}
				else if(Hart.Count==0){
					if (Clube.Count != 0 && Spade.Count != 0) {
						if (Clube.Count < Spade.Count) {
							a = 3;
						} else {
							a = 4;
						}
					} else if (Clube.Count!=0) {
						a = 3;
					} else if (Spade.Count!=0) {
						a = 4;
					}
				}else if(Clube.Count==0){
					if (Hart.Count != 0 && Spade.Count != 0) {
						if (Hart.Count < Spade.Count) {
							a = 1;
						} else {
							a = 4;
						}
					} else if (Hart.Count!=0) {
						a = 1;
					} else if (Spade.Count!=0) {
						a = 4;
					}
				}else if(Spade.Count==0){
					if (Clube.Count != 0 && Hart.Count != 0) {
						if (Clube.Count < Hart.Count) {
							a = 3;
						} else {
							a = 1;
						}
					} else if (Clube.Count != 0) {
						a = 3;
					} else if (Hart.Count != 0) {
						a = 1;
					}
				}
			}else if(p==true){
				if (q == false && r == false) {
					if (Clube.Count != 0 && Spade.Count != 0) {
						if (Clube.Count < Spade.Count) {
							a = 3;
						} else {
							a = 4;
						}
					} else if (Clube.Count!=0) {
						a = 3;
					} else if (Spade.Count!=0) {
						a = 4;
					}
				} else if (q == true) {
					if (Spade.Count != 0) {
						a = 4;
					}
				}else if (r == true) {
					if (Clube.Count != 0) {
						a = 3;
					}
				}
			}else if (q == true) {
				if (p == false && r == false) {
					if (Hart.Count != 0 && Spade.Count != 0) {
						if (Hart.Count < Spade.Count) {
							a = 1;
						} else {
							a = 4;
						}
					} else if (Hart.Count!=0) {
						a = 1;
					} else if (Spade.Count!=0) {
						a = 4;
					}
				} else if (p == true) {
					if (Spade.Count != 0) {
						a = 4;
					}
				}else if (r == true) {
					if (Hart.Count != 0) {
						a = 1;
					}
				}
			}else if (r == true) {
				if (p == false && q == false) {
					if (Hart.Count != 0 && Clube.Count != 0) {
						if (Hart.Count < Clube.Count) {
							a = 1;
						} else {
							a = 3;
						}
					} else if (Hart.Count!=0) {
						a = 1;
					} else if (Clube.Count!=0) {
						a = 3;
					}
				} else if (p == true) {
					if (Clube.Count != 0) {
						a = 3;
					}
				}else if (q == true) {
					if (Hart.Count != 0) {
						a = 1;
					}
				}
			}
		} else if (Acol == 3) {
			// For Acol 3 the flags cover Hart (p), Dimond (q) and Spade (r).
			bool p = MendiFinder (1);
			bool q = MendiFinder (2);
			bool r = MendiFinder (4);
			if (p == false && q == false && r == false) {
				if (Hart.Count != 0 && Dimond.Count != 0 && Spade.Count != 0) {
					if (Hart.Count < Dimond.Count) {
						if (Hart.Count < Spade.Count) {
							a = 1;
						} else {
							a = 4;
						}
					} else {
						if (Dimond.Count < Spade.Count) {
							a = 2;
						} else {
							a = 4;
						}
					}
				}else if(Hart.Count==0){
					if (Dimond.Count != 0 && Spade.Count != 0) {
						if (Dimond.Count < Spade.Count) {
							a = 2;
						} else {
							a = 4;
						}
					} else if (Dimond.Count!=0) {
						a = 2;
					} else if (Spade.Count!=0) {
						a = 4;
					}
				}else if(Dimond.Count==0){
					if (Hart.Count != 0 && Spade.Count != 0) {
						if (Hart.Count < Spade.Count) {
							a = 1;
						} else {
							a = 4;
						}
					} else if (Hart.Count!=0) {
						a = 1;
					} else if (Spade.Count!=0) {
						a = 4;
					}
				}else if(Spade.Count==0){
					if (Dimond.Count != 0 && Hart.Count != 0) {
						if (Dimond.Count < Hart.Count) {
							a = 2;
						} else {
							a = 1;
						}
					} else if (Dimond.Count!=0) {
						a = 2;
					} else if (Hart.Count!=0) {
						a = 1;
					}
				}
			}else if(p==true){
				if (q == false && r == false) {
					if (Dimond.Count != 0 && Spade.Count != 0) {
						if (Dimond.Count < Spade.Count) {
							a = 2;
						} else {
							a = 4;
						}
					} else if (Dimond.Count!=0) {
						a = 2;
					} else if (Spade.Count!=0) {
						a = 4;
					}
				} else if (q == true) {
					if (Spade.Count != 0) {
						a = 4;
					}
				}else if (r == true) {
					if (Dimond.Count != 0) {
						a = 2;
					}
				}
			}else if (q == true) {
				if (p == false && r == false) {
					if (Hart.Count != 0 && Spade.Count != 0) {
						if (Hart.Count < Spade.Count) {
							a = 1;
						} else {
							a = 4;
						}
					} else if (Hart.Count!=0) {
						a = 1;
					} else if (Spade.Count!=0) {
						a = 4;
					}
				} else if (p == true) {
					if (Spade.Count != 0) {
						a = 4;
					}
				}else if (r == true) {
					if (Hart.Count != 0) {
						a = 1;
					}
				}
			}else if (r == true) {
				if (p == false && q == false) {
					if (Hart.Count != 0 && Dimond.Count != 0) {
						if (Hart.Count < Dimond.Count) {
							a = 1;
						} else {
							a = 2;
						}
					} else if (Hart.Count!=0) {
						a = 1;
					} else if (Dimond.Count!=0) {
						a = 2;
					}
				} else if (p == true) {		
					if (Dimond.Count != 0) {
						a = 2;
					}
				}else if (q == true) {
					if (Hart.Count != 0) {
						a = 1;
					}
				}
			}
		} else if (Acol == 4) {
			// For Acol 4 the flags cover Hart (p), Dimond (q) and Clube (r).
			bool p = MendiFinder (1);
			bool q = MendiFinder (2);
			bool r = MendiFinder (3);
			if (p == false && q == false && r == false) {
				if (Hart.Count != 0 && Dimond.Count != 0 && Clube.Count != 0) {
					if (Hart.Count < Dimond.Count) {
						if (Hart.Count < Clube.Count) {
							a = 1;
						} else {
							a = 3;
						}
					} else {
						if (Dimond.Count < Clube.Count) {
							a = 2;
						} else {
							a = 3;
						}
					}
				}else if(Hart.Count==0){
					if (Dimond.Count != 0 && Clube.Count != 0) {
						if (Dimond.Count < Clube.Count) {
							a = 2;
						} else {
							a = 3;
						}
					} else if (Dimond.Count!=0) {
						a = 2;
					} else if (Clube.Count!=0) {
						a = 3;
					}
				}else if(Dimond.Count==0){
					if (Hart.Count != 0 && Clube.Count != 0) {
						if (Hart.Count < Clube.Count) {
							a = 1;
						} else {
							a = 3;
						}
					} else if (Hart.Count!=0) {
						a = 1;
					} else if (Clube.Count!=0) {
						a = 3;
					}
				}else if(Clube.Count==0){
					if (Dimond.Count != 0 && Hart.Count != 0) {
						if (Dimond.Count < Hart.Count) {
							a = 2;
						} else {
							a = 1;
						}
					} else if (Dimond.Count!=0) {
						a = 2;
					} else if (Hart.Count!=0) {
						a = 1;
					}
				}
			}else if(p==true){
				if (q == false && r == false) {
					if (Dimond.Count != 0 && Clube.Count != 0) {
						if (Dimond.Count < Clube.Count) {
							a = 2;
						} else {
							a = 3;
						}
					} else if (Dimond.Count!=0) {
						a = 2;
					} else if (Clube.Count!=0) {
						a = 3;
					}
				} else if (q == true) {
					if (Clube.Count != 0) {
						a = 3;
					}
				}else if (r == true) {
					if (Dimond.Count != 0) {
						a = 2;
					}
				}
			}else if (q == true) {
				if (p == false && r == false) {
					if (Hart.Count != 0 && Clube.Count != 0) {
						if (Hart.Count < Clube.Count) {
							a = 1;
						} else {
							a = 3;
						}
					} else if (Hart.Count!=0) {
						a = 1;
					} else if (Clube.Count!=0) {
						a = 3;
					}
				} else if (p == true) {
					if (Clube.Count != 0) {
						a = 3;
					}
				}else if (r == true) {
					if (Hart.Count != 0) {
						a = 1;
					}
				}
			}else if (r == true) {
				if (p == false && q == false) {
					if (Hart.Count != 0 && Dimond.Count != 0) {
						if (Hart.Count < Dimond.Count) {
							a = 1;
						} else {
							a = 2;
						}
					} else if (Hart.Count!=0) {
						a = 1;
					} else if (Dimond.Count!=0) {
						a = 2;
					}
				} else if (p == true) {		
					if (Dimond.Count != 0) {
						a = 2;
					}
				}else if (q == true) {
					if (Hart.Count != 0) {
						a = 1;
					}
				}
			}
		}
		// An Acol outside 1 to 4 also returns 0, leading TurnUpdate to play the original card.
		return a;
	}

	/// <summary>
	/// Sets isAvalable to whether the list for ColorP has any card; for a ColorP outside 1 to 4 it
	/// leaves isAvalable as it was.
	/// </summary>
	void CheckColor(int ColorP)
	{
		if (ColorP == 1) {
			if (Hart.Count == 0) {
				isAvalable = false;
			} else {
				isAvalable = true;
			}
		} else if (ColorP == 2) {
			if (Dimond.Count == 0) {
				isAvalable = false;
			} else {
				isAvalable = true;
			}
		} else if (ColorP == 3) {
			if (Clube.Count == 0) {
				isAvalable = false;
			} else {
				isAvalable = true;
			}
		} else if (ColorP == 4) {
			if (Spade.Count == 0) {
				isAvalable = false;
			} else {
				isAvalable = true;
			}
		}

	}
}
