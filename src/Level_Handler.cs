/*
 * Shows one mission group and one level object inside it, chosen by the "SelectMission" and
 * "SelectLevel" values that earlier screens save in PlayerPrefs. Start clears IsInstantiated and
 * calls Handle_Missions. Handle_Missions shows the matching entry of Mission, hides the other
 * three and passes control to the level handler for that mission. Each of the four level handlers
 * reads "SelectLevel" and, for values 1 to 8, shows that index of its own Level_Mission array and
 * hides every other index below TotalLevels. A mission value outside 1 to 4 hides all four mission
 * groups, while a level value outside 1 to 8 leaves the level objects untouched.
 */
using UnityEngine;

[System.Serializable]
public class Level_Handler : MonoBehaviour {
	/// <summary>
	/// Mission groups indexed by mission number minus one; Handle_Missions reads indices 0 to 3, so
	/// this array needs at least four entries.
	/// </summary>
	public GameObject[] Mission;
	/// <summary>
	/// Level objects for mission 1, indexed by level minus one; the level loop touches indices 0 to
	/// TotalLevels-1, so the array must hold at least TotalLevels entries.
	/// </summary>
	public GameObject[] Level_Mission_01;
	/// <summary>
	/// Same layout as Level_Mission_01, used only by Handle_Level02.
	/// </summary>
	public GameObject[] Level_Mission_02;
	/// <summary>
	/// Same layout as Level_Mission_01, used only by Handle_Level03.
	/// </summary>
	public GameObject[] Level_Mission_03;
	/// <summary>
	/// Same layout as Level_Mission_01, used only by Handle_Level04.
	/// </summary>
	public GameObject[] Level_Mission_04;
	/// <summary>
	/// Each level handler runs its loop only while this is false; Start sets it to false and every
	/// loop writes false again afterwards, so the loop runs on each call.
	/// </summary>
	public bool IsInstantiated ;
	/// <summary>
	/// Upper bound of every level loop; the branches accept levels 1 to 8 whatever this value is.
	/// </summary>
	public int TotalLevels;
	private int level;
	/// <summary>
	/// Sets the default of 8; because TotalLevels is a public serialized field, a value saved on
	/// the component in the scene replaces it when Unity loads the object.
	/// </summary>
	public Level_Handler () {
		TotalLevels=8;
	}
	/// <summary>
	/// Clears the flag before Handle_Missions so that the guard in the chosen level handler passes.
	/// </summary>
	public virtual void Start () {
		IsInstantiated=false;
		Handle_Missions();
	}
	public virtual void Handle_Missions () {
		// Each mission 1 to 4 takes exactly one of the two branches, so every Mission entry ends
		// either on or off. Example: with SelectMission 3, entries 0, 1 and 3 are hidden, entry 2
		// is shown and Handle_Level03 runs.
		for(int mission=1; mission<5; mission++){
				// PlayerPrefs.GetInt returns 0 for a missing key, which matches no mission, so
				// then all four groups are hidden and no level handler runs.
				if(PlayerPrefs.GetInt("SelectMission")==mission){

						Mission[mission-1].SetActive(true);
						// The mission number picks which level array is processed; at most one
						// handler runs per call because only one mission matches.
						if(mission==1){
							Handle_Level01();
						}
						else if(mission==2){
							Handle_Level02();
						} 
						else if(mission==3){
							Handle_Level03();
						}
						else if(mission==4){
							Handle_Level04();
						}


				}

				else Mission[mission-1].SetActive(false);

		}
	}

	/// <summary>
	/// Picks the visible level object within mission 1 from the "SelectLevel" preference.
	/// </summary>
	public virtual void Handle_Level01 () {
		// Read once to pick a branch; the eight branches for 1 to 8 run the same body, and any
		// other value, including 0 from a missing key, changes nothing.
		int selectedLevel = PlayerPrefs.GetInt("SelectLevel");
		if(selectedLevel==1){
			if(!IsInstantiated){
				// Shows only the object at SelectLevel-1 and hides the rest. Example: SelectLevel
				// 1 with TotalLevels 8 shows index 0 and hides indices 1 to 7.
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						// The index is read from the preference again rather than from level;
						// inside this branch the two are equal, so this is the same element as
						// level-1.
						Level_Mission_01[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_01[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}
		else if(selectedLevel==2){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_01[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_01[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}

		else if(selectedLevel==3){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_01[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_01[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}

		else if(selectedLevel==4){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						// Example: with SelectLevel 4, iterations 1 to 3 hide indices 0 to 2,
						// iteration 4 shows index 3, and iterations 5 to 8 hide indices 4 to 7.
						Level_Mission_01[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_01[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}

		else if(selectedLevel==5){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_01[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_01[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}
		else if(selectedLevel==6){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_01[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_01[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}

		else if(selectedLevel==7){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_01[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_01[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}
		else if(selectedLevel==8){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						// With SelectLevel 8 the last iteration shows index 7, so the array needs
						// all eight entries even for the top level.
						Level_Mission_01[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_01[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}
	}
	/// <summary>
	/// Same selection as Handle_Level01, applied to Level_Mission_02 when mission 2 is chosen.
	/// </summary>
	public virtual void Handle_Level02 () {
		int selectedLevel = PlayerPrefs.GetInt("SelectLevel");
		if(selectedLevel==1){
			if(!IsInstantiated){
				// Each iteration touches one element, so every index up to TotalLevels-1 is
				// visited; an array shorter than TotalLevels throws IndexOutOfRangeException once
				// the loop passes its end.
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_02[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_02[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}
		else if(selectedLevel==2){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_02[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_02[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}

		else if(selectedLevel==3){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_02[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_02[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}

		else if(selectedLevel==4){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_02[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_02[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}

		else if(selectedLevel==5){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_02[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_02[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}
		else if(selectedLevel==6){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						// Example: SelectLevel 6 shows Level_Mission_02[5] and hides the other
						// indices below TotalLevels.
						Level_Mission_02[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_02[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}

		else if(selectedLevel==7){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_02[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_02[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}
		else if(selectedLevel==8){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_02[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_02[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}
	}
	/// <summary>
	/// Same selection as Handle_Level01, applied to Level_Mission_03 when mission 3 is chosen.
	/// </summary>
	public virtual void Handle_Level03 () {
		int selectedLevel = PlayerPrefs.GetInt("SelectLevel");
		if(selectedLevel==1){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_03[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_03[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}
		else if(selectedLevel==2){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_03[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_03[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}

		else if(selectedLevel==3){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_03[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_03[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}

		else if(selectedLevel==4){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_03[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_03[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}
		else if(selectedLevel==5){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						// Example: SelectLevel 5 shows Level_Mission_03[4] and hides the other
						// seven when TotalLevels is 8.
						Level_Mission_03[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_03[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}
		else if(selectedLevel==6){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_03[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_03[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}

		else if(selectedLevel==7){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_03[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_03[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}
		else if(selectedLevel==8){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_03[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_03[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}
	}
	/// <summary>
	/// Same selection as Handle_Level01, applied to Level_Mission_04; it is reached only when
	/// SelectMission is 4.
	/// </summary>
	public virtual void Handle_Level04 () {
		int selectedLevel = PlayerPrefs.GetInt("SelectLevel");
		if(selectedLevel==1){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_04[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_04[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}
		else if(selectedLevel==2){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_04[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_04[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}

		else if(selectedLevel==3){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_04[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_04[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}

		else if(selectedLevel==4){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_04[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_04[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}

		else if(selectedLevel==5){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_04[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_04[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}
		else if(selectedLevel==6){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_04[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_04[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}

		else if(selectedLevel==7){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						Level_Mission_04[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_04[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}
		else if(selectedLevel==8){
			if(!IsInstantiated){
				for(level=1; level<= TotalLevels; level++){
					if(PlayerPrefs.GetInt("SelectLevel")==level){
						// Example: SelectLevel 8 with TotalLevels 8 hides indices 0 to 6 and shows
						// index 7.
						Level_Mission_04[(PlayerPrefs.GetInt("SelectLevel")-1)].SetActive(true);
					}
					else Level_Mission_04[level-1].SetActive(false);
				}
				IsInstantiated=false;
			}
		}
	}
}
