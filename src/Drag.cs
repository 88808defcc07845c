/*
 * Drives drag-and-drop for scene tools. On press it records the object's start position in
 * GameManager.Instance, works out a cursor offset, raises ActionDownEvent and switches hint
 * sprites and sounds based on the object's name or tag. While dragging it keeps the object under
 * the cursor and reloads a target rectangle and settings from the object's dragValuesContainer
 * every frame. When the position falls strictly inside that rectangle, it snaps the object,
 * destroys this Drag component and starts a coroutine, by name, on another scene object; some
 * tools instead fade a sprite step by step until its alpha crosses a limit. On release it moves
 * the object back to the recorded start position and undoes the press-time visuals, so scene
 * objects looked up with GameObject.Find must exist whenever their branch runs.
 */
using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The OnMouse callbacks below only reach this script when a mouse ray can hit a collider on the
/// object, so Unity adds a BoxCollider whenever Drag is added.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
	// Click / Touch
	public event Action ActionDownEvent;
	// Swap
	public event Action ActionMoveEvent;
	// unclick / untouch
	public event Action ActionUpEvent;

	/// <summary>
	/// Only its z is read, as the depth passed to ScreenToWorldPoint in both OnMouseDown and
	/// OnMouseDrag, so press and drag convert the cursor at the same depth.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the object and the cursor at press time, so the object keeps its
	/// grip point instead of jumping. Example: object at (2,1), cursor at (1.5,0.5) gives offset
	/// (0.5,0.5); moving the cursor to (3,0) places the object at (3.5,0.5).
	/// </summary>
	private Vector3 offset;

	/// <summary>
	/// Bounds copied from dragValuesContainer on every drag frame. A drop counts only while gx &lt;
	/// x &lt; lx and gy &lt; y &lt; ly, compared against the world position, so gx must be below lx
	/// and gy below ly or no drop can ever succeed.
	/// </summary>
	private float gx;
	private float lx;
	private float gy;
	private float ly;
	/// <summary>
	/// Copied from dragValuesContainer.i_val each frame. Its meaning depends on the tool branch: a
	/// sorting order for CotMedtool and the drip_tool child, or a z rotation angle for
	/// injection_toolWork, injection_tool1 and bandage.
	/// </summary>
	private int i_val;
	/// <summary>
	/// Snap target for a successful drop. Some branches assign it to position (world space) and
	/// others to localPosition, so the same stored value is read in different spaces depending on
	/// the tool.
	/// </summary>
	private Vector3 pos;

	/// <summary>
	/// Runs once per press. Every name or tag test is a separate if, so an object matching several
	/// tests (for example coton_Tool, or bandTool, which also sits in the shared list) gets every
	/// matching block, in this order.
	/// </summary>
	void OnMouseDown()
	{
		// Converts the cursor at screenPoint's depth and subtracts it from the current position;
		// OnMouseDrag adds this back each frame.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		Cursor.visible = true;

		if (ActionDownEvent != null)
			ActionDownEvent ();

		// The start position is kept on the shared GameManager singleton, not on this component.
		// OnMouseUp moves the object back here, and the ice_tool success path tweens back to it,
		// so a press on another Drag object overwrites it.
		GameManager.Instance.is_old_position = gameObject.transform.position;
		MainPage.ClickSounds ();

		// The isPlaying check keeps a repeated press from restarting the spray sound from the
		// beginning; OnMouseUp stops both the sound and the particles.
		if (gameObject.transform.name == "sprayTool")
		{
			if(!GameObject.Find ("sprySnd").GetComponent<AudioSource>().isPlaying)
				GameObject.Find ("sprySnd").GetComponent<AudioSource>().Play ();

			GameObject.Find ("spryPart").GetComponent<ParticleSystem> ().Play ();

			GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = false;
		}

		if(gameObject.transform.name == "Shuger_needle" || gameObject.transform.name == "shuger_machine")
		{
			GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		}


		// These tools swap their own sprite for the one on child index 0 while held, so each of
		// them needs a first child carrying a SpriteRenderer. OnMouseUp reverses the swap with the
		// same list.
		if( gameObject.transform.name == "ecgtool" || gameObject.transform.name == "oxygenTool" ||
		    gameObject.transform.name == "bandTool" || gameObject.transform.name == "needleTool" ||
		    gameObject.transform.name == "drip_tool" || gameObject.transform.tag == "item" ||
		    gameObject.transform.name == "coton_Tool")
		{
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			gameObject.transform.GetChild(0).gameObject.SetActive(true);
			gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
		}
		
		if(gameObject.transform.name== "coton_Tool" || gameObject.transform.name == "bandage")
		{
			// Raised to 13 while held so it draws above neighbours that use lower orders;
			// OnMouseUp puts it back to 11.
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = 13;

			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = true;

			if(gameObject.transform.name== "coton_Tool")
				if(!GameObject.Find("rub").GetComponent<AudioSource>().isPlaying)
					GameObject.Find("rub").GetComponent<AudioSource>().Play ();
		}

		if(gameObject.transform.name == "bandTool")
		{
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		}

		// bottleTool has two stages told apart by rect2cont. Only the rect2cont stage also swaps
		// to the child sprite; both stages switch the hint from hand to hand1.
		if(gameObject.transform.name == "bottleTool" && gameObject.GetComponent<dragValuesContainer>().rect2cont)
		{
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			gameObject.transform.GetChild(0).gameObject.SetActive(true);
			gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
			
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		}
		if(gameObject.transform.name == "bottleTool" && !gameObject.GetComponent<dragValuesContainer>().rect2cont)
		{
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		}
		if(gameObject.transform.name == "needleTool")
		{
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = true;
		}
		
	
		// Check tools share their selection through the static CheckUpSceme.i_tool, which also
		// indexes ind_poss_to to place the hand2 hint, so i_val must be a valid index there. The
		// object's own iTween animation is paused while held and resumed on release, and the
		// chosen i_val is saved under the PlayerPrefs key "item".
		if(gameObject.transform.tag == "CheckTools")
		{
			CheckUpSceme.i_tool = gameObject.GetComponent<dragValuesContainer>().i_val;
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand2").transform.position = GameObject.Find("CheckUpScene").GetComponent<CheckUpSceme>().ind_poss_to[CheckUpSceme.i_tool];
			iTween.Pause(gameObject);
			PlayerPrefs.SetInt("item",gameObject.GetComponent<dragValuesContainer>().i_val);
		}
		
		if(gameObject.transform.name == "injection_toolWork" && gameObject.GetComponent<dragValuesContainer>().rect2cont)
		{
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
			// Tilts injection_bottle to z = -38 over half a second during this stage; OnMouseUp
			// tweens it back to 0.
			iTween.RotateTo(GameObject.Find("injection_bottle"),iTween.Hash("z",-38f,"time",.5f,"easetype",iTween.EaseType.linear));
		}
		if(gameObject.transform.name == "injection_toolWork" && !gameObject.GetComponent<dragValuesContainer>().rect2cont)
		{
			GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		}

		if(gameObject.transform.name == "bottle_Test")
		{
			// While held, the bottle draws at the sorting order stored in its i_val; OnMouseUp
			// sets it to a fixed 22.
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<dragValuesContainer>().i_val;
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		}
		
		if(gameObject.transform.name == "CotMedtool" && gameObject.GetComponent<dragValuesContainer>().rect2cont)
		{
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		}
		
		if(gameObject.transform.name == "CotMedtool" && !gameObject.GetComponent<dragValuesContainer>().rect2cont)
		{
			if(!GameObject.Find("rub").GetComponent<AudioSource>().isPlaying)
				GameObject.Find("rub").GetComponent<AudioSource>().Play ();
			
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = true;
		}
		
		if(gameObject.transform.name == "drip_tool")
		{
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
		}

		if(gameObject.transform.name == "injection_tool1")
		{
			// The ind hint is moved to a fixed world point for this tool before it is shown.
			GameObject.Find("ind").transform.position = new Vector2(-0.66f,0.97f);
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = true;
		}
		if(gameObject.transform.name == "ice_tool")
		{
			if(!GameObject.Find("rub").GetComponent<AudioSource>().isPlaying)
				GameObject.Find("rub").GetComponent<AudioSource>().Play ();
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = true;
		}
		
	}
	
	/// <summary>
	/// Called every frame while the button stays held after a press on this collider. The object is
	/// moved first, so each bounds test below uses the position from this frame.
	/// </summary>
	void OnMouseDrag()
	{
		Vector3 newScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		// New position = cursor in world space + press-time offset, which keeps the grip point
		// fixed under the cursor.
		Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(newScreenPoint) + offset;
		transform.position = cursorPosition;

		
		// dragValuesContainer is read here for every dragged object, before any name check. Any
		// object carrying Drag therefore also needs that component, even if no branch below
		// matches its name.
		gx = gameObject.GetComponent<dragValuesContainer>().Gx;
		lx = gameObject.GetComponent<dragValuesContainer>().Lx;
		gy = gameObject.GetComponent<dragValuesContainer>().Gy;
		ly = gameObject.GetComponent<dragValuesContainer>().Ly;
		pos = 	gameObject.GetComponent<dragValuesContainer>().pos;
		i_val = gameObject.GetComponent<dragValuesContainer>().i_val;

		if (ActionMoveEvent != null)
			ActionMoveEvent ();
		
		// Every drop test below uses the same four nested strict comparisons. Example with gx=-1,
		// lx=1, gy=-2, ly=0: (0.5,-1) passes, while (1,-1) fails because x must be below lx, not
		// equal to it.
		if(gameObject.transform.tag == "CheckTools")
		{
			if(gameObject.transform.position.x > gx){
				if(gameObject.transform.position.x < lx){
					if(gameObject.transform.position.y > gy){
						if(gameObject.transform.position.y < ly){
							// Stops the paused idle tween, turns the tool upright over 0.1 s and
							// places it at pos. The coroutine is started by its string name, so
							// "tool1working" must match a coroutine method on CheckUpSceme.
							iTween.Stop(gameObject);
							iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(0F,0F,0F),"time",.1F));
							gameObject.transform.position = pos;
							// Destroy takes effect at the end of the frame, so the rest of this
							// call still runs. After that OnMouseUp no longer reaches this object,
							// which means the snap to pos is not replaced by the return to
							// is_old_position.
							Destroy(gameObject.GetComponent<Drag>());
							GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
							GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
							GameObject.Find("CheckUpScene").GetComponent<CheckUpSceme>().StartCoroutine("tool1working");
						}
					}
				}
			}
		}
		
		// CotMedtool runs in two stages picked by rect2cont. With rect2cont, one entry into the
		// rectangle ends the drag. Without it, the tool has to keep moving inside the rectangle
		// while cotton-medicine fades in.
		if(gameObject.transform.name == "CotMedtool")
		{
			if(gameObject.transform.position.x > gx){
				if(gameObject.transform.position.x < lx){
					if(gameObject.transform.position.y > gy){
						if(gameObject.transform.position.y < ly && gameObject.GetComponent<dragValuesContainer>().rect2cont){
							GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
							GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
							GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = false;
							Destroy(gameObject.GetComponent<Drag>());
							MainPage.ClickSounds ();
							gameObject.transform.localPosition = pos;
							gameObject.GetComponent<SpriteRenderer>().sortingOrder = i_val;
							iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0,0,145),"time",1f,"easetype",iTween.EaseType.linear));
							// The collider is turned off along with the Drag component, so the
							// finished tool can no longer receive mouse callbacks.
							gameObject.GetComponent<BoxCollider>().enabled = false;
							GameObject.Find("CottonMedTool").GetComponent<cottonMediLayerWork>().StartCoroutine("working_rect_1");
						}
					}
				}
			}
			
			if(gameObject.transform.position.x > gx){
				if(gameObject.transform.position.x < lx){
					if(gameObject.transform.position.y > gy){
						// Unity sets transform.hasChanged whenever the transform moves, and the
						// flag is cleared here. A step therefore happens only on frames where the
						// tool actually moved since the last step, not just because the button is
						// held still inside the rectangle.
						if(gameObject.transform.position.y < ly && !gameObject.GetComponent<dragValuesContainer>().rect2cont && gameObject.transform.hasChanged){
							gameObject.transform.hasChanged = false;
							
							// Only alpha changes, rising by 0.0035 per qualifying frame; RGB is
							// forced to white.
							GameObject.Find("cotton-medicine").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1,GameObject.Find("cotton-medicine").GetComponent<SpriteRenderer>().color.a + 0.0035f);
							
							// The stage finishes only after alpha rises past 1. The tool then
							// resets its scale and rotation over 0.1 s and hands off to
							// working_rect_2.
							if(GameObject.Find("cotton-medicine").GetComponent<SpriteRenderer>().color.a >1){
								GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
								GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
								GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = false;
								Destroy(gameObject.GetComponent<Drag>());
								iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f,1f,1f),"time",.1f,"easetype",iTween.EaseType.linear));
								gameObject.GetComponent<BoxCollider>().enabled = false;
								iTween.RotateTo(gameObject, iTween.Hash("rotation",new Vector3(0,0,0),"time",.1f));
								GameObject.Find("CottonMedTool").GetComponent<cottonMediLayerWork>().StartCoroutine("working_rect_2");
							}
						}
					
					}
				}
			}
		}
		
		// A single entry into the rectangle finishes this tool. injection_bottle moves to sorting
		// order 22, and the syringe rotates to the angle stored in i_val over one second.
		if(gameObject.transform.name == "injection_toolWork")
		{
			if(gameObject.transform.position.x > gx){
				if(gameObject.transform.position.x < lx){
					if(gameObject.transform.position.y > gy){
						if(gameObject.transform.position.y < ly){
							GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
							GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
							GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = false;
							Destroy(gameObject.GetComponent<Drag>());
							MainPage.ClickSounds ();
							gameObject.transform.localPosition = pos;
							GameObject.Find("injection_bottle").GetComponent<SpriteRenderer>().sortingOrder = 22;
							iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0,0,i_val),"time",1f,"easetype",iTween.EaseType.linear));
							GameObject.Find("Inju_tool").GetComponent<InjuctionWorking>().StartCoroutine("SetObj_buton");
						}
					}
				}
			}
		}
		
		// When this tool lands, the hand hint's tween is stopped, and the tool rotates to the
		// i_val angle before Level_6 continues.
		if(gameObject.transform.name == "injection_tool1")
		{
			if(gameObject.transform.position.x > gx){
				if(gameObject.transform.position.x < lx){
					if(gameObject.transform.position.y > gy){
						if(gameObject.transform.position.y < ly){
							iTween.Stop(GameObject.Find("hand"));
							GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
							GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = false;
							Destroy(gameObject.GetComponent<Drag>());
							gameObject.transform.localPosition = pos;
							iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0,0,i_val),"time",1f,"easetype",iTween.EaseType.linear));
							GameObject.Find("Level_6").GetComponent<Level_6>().StartCoroutine("injunctionBtnOn");
						}
					}
				}
			}
		}
		
		if(gameObject.transform.name == "coton_Tool")
		{
			if(gameObject.transform.position.x > gx){
				if(gameObject.transform.position.x < lx){
					if(gameObject.transform.position.y > gy){
						// Rubbing stage: each moved frame inside the rectangle lowers alpha by
						// 0.0035. From full opacity, alpha first goes below 0 on the 286th step (1
						// / 0.0035 ≈ 285.7).
						if(gameObject.transform.position.y < ly && gameObject.transform.hasChanged){
							gameObject.transform.hasChanged = false;
							
							// Only when the loaded scene index is 8 does the blood sprite fade
							// alongside, at the same rate; the finish test reads only
							// cotton-medicine.
							if(Application.loadedLevel == 8)
								GameObject.Find("blood").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1,GameObject.Find("blood").GetComponent<SpriteRenderer>().color.a-0.0035f);
							
							GameObject.Find("cotton-medicine").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1,GameObject.Find("cotton-medicine").GetComponent<SpriteRenderer>().color.a-0.0035f);

							// Finishing requires alpha below 0, not equal to it. The rub sound
							// stops here because OnMouseUp will not run once this component is
							// destroyed.
							if(GameObject.Find("cotton-medicine").GetComponent<SpriteRenderer>().color.a <0f){
								MainPage.ClickSounds ();
								GameObject.Find("rub").GetComponent<AudioSource>().Stop ();
								GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
								GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = false;
								Destroy(gameObject.GetComponent<Drag>());
								gameObject.transform.position = pos;
								iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f,1f,1f),"time",.1f,"easetype",iTween.EaseType.linear));
								GameObject.Find("coton_Tool").GetComponent<CottonMedRemWork>().StartCoroutine("cottonToolWorking");
							}
						}
					}
				}
			}
		}
		
		// A single entry finishes the bandage: it snaps to pos, resets its scale, and rotates
		// about z to i_val over half a second.
		if(gameObject.transform.name == "bandage")
		{
			if(gameObject.transform.position.x > gx){
				if(gameObject.transform.position.x < lx){
					if(gameObject.transform.position.y > gy){
						if(gameObject.transform.position.y < ly){
							MyParticles.TaskCompletionParticle();
							GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
							GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = false;
							Destroy(gameObject.GetComponent<Drag>());
							MainPage.ClickSounds();
							gameObject.transform.position = pos;
							GameObject.Find("bandageSnd").GetComponent<AudioSource>().Play ();
							
							iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f,1f,1f),"time",.1f,"easetype",iTween.EaseType.linear));
							iTween.RotateTo(gameObject, iTween.Hash("z", i_val,"time",.5f,"easetype",iTween.EaseType.linear));

							// In every scene except index 8, landing the bandage plays the
							// completion effects and slides the next button to x = 2.88. In scene
							// 8 it instead enables the bandage's tk2dButton and shows the hand2
							// hint.
							if(Application.loadedLevel != 8)
							{
								MyParticles.SceneCompPaticle();
								MainPage.apriciationSounds();
								MainPage.ClickSounds();
								GameObject.Find("acheivement").GetComponent<AudioSource>().Play ();
								iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",2.88f,"time",1f,"easetype",iTween.EaseType.easeInOutBack));
							}else
							{
								gameObject.GetComponent<tk2dButton>().enabled=true;
								GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = true;
							}
						}
					}
				}
			}
		}
		
		// After the snap, the band tool is parented to "straight hand". The parent setter keeps
		// the world position it was just given, so from then on it follows that hand.
		if(gameObject.transform.name == "bandTool")
		{
			if(gameObject.transform.position.x > gx){
				if(gameObject.transform.position.x < lx){
					if(gameObject.transform.position.y > gy){
						if(gameObject.transform.position.y < ly){
							GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
							GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
							Destroy(gameObject.GetComponent<Drag>());
							gameObject.transform.position = pos;
							GameObject.Find("bandsnd").GetComponent<AudioSource>().Play ();
							MainPage.ClickSounds ();
							
							iTween.ScaleTo(gameObject,iTween.Hash("Scale",new Vector3(1f,1f,1f),"time",.1f,"easetype",iTween.EaseType.linear));
							
							gameObject.transform.parent = GameObject.Find("straight hand").transform;
							GameObject.Find("Level_2").GetComponent<Level_2>().StartCoroutine("bandToolBtnWork");
						}
					}
				}
			}
		}
		
		// The needle hands off through its needleWork component, activating nextItem instead of
		// starting a coroutine.
		if(gameObject.transform.name == "needleTool")
		{
			if(gameObject.transform.position.x > gx){
				if(gameObject.transform.position.x < lx){
					if(gameObject.transform.position.y > gy){
						if(gameObject.transform.position.y < ly){
							GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = false;
							iTween.Stop(GameObject.Find("hand"));
							Destroy(gameObject.GetComponent<Drag>());
							gameObject.transform.position = pos;
							iTween.ScaleTo(gameObject,iTween.Hash("Scale",new Vector3(1f,1f,1f),"time",.1f,"easetype",iTween.EaseType.linear));
							gameObject.GetComponent<needleWork>().nextItem.SetActive(true);
						}
					}
				}
			}
		}
		
		// First bottleTool stage (rect2cont set): the hand hint is parked at a fixed point, and
		// the bottle is parented under needleTool, whose tk2dButton is then enabled so the next
		// step is tapped rather than dragged.
		if(gameObject.transform.name == "bottleTool")
		{
			if(gameObject.transform.position.x > gx){
				if(gameObject.transform.position.x < lx){
					if(gameObject.transform.position.y > gy){
						if(gameObject.transform.position.y < ly && gameObject.GetComponent<dragValuesContainer>().rect2cont){
							GameObject.Find("hand").transform.position = new Vector2(0.89f,-2.77f);
							iTween.Stop(GameObject.Find("hand"));
							GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
							GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
							Destroy(gameObject.GetComponent<Drag>());
							gameObject.transform.position = pos;
							MainPage.ClickSounds ();
							iTween.ScaleTo(gameObject,iTween.Hash("Scale",new Vector3(1f,1f,1f),"time",.1f,"easetype",iTween.EaseType.linear));
							gameObject.transform.parent = GameObject.Find("needleTool").transform;
							GameObject.Find("needleTool").GetComponent<tk2dButton>().enabled = true;
							GameObject.Find("hand1").transform.position = new Vector2 (0.58f,1.41f);
						}
					}
				}
			}
			
			// Second stage (rect2cont clear): pos is applied as localPosition under the current
			// parent, then reparenting to dr_hand keeps that world position. The bottle is scaled
			// to 0.68 and Level_2's move_drTray coroutine takes over.
			if(gameObject.transform.position.x > gx){
				if(gameObject.transform.position.x < lx){
					if(gameObject.transform.position.y > gy){
						if(gameObject.transform.position.y < ly && !gameObject.GetComponent<dragValuesContainer>().rect2cont){
							
							Destroy(gameObject.GetComponent<Drag>());
							gameObject.transform.localPosition = pos;
							GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
							GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;		
							iTween.ScaleTo(gameObject,iTween.Hash("Scale",new Vector3(0.68f,0.68f,1f),"time",.1f,"easetype",iTween.EaseType.linear));
							gameObject.transform.parent = GameObject.Find("dr_hand").transform;
							Debug.Log("dr tray move + neeedle btn true ");
							MainPage.ClickSounds ();
							MyParticles.TaskCompletionParticle();
							GameObject.Find("Level_2").GetComponent<Level_2>().StartCoroutine("move_drTray");
						}
					}
				}
			}
		}
		// The strip is snapped and then parented under bottleTool. BottleWork's addDrag coroutine
		// is started by name, so the strip's next step depends on that object being present.
		if(gameObject.transform.name == "strip")
		{
			if(gameObject.transform.position.x > gx){
				if(gameObject.transform.position.x < lx){
					if(gameObject.transform.position.y > gy){
						if(gameObject.transform.position.y < ly){
							
							GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
							MyParticles.TaskCompletionParticle();
							GameObject.Find("bandsnd").GetComponent<AudioSource>().Play ();
							iTween.Stop(GameObject.Find("hand"));
							GameObject.Find("hand").transform.position = new Vector3(2.13f,-2.11f,0f);
							Destroy(gameObject.GetComponent<Drag>());
							gameObject.transform.localPosition = pos;
							gameObject.transform.parent = GameObject.Find("bottleTool").transform;
							iTween.ScaleTo(gameObject,iTween.Hash("Scale",new Vector3(1f,1f,1f),"time",.1f,"easetype",iTween.EaseType.linear));
							GameObject.Find("bottleTool").GetComponent<BottleWork>().StartCoroutine("addDrag");
						}
					}
				}
			}
		}
		
		// When the test bottle lands, both hints are hidden, hand1 is parked at a fixed point, and
		// bloodTest continues through bloodTestBotle.
		if(gameObject.transform.name == "bottle_Test")
		{
			if(gameObject.transform.position.x > gx){
				if(gameObject.transform.position.x < lx){
					if(gameObject.transform.position.y > gy){
						if(gameObject.transform.position.y < ly){
							
							GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
							GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
						
							MyParticles.TaskCompletionParticle();
							MainPage.ClickSounds();
					
							iTween.Stop(GameObject.Find("hand"));
							GameObject.Find("hand1").transform.position = new Vector2(2.98f,-3.99f);
							Destroy(gameObject.GetComponent<Drag>());
							gameObject.transform.localPosition = pos;
							GameObject.Find("bloodTest").GetComponent<bloodTest>().StartCoroutine("bloodTestBotle");
						}
					}
				}
			}
		}
		
		// On landing, the drip tool's child sprite takes its sorting order from i_val, the tool is
		// parented under needleTool, and DripToolWorkimg continues through activeNextObj.
		if(gameObject.transform.name == "drip_tool")
		{
			if(gameObject.transform.position.x > gx){
				if(gameObject.transform.position.x < lx){
					if(gameObject.transform.position.y > gy){
						if(gameObject.transform.position.y < ly){
							iTween.Stop(GameObject.Find("hand"));
							GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
							GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
							Destroy(gameObject.GetComponent<Drag>());
							MyParticles.TaskCompletionParticle();
							MainPage.ClickSounds ();
							gameObject.transform.localPosition = pos;
							
							gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingOrder = i_val;
							gameObject.transform.parent = GameObject.Find("needleTool").transform;
							GameObject.Find("drip_tool").GetComponent<DripToolWorkimg>().StartCoroutine("activeNextObj");
							iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f,1f,1f),"time",.1f));
						}
					}
				}
			}
		}
		
		// Ice rubbing lowers SuckItem's alpha by 0.005 per moved frame. From full opacity that
		// takes about 200 steps to reach zero, and the finish needs it to go below zero.
		if(gameObject.transform.name == "ice_tool")
		{
			if(gameObject.transform.position.x > gx){
				if(gameObject.transform.position.x < lx){
					if(gameObject.transform.position.y > gy){
						if(gameObject.transform.position.y < ly && gameObject.transform.hasChanged){
							gameObject.transform.hasChanged = false;
							
							GameObject.Find("SuckItem").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1,GameObject.Find("SuckItem").GetComponent<SpriteRenderer>().color.a-0.005f);
							
							
							if(GameObject.Find("SuckItem").GetComponent<SpriteRenderer>().color.a <0f){
								iTween.Stop(GameObject.Find("hand"));
								GameObject.Find("rub").GetComponent<AudioSource>().Stop ();
								MainPage.ClickSounds ();
								GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
								GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = false;
								Destroy(gameObject.GetComponent<Drag>());
								// Unlike the other tools, ice_tool does not snap to pos. After a
								// 0.5 s delay it tweens back over one second to the start position
								// recorded on press.
								iTween.MoveTo(gameObject, iTween.Hash("position",GameManager.Instance.is_old_position,"time",1f,"Delay",.5f,"easetype",iTween.EaseType.easeInOutBack));
								GameObject.Find("Level_6").GetComponent<Level_6>().StartCoroutine("iceTool_stopWork");
							}
						}
					}
				}
			}
		}

		// Shuger_needle and shuger_machine each need one entry into their rectangle. Each snaps to
		// pos, resets its scale over 0.1 s and starts its own coroutine on Level_4.
		if(gameObject.transform.name == "Shuger_needle")
		{
			if(gameObject.transform.position.x > gx){
				if(gameObject.transform.position.x < lx){
					if(gameObject.transform.position.y > gy){
						if(gameObject.transform.position.y < ly ){
							iTween.Stop(GameObject.Find("hand"));
							Destroy(gameObject.GetComponent<Drag>());
							gameObject.transform.position = pos;
							GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
							GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = false;

							iTween.Stop(GameObject.Find("hand"));
							iTween.ScaleTo(gameObject,iTween.Hash("Scale",new Vector3(1f,1f,1f),"time",.1f,"Easetype",iTween.EaseType.linear));
							GameObject.Find("Level_4").GetComponent<Level_4>().StartCoroutine("shugar_needleWork");
						}
					}
				}
			}


		}
		if(gameObject.transform.name == "shuger_machine")
		{
			if(gameObject.transform.position.x > gx){
				if(gameObject.transform.position.x < lx){
					if(gameObject.transform.position.y > gy){
						if(gameObject.transform.position.y < ly ){
							Destroy(gameObject.GetComponent<Drag>());
							GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = false;
							GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
							gameObject.transform.position = pos;
							iTween.ScaleTo(gameObject,iTween.Hash("Scale",new Vector3(1f,1f,1f),"time",.1f,"Easetype",iTween.EaseType.linear));
							GameObject.Find("Level_4").GetComponent<Level_4>().StartCoroutine("shugar_MachineWork");
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Runs when the button is released on an object that still has this component, which covers
	/// every drag that did not reach a successful drop.
	/// </summary>
	void OnMouseUp()
	{
		Cursor.visible = true;

		if (ActionUpEvent != null)
			ActionUpEvent ();
		
		// Every release puts the object back at the position saved on press, whatever the tool,
		// before the per-tool visuals are undone.
		gameObject.transform.position = GameManager.Instance.is_old_position;
		
		// Same list as in OnMouseDown: the object's own sprite comes back, and child 0 is
		// deactivated and hidden.
		if(gameObject.transform.name == "ecgtool" || gameObject.transform.name == "oxygenTool" ||
		   gameObject.transform.name == "bandTool" || gameObject.transform.name == "needleTool" ||
		   gameObject.transform.name == "drip_tool" || gameObject.transform.tag == "item" ||
		   gameObject.transform.name == "coton_Tool")
		{
			gameObject.GetComponent<SpriteRenderer>().enabled = true;
			gameObject.transform.GetChild(0).gameObject.SetActive(false);
			gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
		}
		
		if(gameObject.transform.name== "coton_Tool" || gameObject.transform.name == "bandage")
		{
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = false;
			// Returns to the resting order 11 after being raised to 13 on press.
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = 11;
			
			if(gameObject.transform.name== "coton_Tool")
				GameObject.Find("rub").GetComponent<AudioSource>().Stop ();
		}
		
		if(gameObject.transform.name == "bandTool")
		{
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
		}
	
		if(gameObject.transform.tag == "CheckTools")
		{
			// Lets the check tool's idle iTween animation carry on from where the press paused it.
			iTween.Resume(gameObject);
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
		}
		
		if(gameObject.transform.name == "injection_toolWork" && gameObject.GetComponent<dragValuesContainer>().rect2cont)
		{
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
			// Straightens injection_bottle back to z = 0, undoing the -38 tilt applied on press.
			iTween.RotateTo(GameObject.Find("injection_bottle"),iTween.Hash("z",0f,"time",.5f,"easetype",iTween.EaseType.linear));
		}
		if(gameObject.transform.name == "injection_toolWork" && !gameObject.GetComponent<dragValuesContainer>().rect2cont)
		{
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = false;
		}
		
		if(gameObject.transform.name == "bottle_Test")
		{
			// Always lands on 22 here, whatever i_val set during the press.
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = 22;
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
		}
		
		if(gameObject.transform.name == "CotMedtool" && gameObject.GetComponent<dragValuesContainer>().rect2cont)
		{
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
		}
		
		if(gameObject.transform.name == "CotMedtool" && !gameObject.GetComponent<dragValuesContainer>().rect2cont)
		{
			GameObject.Find("rub").GetComponent<AudioSource>().Stop ();
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = false;
		}
		
		if(gameObject.transform.name == "needleTool")
		{
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = false;
		}
		
		// Mirrors the press branches for bottleTool: the rect2cont stage also restores its own
		// sprite in place of the child's, and both stages bring the hand hint back.
		if(gameObject.transform.name == "bottleTool" && gameObject.GetComponent<dragValuesContainer>().rect2cont)
		{
			gameObject.GetComponent<SpriteRenderer>().enabled = true;
			gameObject.transform.GetChild(0).gameObject.SetActive(false);
			gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
			
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
		}
		if(gameObject.transform.name == "bottleTool" && !gameObject.GetComponent<dragValuesContainer>().rect2cont)
		{
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
		}
		if(gameObject.transform.name == "drip_tool")
		{
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
		}

		if(gameObject.transform.name == "injection_tool1")
		{
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = false;
		}
		if(gameObject.transform.name == "ice_tool")
		{
			// Unlike the coton_Tool branch, the rub sound is stopped only if it is playing.
			if(GameObject.Find("rub").GetComponent<AudioSource>().isPlaying)
				GameObject.Find("rub").GetComponent<AudioSource>().Stop ();
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = false;
		}
		if(gameObject.transform.name == "sprayTool")
		{
			if(GameObject.Find("sprySnd").GetComponent<AudioSource>().isPlaying)
				GameObject.Find("sprySnd").GetComponent<AudioSource>().Stop ();
			
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
			// Stops the spray particles that OnMouseDown started.
			GameObject.Find("spryPart").GetComponent<ParticleSystem>().Stop();
		}

		if(gameObject.transform.name == "Shuger_needle" || gameObject.transform.name=="shuger_machine")
		{
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("ind").GetComponent<SpriteRenderer>().enabled = false;
		}

		
		// Plays on every release that reaches this method, after all tool-specific handling.
		MainPage.effectSounds();
	}
}
