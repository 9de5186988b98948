/*
 * Tracks a staged road-building objective by polling, each frame, whether every tile in a group
 * has its MeshRenderer enabled; trigger scripts such as RollerScrip2 turn those renderers on.
 * Update checks five groups in a fixed order (L1G, L2G, R1G, R2G, then the three WL objects). When
 * one is complete, it disables that group's box colliders and shows or hides scene objects
 * according to the loaded level name. One-shot bool latches stop most of these branches from
 * repeating on later frames. Two-second coroutines switch vehicles through
 * GamePlayScript.CarChange, and a complete WL group starts a five-second countdown that sets
 * GameOver.
 */
using UnityEngine;
using System.Collections;

public class RoadObjectiveScript : MonoBehaviour 
{
    /// <summary>
    /// Car2, Car3 and Car4 are acted on as stages finish: Car2 is deactivated after the lane-2
    /// stage, Car3 is deactivated or gets Detection.TruckDone after the roller stages, and Car4
    /// gets TruckDone when the WL group is complete.
    /// </summary>
    public GameObject Car4;
    public GameObject Car3;
    public GameObject Car2;
	
    /// <summary>
    /// Green1, Green2 and GreenC are toggled on and off as stages advance; which one is active
    /// depends on the level name and on which latches are already set.
    /// </summary>
    public GameObject Green1;
    public GameObject Green2;
    public GameObject GreenC;
    public GameObject TipperSand;

    /// <summary>
    /// Latch for the L1G group; once true, the per-level branch for that group is skipped on every
    /// later frame.
    /// </summary>
    public bool Condition5Entered;
    /// <summary>
    /// Latch for the L2G group, set in the same step that starts DelayDTCC, so the dump-truck swap
    /// is scheduled once.
    /// </summary>
    public bool Condition7Entered;
    /// <summary>
    /// Latch for the R1G group in Level6 through Level12.
    /// </summary>
    public bool Condition7_2Entered;

    /// <summary>
    /// Latch for the R2G group; it is set only in the branches that start DelayRRCC.
    /// </summary>
    public bool Final_condition;
    /// <summary>
    /// Latch for the WL group; it guards the Car4 hand-off.
    /// </summary>
    public bool Final_condition2;
    /// <summary>
    /// Activated by several stage-completion branches, some of which have no latch and so set it on
    /// every frame while their group stays complete.
    /// </summary>
    public GameObject ParkingArea;
	/// <summary>
	/// Must carry a GamePlayScript component; both camera-change methods call it through
	/// GetComponent.
	/// </summary>
	public GameObject GP;
    public GameObject RoadPatchFinal;

    /// <summary>
    /// Parent objects whose children are looked up by name from the roller trigger scripts; Update
    /// also shows and hides them directly.
    /// </summary>
    public GameObject Lane1SmallGray;
    public GameObject WL1;
    public GameObject WL2;
    public GameObject WL3;

    /// <summary>
    /// Ten lane-1 tiles; the group counts as complete only when all ten MeshRenderers are enabled
    /// at once.
    /// </summary>
    public GameObject L1G1;
    public GameObject L1G2;
    public GameObject L1G3;
    public GameObject L1G4;
    public GameObject L1G5;
    public GameObject L1G6;
    public GameObject L1G7;
    public GameObject L1G8;
    public GameObject L1G9;
    public GameObject L1G10;


    public GameObject Lane2SmallGray;
    /// <summary>
    /// Ten lane-2 tiles, checked the same way as the L1G group.
    /// </summary>
    public GameObject L2G1;
    public GameObject L2G2;
    public GameObject L2G3;
    public GameObject L2G4;
    public GameObject L2G5;
    public GameObject L2G6;
    public GameObject L2G7;
    public GameObject L2G8;
    public GameObject L2G9;
    public GameObject L2G10;

    public GameObject Lane1RollerGray;
    /// <summary>
    /// Ten tiles checked by the third completion test; in Level5 its completion flags Car3.
    /// </summary>
    public GameObject R1G1;
    public GameObject R1G2;
    public GameObject R1G3;
    public GameObject R1G4;
    public GameObject R1G5;
    public GameObject R1G6;
    public GameObject R1G7;
    public GameObject R1G8;
    public GameObject R1G9;
    public GameObject R1G10;


	public GameObject Lane2RollerGray;
    /// <summary>
    /// Ten tiles checked by the fourth completion test, which reveals WL1 to WL3 in most levels.
    /// </summary>
    public GameObject R2G1;
    public GameObject R2G2;
    public GameObject R2G3;
    public GameObject R2G4;
    public GameObject R2G5;
    public GameObject R2G6;
    public GameObject R2G7;
    public GameObject R2G8;
    public GameObject R2G9;
    public GameObject R2G10;

    /// <summary>
    /// Set by DisplayFinalRoadPatch; once true, Update only hides the lane containers and WL
    /// objects and runs no completion checks.
    /// </summary>
    public bool GameOver;
    public bool SandDropCheck;
    /// <summary>
    /// Latches that make each camera-change method call CarChange at most once for this component's
    /// lifetime.
    /// </summary>
    public bool DumpTruckCamChangeBool;
    public bool RoadRollerCheck;
    public bool RoadRollerCamChangeBool;

    public bool PainterCheck;




    // Use this for initialization
	void Start () 
    {
	
	}

    /// <summary>
    /// After two seconds, sends SetGameOverWithCrash with argument 1 to the object tagged GamePlay.
    /// SendMessage invokes a method of that name on that object's components.
    /// </summary>
    IEnumerator GameOverFor5()
    {
        yield return new WaitForSeconds(2);
        GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash", 1);
    }

	
    /// <summary>
    /// Same two-second delayed SetGameOverWithCrash message as GameOverFor5.
    /// </summary>
    IEnumerator GameOverFor7()
    {
        yield return new WaitForSeconds(2);
        GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash", 1);
    }

	// Update is called once per frame
	void Update () 
    {
		// The end state is reapplied every frame, so these objects stay hidden even if something
		// else re-enables them.
		if(GameOver)
				{
			WL1.SetActive(false);
				WL2.SetActive(false);
				WL3.SetActive(false);
				Lane1SmallGray.SetActive(false);

				Lane2SmallGray.SetActive(false);
				Lane1RollerGray.SetActive(false);
			Lane2RollerGray.SetActive(false);
				}
			else{
        // The && chain stops at the first disabled renderer, so the lane is treated as done only
        // when all ten are on in the same frame.
        if(L1G1.transform.GetComponent<MeshRenderer>().enabled &&
            L1G2.transform.GetComponent<MeshRenderer>().enabled &&
            L1G3.transform.GetComponent<MeshRenderer>().enabled &&
            L1G4.transform.GetComponent<MeshRenderer>().enabled &&
            L1G5.transform.GetComponent<MeshRenderer>().enabled &&
            L1G6.transform.GetComponent<MeshRenderer>().enabled &&
            L1G7.transform.GetComponent<MeshRenderer>().enabled &&
            L1G8.transform.GetComponent<MeshRenderer>().enabled &&
            L1G9.transform.GetComponent<MeshRenderer>().enabled &&
            L1G10.transform.GetComponent<MeshRenderer>().enabled)

        {
            // These assignments are rewritten every frame while the lane stays complete. Disabling
            // the colliders ends trigger contacts on these tiles.
            L1G1.GetComponent<BoxCollider>().enabled = false;
            L1G2.GetComponent<BoxCollider>().enabled = false;
            L1G3.GetComponent<BoxCollider>().enabled = false;
            L1G4.GetComponent<BoxCollider>().enabled = false;
            L1G5.GetComponent<BoxCollider>().enabled = false;
            L1G6.GetComponent<BoxCollider>().enabled = false;
            L1G7.GetComponent<BoxCollider>().enabled = false;
            L1G8.GetComponent<BoxCollider>().enabled = false;
            L1G9.GetComponent<BoxCollider>().enabled = false;
            L1G10.GetComponent<BoxCollider>().enabled = false;
            // Shown once, before the level's stage-1 latch is set, so the branches below and later
            // stages can hide it for good.
            if (!Condition5Entered) Lane2SmallGray.SetActive(true);


            // In Level3, on the first complete frame, Lane2SmallGray is activated just above and
            // then deactivated here before the latch is set, so its net state that frame is
            // hidden.
            if (Application.loadedLevelName == "Level3")
            {
                if (!Condition5Entered)
                {
					Condition5Entered = true;
                    Lane2SmallGray.SetActive(false);
                    ParkingArea.SetActive(true);
                }
                
            }

            if (Application.loadedLevelName == "Level4")
            {
                if (!Condition5Entered)
                {
                    Green2.SetActive(true);
                    Condition5Entered = true;
                }
                
            }
            // In Level5, the first lane completing hides both green markers and both roller lanes
            // and opens the parking area in a single step.
            if (Application.loadedLevelName == "Level5")
            {
                if (!Condition5Entered)
                {
                    Lane2SmallGray.SetActive(false);
                    Green2.SetActive(false);

                    Green1.SetActive(false);
			
                    Condition5Entered = true;
                    print("TipperSand Animation Call");
                    ParkingArea.SetActive(true);

			Lane1RollerGray.SetActive(false);
				
			Lane2RollerGray.SetActive(false);
                }
            }

			// Level6 to Level13 and Level16 share the same step: swap Green1 for Green2. Level13
			// and Level16 do not appear in any later group's branches.
			if (Application.loadedLevelName == "Level6")
			{
				if (!Condition5Entered)
				{
					Green2.SetActive(true);
					Green1.SetActive(false);
					Condition5Entered = true;
                    
				}
				
			}

			if (Application.loadedLevelName == "Level7")
			{
				if (!Condition5Entered)
				{
					Green2.SetActive(true);
					Green1.SetActive(false);
					Condition5Entered = true;
				}
				
			}
			if (Application.loadedLevelName == "Level8")
			{
				if (!Condition5Entered)
				{
					Green2.SetActive(true);
					Green1.SetActive(false);
					Condition5Entered = true;
				}
				
			}
			if (Application.loadedLevelName == "Level9")
			{
				if (!Condition5Entered)
				{
					Green2.SetActive(true);
					Green1.SetActive(false);
					Condition5Entered = true;
				}
				
			}
			if (Application.loadedLevelName == "Level10")
			{
				if (!Condition5Entered)
				{
					Green2.SetActive(true);
					Green1.SetActive(false);
					Condition5Entered = true;
				}
				
			}
			if (Application.loadedLevelName == "Level11")
			{
				if (!Condition5Entered)
				{
					Green2.SetActive(true);
					Green1.SetActive(false);
					Condition5Entered = true;
				}
			}
			if (Application.loadedLevelName == "Level12")
			{
				if (!Condition5Entered)
				{
					Green2.SetActive(true);
					Green1.SetActive(false);
					Condition5Entered = true;
				}
			}
			if (Application.loadedLevelName == "Level13")
			{
				if (!Condition5Entered)
				{
					Green2.SetActive(true);
					Green1.SetActive(false);
					Condition5Entered = true;
				}
			}
			
			if (Application.loadedLevelName == "Level16")
			{
				if (!Condition5Entered)
				{
					Green2.SetActive(true);
					Green1.SetActive(false);
					Condition5Entered = true;
				}
				
			}

			}

        // Second completion test; it runs in the same frame as the first, so both can fire
        // together if both lanes finish at once.
        if (L2G1.transform.GetComponent<MeshRenderer>().enabled &&
			L2G2.transform.GetComponent<MeshRenderer>().enabled &&
			L2G3.transform.GetComponent<MeshRenderer>().enabled &&
			L2G4.transform.GetComponent<MeshRenderer>().enabled &&
			L2G5.transform.GetComponent<MeshRenderer>().enabled &&
			L2G6.transform.GetComponent<MeshRenderer>().enabled &&
			L2G7.transform.GetComponent<MeshRenderer>().enabled &&
			L2G8.transform.GetComponent<MeshRenderer>().enabled &&
			L2G9.transform.GetComponent<MeshRenderer>().enabled &&
			L2G10.transform.GetComponent<MeshRenderer>().enabled)
        {

            L2G1.GetComponent<BoxCollider>().enabled = false;
            L2G2.GetComponent<BoxCollider>().enabled = false;
            L2G3.GetComponent<BoxCollider>().enabled = false;
            L2G4.GetComponent<BoxCollider>().enabled = false;
            L2G5.GetComponent<BoxCollider>().enabled = false;
            L2G6.GetComponent<BoxCollider>().enabled = false;
            L2G7.GetComponent<BoxCollider>().enabled = false;
            L2G8.GetComponent<BoxCollider>().enabled = false;
            L2G9.GetComponent<BoxCollider>().enabled = false;
            L2G10.GetComponent<BoxCollider>().enabled = false;


            // No latch here: while lane 2 stays complete in Level4, Green2 is hidden and
            // ParkingArea is shown on every frame.
            if (Application.loadedLevelName == "Level4")
            {
                Green2.SetActive(false);
                ParkingArea.SetActive(true);
            }
            else if (Application.loadedLevelName == "Level5")
            {
                // Swaps Green2 for Green1 and reveals the first roller lane. The latch is set
                // right after DelayDTCC starts, so the two-second swap is scheduled only once.
                if (!Condition7Entered)
                {
                    Green2.SetActive(false);
                    Green1.SetActive(true);
					Lane1RollerGray.SetActive(true);
                    StartCoroutine(DelayDTCC()); 
                    Condition7Entered = true;            
                }

            }
            else if (Application.loadedLevelName == "Level6")
            {
                if (!Condition7Entered)
                {
                    Green2.SetActive(false);
                    Green1.SetActive(true);
					Lane1RollerGray.SetActive(true);
					StartCoroutine(DelayDTCC()); 
					Condition7Entered = true;       
                }

            }

			else if (Application.loadedLevelName == "Level7")
			{
				if (!Condition7Entered)
				{
					Green2.SetActive(false);
					Green1.SetActive(true);
					Lane1RollerGray.SetActive(true);
					StartCoroutine(DelayDTCC()); 
					Condition7Entered = true;       
				}
				
			}
			else if (Application.loadedLevelName == "Level8")
			{
				if (!Condition7Entered)
				{
					Green2.SetActive(false);
					Green1.SetActive(true);
					Lane1RollerGray.SetActive(true);
					StartCoroutine(DelayDTCC()); 
					Condition7Entered = true;       
				}
				
			}
			else if (Application.loadedLevelName == "Level9")
			{
				if (!Condition7Entered)
				{
					Green2.SetActive(false);
					Green1.SetActive(true);
					Lane1RollerGray.SetActive(true);
					StartCoroutine(DelayDTCC()); 
					Condition7Entered = true;       
				}
				
			}
			else if (Application.loadedLevelName == "Level10")
			{
				if (!Condition7Entered)
				{
					Green2.SetActive(false);
					Green1.SetActive(true);
					Lane1RollerGray.SetActive(true);
					StartCoroutine(DelayDTCC()); 
					Condition7Entered = true;       
				}
				
			}

			else if (Application.loadedLevelName == "Level11")
			{
				if (!Condition7Entered)
				{
					Green2.SetActive(false);
					Green1.SetActive(true);
					Lane1RollerGray.SetActive(true);
					StartCoroutine(DelayDTCC()); 
					Condition7Entered = true;       
				}
			}
			
			else if (Application.loadedLevelName == "Level12")
			{
				if (!Condition7Entered)
				{
					Green2.SetActive(false);
					Green1.SetActive(true);
					Lane1RollerGray.SetActive(true);
					StartCoroutine(DelayDTCC()); 
					Condition7Entered = true;       
				}
			}
        }


        // Third completion test, for the R1G tiles.
        if (R1G1.transform.GetComponent<MeshRenderer>().enabled &&
            R1G2.transform.GetComponent<MeshRenderer>().enabled &&
            R1G3.transform.GetComponent<MeshRenderer>().enabled &&
            R1G4.transform.GetComponent<MeshRenderer>().enabled &&
            R1G5.transform.GetComponent<MeshRenderer>().enabled &&
            R1G6.transform.GetComponent<MeshRenderer>().enabled &&
            R1G7.transform.GetComponent<MeshRenderer>().enabled &&
            R1G8.transform.GetComponent<MeshRenderer>().enabled &&
            R1G9.transform.GetComponent<MeshRenderer>().enabled &&
            R1G10.transform.GetComponent<MeshRenderer>().enabled)
        {
            R1G1.GetComponent<BoxCollider>().enabled = false;
            R1G2.GetComponent<BoxCollider>().enabled = false;
            R1G3.GetComponent<BoxCollider>().enabled = false;
            R1G4.GetComponent<BoxCollider>().enabled = false;
            R1G5.GetComponent<BoxCollider>().enabled = false;
            R1G6.GetComponent<BoxCollider>().enabled = false;
            R1G7.GetComponent<BoxCollider>().enabled = false;
            R1G8.GetComponent<BoxCollider>().enabled = false;
            R1G9.GetComponent<BoxCollider>().enabled = false;
            R1G10.GetComponent<BoxCollider>().enabled = false;


            // No latch in Level5: ParkingArea and Car3's TruckDone flag are reassigned on every
            // frame while this group stays complete.
            if (Application.loadedLevelName == "Level5")
            {
                ParkingArea.SetActive(true);
                Car3.GetComponent<Detection>().TruckDone = true;
            }
			else if (Application.loadedLevelName == "Level6")
			{
				// Reveals the second roller lane and brings Green2 back, once per level.
				if (!Condition7_2Entered)
				{
					Lane2RollerGray.SetActive(true);
					Green2.SetActive(true);
					Condition7_2Entered = true;
				}

				
			}
			else if (Application.loadedLevelName == "Level7")
			{
				if (!Condition7_2Entered)
				{
					Lane2RollerGray.SetActive(true);
					Green2.SetActive(true);
					Condition7_2Entered = true;
				}

				
			}
			else if (Application.loadedLevelName == "Level8")
			{
				if (!Condition7_2Entered)
				{
					Lane2RollerGray.SetActive(true);
					Green2.SetActive(true);
					Condition7_2Entered = true;
				}

				
			}
			else if (Application.loadedLevelName == "Level9")
			{
				if (!Condition7_2Entered)
				{
					Lane2RollerGray.SetActive(true);
					Green2.SetActive(true);
					Condition7_2Entered = true;
				}
				
			}
			else if (Application.loadedLevelName == "Level10")
			{
				if (!Condition7_2Entered)
				{
					Lane2RollerGray.SetActive(true);
					Green2.SetActive(true);
					Condition7_2Entered = true;
				}
				
			}
			else if (Application.loadedLevelName == "Level11")
			{
				if (!Condition7_2Entered)
				{
					Lane2RollerGray.SetActive(true);
					Green2.SetActive(true);
					Condition7_2Entered = true;
				}
			}
			
			else if (Application.loadedLevelName == "Level12")
			{
				if (!Condition7_2Entered)
				{
					Lane2RollerGray.SetActive(true);
					Green2.SetActive(true);
					Condition7_2Entered = true;
				}
			}
        
        }

        // Fourth completion test, for the R2G tiles; in most levels it leads into the WL stage.
        if (R2G1.transform.GetComponent<MeshRenderer>().enabled &&
            R2G2.transform.GetComponent<MeshRenderer>().enabled &&
            R2G3.transform.GetComponent<MeshRenderer>().enabled &&
            R2G4.transform.GetComponent<MeshRenderer>().enabled &&
            R2G5.transform.GetComponent<MeshRenderer>().enabled &&
            R2G6.transform.GetComponent<MeshRenderer>().enabled &&
            R2G7.transform.GetComponent<MeshRenderer>().enabled &&
            R2G8.transform.GetComponent<MeshRenderer>().enabled &&
            R2G9.transform.GetComponent<MeshRenderer>().enabled &&
            R2G10.transform.GetComponent<MeshRenderer>().enabled)
        {
            R2G1.GetComponent<BoxCollider>().enabled = false;
            R2G2.GetComponent<BoxCollider>().enabled = false;
            R2G3.GetComponent<BoxCollider>().enabled = false;
            R2G4.GetComponent<BoxCollider>().enabled = false;
            R2G5.GetComponent<BoxCollider>().enabled = false;
            R2G6.GetComponent<BoxCollider>().enabled = false;
            R2G7.GetComponent<BoxCollider>().enabled = false;
            R2G8.GetComponent<BoxCollider>().enabled = false;
            R2G9.GetComponent<BoxCollider>().enabled = false;
            R2G10.GetComponent<BoxCollider>().enabled = false;

            
			if (Application.loadedLevelName == "Level6")
			{
				if (!Final_condition)
				{
					// Hides both small-gray lanes and Green2, reveals the three WL objects, and
					// schedules DelayRRCC. The latch is set in the same step, so the coroutine
					// starts only once.
					Lane1SmallGray.SetActive(false);
					Lane2SmallGray.SetActive(false);
					Green2.SetActive(false);
					WL1.SetActive(true);
					WL2.SetActive(true);
					WL3.SetActive(true);

					StartCoroutine(DelayRRCC()); 
					Final_condition = true;
				}
			}

			if (Application.loadedLevelName == "Level7")
			{
				if (!Final_condition)
				{
					// Final_condition is never set in this branch, so in Level7 these two
					// assignments repeat every frame and DelayRRCC is not started here.
					Car3.GetComponent<Detection>().TruckDone = true;
					ParkingArea.SetActive(true);
				}
				
			}

			if (Application.loadedLevelName == "Level8")
			{
				if (!Final_condition)
				{
					Lane1SmallGray.SetActive(false);
					Lane2SmallGray.SetActive(false);
					Green2.SetActive(false);
					WL1.SetActive(true);
					WL2.SetActive(true);
					WL3.SetActive(true);
					
					StartCoroutine(DelayRRCC()); 
					Final_condition = true;
				}
				
			}
			else if (Application.loadedLevelName == "Level9")
			{
				if (!Final_condition)
				{
					Lane1SmallGray.SetActive(false);
					Lane2SmallGray.SetActive(false);
					Green2.SetActive(false);
					WL1.SetActive(true);
					WL2.SetActive(true);
					WL3.SetActive(true);
					
					StartCoroutine(DelayRRCC()); 
					Final_condition = true;
				}
				
			}
			else if (Application.loadedLevelName == "Level10")
			{
				if (!Final_condition)
				{
					Lane1SmallGray.SetActive(false);
					Lane2SmallGray.SetActive(false);
					Green2.SetActive(false);
					WL1.SetActive(true);
					WL2.SetActive(true);
					WL3.SetActive(true);
					
					StartCoroutine(DelayRRCC()); 
					Final_condition = true;
				}
				
			}

			if (Application.loadedLevelName == "Level11")
			{
				if (!Final_condition)
				{
					Lane1SmallGray.SetActive(false);
					Lane2SmallGray.SetActive(false);
					Green2.SetActive(false);
					WL1.SetActive(true);
					WL2.SetActive(true);
					WL3.SetActive(true);
					
					StartCoroutine(DelayRRCC()); 
					Final_condition = true;
				}
			}
			
			if (Application.loadedLevelName == "Level12")
			{
				if (!Final_condition)
				{
					Lane1SmallGray.SetActive(false);
					Lane2SmallGray.SetActive(false);
					Green2.SetActive(false);
					WL1.SetActive(true);
					WL2.SetActive(true);
					WL3.SetActive(true);
					
					StartCoroutine(DelayRRCC()); 
					Final_condition = true;
				}
			}

        }

        // Fifth completion test. It only needs WL1 to WL3, but those are only activated by the R2G
        // branches above.
        if (WL1.transform.GetComponent<MeshRenderer>().enabled &&
            WL2.transform.GetComponent<MeshRenderer>().enabled &&
            WL3.transform.GetComponent<MeshRenderer>().enabled)
        {

            // Runs every frame while the three renderers are enabled, so a new five-second
            // coroutine starts each frame. This continues until the first one finishes and sets
            // GameOver, which keeps Update out of this block.
            StartCoroutine(DisplayFinalRoadPatch());

            if (Application.loadedLevelName == "Level6")
            {

                if (!Final_condition2)
                {
                    // Hides GreenC, opens the parking area and marks Car4's Detection as done,
                    // once per level through Final_condition2.
                    GreenC.SetActive(false);
                    Final_condition2 = true;
                    ParkingArea.SetActive(true);
                    Car4.GetComponent<Detection>().TruckDone = true;
                }

            }
			if (Application.loadedLevelName == "Level7")
			{
				
				if (!Final_condition2)
				{
					GreenC.SetActive(false);
					Final_condition2 = true;
					ParkingArea.SetActive(true);
					Car4.GetComponent<Detection>().TruckDone = true;
				}
				
			}
			
			if (Application.loadedLevelName == "Level8")
			{
				
				if (!Final_condition2)
				{
					GreenC.SetActive(false);
					Final_condition2 = true;
					ParkingArea.SetActive(true);
					Car4.GetComponent<Detection>().TruckDone = true;
				}
				
			}
			else if (Application.loadedLevelName == "Level9")
			{
				
				if (!Final_condition2)
				{
					GreenC.SetActive(false);
					Final_condition2 = true;
					ParkingArea.SetActive(true);
					Car4.GetComponent<Detection>().TruckDone = true;
				}
				
			}
			else if (Application.loadedLevelName == "Level10")
			{
				
				if (!Final_condition2)
				{
					GreenC.SetActive(false);
					Final_condition2 = true;
					ParkingArea.SetActive(true);
					Car4.GetComponent<Detection>().TruckDone = true;
				}
				
			}
			
			if (Application.loadedLevelName == "Level11")
			{
				
				if (!Final_condition2)
				{
					GreenC.SetActive(false);
					Final_condition2 = true;
					ParkingArea.SetActive(true);
					Car4.GetComponent<Detection>().TruckDone = true;
				}
			}
			
			else if (Application.loadedLevelName == "Level12")
			{
				
				if (!Final_condition2)
				{
					GreenC.SetActive(false);
					Final_condition2 = true;
					ParkingArea.SetActive(true);
					Car4.GetComponent<Detection>().TruckDone = true;
				}
			}
        }
    }
    }
	
	/// <summary>
	/// Started two seconds before it acts. It runs the road-roller camera change, deactivates Car3,
	/// and then shows GreenC in Level6 through Level12.
	/// </summary>
	IEnumerator DelayRRCC()
	{
		yield return new WaitForSeconds(2);
		RoadRollerCamChange();
		// Car3 is deactivated only after RoadRollerCamChange has returned.
		Car3.SetActive(false);
		
		if (Application.loadedLevelName == "Level6")
		{
			GreenC.SetActive(true);
		}
		if (Application.loadedLevelName == "Level7")
		{
			GreenC.SetActive(true);
		}
		if (Application.loadedLevelName == "Level8"||
		    Application.loadedLevelName == "Level9"||
		    Application.loadedLevelName == "Level10"||
		    Application.loadedLevelName == "Level11"||
		    Application.loadedLevelName == "Level12")
			
		{
			GreenC.SetActive(true);
		}
	}

	/// <summary>
	/// After two seconds, performs the single CarChange for the dump-truck step and then
	/// deactivates Car2.
	/// </summary>
	IEnumerator DelayDTCC()
	{
		yield return new WaitForSeconds(2);
		DumpTruckCamChange();
		Car2.SetActive(false);
	}

	/// <summary>
	/// The latch makes repeated calls do nothing, so only the first call reaches CarChange.
	/// </summary>
	void DumpTruckCamChange()
	{
		if (!DumpTruckCamChangeBool) 
		{
			GP.GetComponent<GamePlayScript>().CarChange();
			DumpTruckCamChangeBool = true;
		}

	}
	
	void RoadRollerCamChange()
	{
		if (!RoadRollerCamChangeBool) 
		{
			// CarChange is called three times in a row here, against once in DumpTruckCamChange;
			// the latch keeps this sequence to a single run.
			GP.GetComponent<GamePlayScript>().CarChange();
			GP.GetComponent<GamePlayScript>().CarChange();
			GP.GetComponent<GamePlayScript>().CarChange();
			RoadRollerCamChangeBool = true;
		}
		
	}

    /// <summary>
    /// Worked timing: if the WL group completes at time t, GameOver becomes true and RoadPatchFinal
    /// appears at t + 5 seconds. From the next frame, Update takes the GameOver branch.
    /// </summary>
    IEnumerator DisplayFinalRoadPatch()
    {
        yield return new WaitForSeconds(5);
        GameOver = true;
        RoadPatchFinal.SetActive(true);
    }
}
