/*
 * Turns player input from keyboard keys, gamepad buttons, joystick axes, mouse, device tilt and
 * on-screen touch controls into a strength from 0 to 1 for each InputRequest. Bindings live in two
 * parallel arrays in saveLoadSettings.currentSettingsData, a primary and a secondary slot per
 * request, which SetDefaultsorSettings fills and GetInput reads. UpdateButtonBits packs every
 * request's GetInput result into a bitmask per call, so ButtonDownGet can report only presses that
 * have just begun. Rebinding runs as SetKeyChanging, then UpdateInputs on each frame polling
 * ReciveHitKey until a new key, button or moved axis is caught and stored in the chosen slot.
 * GetText, GetTextIf360 and GetItemName turn a stored binding into a display label or a short
 * code.
 */
using UnityEngine;

/// <summary>
/// Every field and method is static except Start and Update, so all instances of this component
/// share one set of bindings, bitmasks and rebinding state.
/// </summary>
[System.Serializable]
public class BindingTest : MonoBehaviour {

	/// <summary>
	/// Fills any unset binding slot with defaults, then caches the joystick names. GetTextIf360
	/// reads CurrentInputs without a null check, so the names have to be cached before any label is
	/// built.
	/// </summary>
	public void Start (){
		SetDefaultsorSettings();
		SetUpInputNames();
	}

	/// <summary>
	/// Re-applies the defaults first so a gamepad is never linked with empty slots. On builds other
	/// than PC it needs an active scene object named MogaControllerManager that carries a
	/// Moga_Input component, and it registers the controller after storing that component.
	/// </summary>
	public static void LinkGamepad(){
		SetDefaultsorSettings();
		if(GlobalVars.BuildDevice() != buildDevices.PC){
			GameObject mogaControllerManager = GameObject.Find ("MogaControllerManager");
			// The static field named Input has type Moga_Input, so inside this class the name
			// Input refers to this field rather than to UnityEngine.Input.
			Input = (Moga_Input)mogaControllerManager.GetComponent(typeof(Moga_Input));
			Moga_Input.RegisterMogaController();
		}
	}

	/// <summary>
	/// On each frame this drives only the rebinding capture; the bitmasks are updated only when
	/// UpdateButtonBits is called.
	/// </summary>
	public void Update (){
		UpdateInputs();
	}

	/// <summary>
	/// When true, GetInput ignores the mouse buttons for SHOOT and BOMB and ignores mouse motion
	/// for UP, DOWN, LEFT and RIGHT. The left-button check for mobileSkip and the mouse-hide check
	/// at the end of GetInput still run.
	/// </summary>
	public static bool iggnoreMouse = false;

	/// <summary>
	/// Axis threshold shared by GetInput and ReciveHitKey. A reading counts only when its magnitude
	/// is strictly greater than 0.5, so 0.5 itself is ignored and 0.51 counts.
	/// </summary>
	static float deadZone = 0.5f;

	
	/// <summary>
	/// Assigned by LinkGamepad from the MogaControllerManager object.
	/// </summary>
	static Moga_Input Input;

	/// <summary>
	/// While true, UpdateInputs tries to capture a new binding on each frame and clears this flag
	/// once one is stored. SetKeyChanging does not set it, so the caller sets it after choosing the
	/// slot.
	/// </summary>
	public static bool settingnewKey = false;
	/// <summary>
	/// x selects the array (0 for primary, any other value for secondary) and y is a one-based slot
	/// number. UpdateInputs writes to index y - 1, so (1, 3) targets newkeyBindingsSec[2].
	/// </summary>
	public static Vector2 SettingKey = new Vector2(0,0);

	/// <summary>
	/// Gates MouseToKey; while false, mouse motion reads as zero. SetDefaultsorSettings sets it to
	/// true on every call.
	/// </summary>
	public static bool mouseMovementOn = false;

	public static string MoveUpPrime = "";
	public static string MoveDownPrime = "";
	public static string MoveLeftPrime = "";
	public static string MoveRightPrime = "";
	public static string MoveUpSec = "";
	public static string MoveDownSec = "";
	public static string MoveLeftSec = "";
	public static string MoveRightSec = "";

	
	public static string LookUpPrime = "";
	public static string LookDownPrime = "";
	public static string LookLeftPrime = "";
	public static string LookRightPrime = "";
	public static string LookUpSec = "";
	public static string LookDownSec = "";
	public static string LookLeftSec = "";
	public static string LookRightSec = "";

	public static string ShootPrime = "";
	public static string BombPrime = "";
	public static string PauseOkPrime = "";
	public static string ShootSec = "";
	public static string BombSec = "";
	public static string PauseOkSec = "";

	public static string MenuNavUpPrime = "";
	public static string MenuNavDownPrime = "";
	public static string MenuNavLeftPrime = "";
	public static string MenuNavRightPrime = "";
	public static string MenuNavUpSec = "";
	public static string MenuNavDownSec = "";
	public static string MenuNavLeftSec = "";
	public static string MenuNavRightSec = "";
	public static string MenuOkPrime = "";
	public static string MenuOkSec = "";
	public static string MenuCancelPrime = "";
	public static string MenuCancelSec = "";

	/// <summary>
	/// When this is Dogfight and the saved invertYAxis setting is off, GetInput swaps UP and DOWN
	/// before reading any source.
	/// </summary>
	public static CurrentLevel CurrentLevelType = CurrentLevel.MenuBombingStrafing;

	/// <summary>
	/// Bit n is set when GetInput((InputRequest)n) exceeded 0.1 at the last UpdateButtonBits call.
	/// Because an int has 32 bits and C# uses only the low five bits of a shift count, an enum
	/// member at position 32 would land on bit 0.
	/// </summary>
	public static int ButtonBits = 0; //0000000000000000000000000000
	/// <summary>
	/// Holds the rising edges: bits set at the latest UpdateButtonBits call that were clear at the
	/// call before it.
	/// </summary>
	public static int BounceButtonBits;

	/// <summary>
	/// Marks every primary and secondary slot unset, then re-runs the default fill. On Windows and
	/// OSX players that refills each slot; elsewhere the fill overwrites the listed slots anyway.
	/// The loop bound comes from the primary array, so the secondary array must be at least as
	/// long.
	/// </summary>
	public static void DefaultControlls(){
		for(int i = 0; i < saveLoadSettings.currentSettingsData.newkeyBindingsPrime.Length; i ++){
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[i].inputTypeUsed = inputType.unset;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[i].inputTypeUsed = inputType.unset;
		}
			SetDefaultsorSettings();
	}

	/// <summary>
	/// On Windows player, Windows editor and OSX player, only slots still marked unset get a
	/// default, so saved bindings survive. On every other platform, including the OSX editor, each
	/// listed slot is overwritten. Both branches force the primary TOGGLEPOV slot to unset and
	/// leave the secondary TOGGLEPOV slot as it is. The two branches differ: the look axes, SHOOT
	/// and BOMB, and the pause button each get different defaults.
	/// </summary>
	public static void SetDefaultsorSettings(){
	// Only a slot whose inputTypeUsed is still unset is touched here, so calling this again after
	// the player rebinds changes nothing that was set.
	if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXPlayer){
				//WASD
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.UP].inputTypeUsed == inputType.unset){
					// A key default sets only inputTypeUsed and keyIfKey; GetInput reads keyIfKey
					// only when the type is key.
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.UP].inputTypeUsed = inputType.key;
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.UP].keyIfKey = KeyCode.W;
				}

				// An axis default names the axis and picks a side. UP uses the negative half of
				// Axis2 and DOWN uses the positive half, so GetInput gives UP a value only when
				// Axis2 reads below -0.5 and gives DOWN one only above 0.5.
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.UP].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.UP].inputTypeUsed = inputType.joystick;
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.UP].axisIDIf = "Axis2";
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.UP].postivieIfAxis = false;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.DOWN].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.DOWN].inputTypeUsed = inputType.key;
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.DOWN].keyIfKey = KeyCode.S;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.DOWN].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.DOWN].inputTypeUsed = inputType.joystick;
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.DOWN].axisIDIf = "Axis2";
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.DOWN].postivieIfAxis = true;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LEFT].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LEFT].inputTypeUsed = inputType.key;
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LEFT].keyIfKey = KeyCode.A;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LEFT].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LEFT].inputTypeUsed = inputType.joystick;
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LEFT].axisIDIf = "Axis1";
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LEFT].postivieIfAxis = false;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.RIGHT].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.RIGHT].inputTypeUsed = inputType.key;
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.RIGHT].keyIfKey = KeyCode.D;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.RIGHT].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.RIGHT].inputTypeUsed = inputType.joystick;
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.RIGHT].axisIDIf = "Axis1";
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.RIGHT].postivieIfAxis = true;
				}

				//LOOK

				if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LUP].inputTypeUsed == inputType.unset){
					// The primary look defaults are the keypad digits 8, 2, 4 and 6; the secondary
					// look defaults use Axis5 for vertical and Axis4 for horizontal in this
					// branch.
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LUP].inputTypeUsed = inputType.key;
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LUP].keyIfKey = KeyCode.Keypad8;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LUP].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LUP].inputTypeUsed = inputType.joystick;
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LUP].axisIDIf = "Axis5";
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LUP].postivieIfAxis = false;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LDOWN].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LDOWN].inputTypeUsed = inputType.key;
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LDOWN].keyIfKey = KeyCode.Keypad2;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LDOWN].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LDOWN].inputTypeUsed = inputType.joystick;
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LDOWN].axisIDIf = "Axis5";
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LDOWN].postivieIfAxis = true;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LLEFT].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LLEFT].inputTypeUsed = inputType.key;
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LLEFT].keyIfKey = KeyCode.Keypad4;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LLEFT].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LLEFT].inputTypeUsed = inputType.joystick;
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LLEFT].axisIDIf = "Axis4";
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LLEFT].postivieIfAxis = false;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LRIGHT].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LRIGHT].inputTypeUsed = inputType.key;
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LRIGHT].keyIfKey = KeyCode.Keypad6;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LRIGHT].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LRIGHT].inputTypeUsed = inputType.joystick;
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LRIGHT].axisIDIf = "Axis4";
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LRIGHT].postivieIfAxis = true;
				}

				//ATK

				if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.SHOOT].inputTypeUsed == inputType.unset){
					// In this branch SHOOT and BOMB share Axis3 on the secondary slot: the
					// negative half fires SHOOT and the positive half fires BOMB, so one axis
					// drives two requests.
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.SHOOT].inputTypeUsed = inputType.key;
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.SHOOT].keyIfKey = KeyCode.Space;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.SHOOT].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.SHOOT].inputTypeUsed = inputType.joystick;
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.SHOOT].axisIDIf = "Axis3";
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.SHOOT].postivieIfAxis = false;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.BOMB].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.BOMB].inputTypeUsed = inputType.key;
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.BOMB].keyIfKey = KeyCode.E;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.BOMB].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.BOMB].inputTypeUsed = inputType.joystick;
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.BOMB].axisIDIf = "Axis3";
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.BOMB].postivieIfAxis = true;
				}

				//PAUSE
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.PAUSE].inputTypeUsed == inputType.unset){
					// The primary PAUSE default here is Escape, the same key that the MenuCancel
					// default uses below, so one Escape press reads as both requests.
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.PAUSE].inputTypeUsed = inputType.key;
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.PAUSE].keyIfKey = KeyCode.Escape;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.PAUSE].inputTypeUsed == inputType.unset){
					// A button binding sets only inputTypeUsed and buttonIdIf; any axis fields
					// already in the slot are left untouched, and GetInput ignores them for this
					// type.
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.PAUSE].inputTypeUsed = inputType.button;
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.PAUSE].buttonIdIf = "Button8";
				}

				//TOGGLEPOV
				
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.TOGGLEPOV].inputTypeUsed = inputType.unset;
				
				//MenuNavUp
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavUp].inputTypeUsed == inputType.unset){
					// The menu navigation defaults repeat the movement layout on the arrow keys,
					// with the same Axis2 and Axis1 halves as UP, DOWN, LEFT and RIGHT on the
					// secondary slots.
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavUp].inputTypeUsed = inputType.key;
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavUp].keyIfKey = KeyCode.UpArrow;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavUp].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavUp].inputTypeUsed = inputType.joystick;
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavUp].axisIDIf = "Axis2";
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavUp].postivieIfAxis = false;
				}
				
				//MenuNavDown
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavDown].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavDown].inputTypeUsed = inputType.key;
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavDown].keyIfKey = KeyCode.DownArrow;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavDown].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavDown].inputTypeUsed = inputType.joystick;
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavDown].axisIDIf = "Axis2";
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavDown].postivieIfAxis = true;
				}
				
				//MenuNavLeft
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavLeft].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavLeft].inputTypeUsed = inputType.key;
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavLeft].keyIfKey = KeyCode.LeftArrow;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavLeft].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavLeft].inputTypeUsed = inputType.joystick;
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavLeft].axisIDIf = "Axis1";
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavLeft].postivieIfAxis = false;
				}
				
				//MenuNavRight
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavRight].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavRight].inputTypeUsed = inputType.key;
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavRight].keyIfKey = KeyCode.RightArrow;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavRight].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavRight].inputTypeUsed = inputType.joystick;
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavRight].axisIDIf = "Axis1";
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavRight].postivieIfAxis = true;
				}
				
				//MenuOk
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuOk].inputTypeUsed == inputType.unset){
					// MenuOk defaults to Return and Button1; UpdateInputs skips capture while
					// either of these is the reading, so the press that confirms a rebind is not
					// stored as the binding.
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuOk].inputTypeUsed = inputType.key;
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuOk].keyIfKey = KeyCode.Return;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuOk].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuOk].inputTypeUsed = inputType.button;
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuOk].buttonIdIf = "Button1";
				}

				//MenuCancel
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuCancel].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuCancel].inputTypeUsed = inputType.key;
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuCancel].keyIfKey = KeyCode.Escape;
				}
				
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuCancel].inputTypeUsed == inputType.unset){
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuCancel].inputTypeUsed = inputType.button;
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuCancel].buttonIdIf = "Button2";
				}
			}else{

							//WASD
				//UP
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.UP].inputTypeUsed = inputType.key;
				// On platforms outside the desktop check, every listed slot is written without
				// looking at what was saved, so these defaults replace any custom binding each
				// time this method runs.
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.UP].keyIfKey = KeyCode.W;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.UP].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.UP].axisIDIf = "Axis2";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.UP].postivieIfAxis = false;
				//DOWN
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.DOWN].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.DOWN].keyIfKey = KeyCode.S;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.DOWN].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.DOWN].axisIDIf = "Axis2";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.DOWN].postivieIfAxis = true;
				//LEFT
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LEFT].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LEFT].keyIfKey = KeyCode.A;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LEFT].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LEFT].axisIDIf = "Axis1";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LEFT].postivieIfAxis = false;
				//RIGHT
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.RIGHT].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.RIGHT].keyIfKey = KeyCode.D;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.RIGHT].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.RIGHT].axisIDIf = "Axis1";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.RIGHT].postivieIfAxis = true;

	//LOOK

				//LUP
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LUP].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LUP].keyIfKey = KeyCode.Keypad8;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LUP].inputTypeUsed = inputType.joystick;
				// In this branch the look axes move to Axis4 for vertical and Axis3 for
				// horizontal, instead of Axis5 and Axis4.
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LUP].axisIDIf = "Axis4";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LUP].postivieIfAxis = false;
				//LDOWN
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LDOWN].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LDOWN].keyIfKey = KeyCode.Keypad2;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LDOWN].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LDOWN].axisIDIf = "Axis4";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LDOWN].postivieIfAxis = true;
				//LLEFT
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LLEFT].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LLEFT].keyIfKey = KeyCode.Keypad4;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LLEFT].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LLEFT].axisIDIf = "Axis3";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LLEFT].postivieIfAxis = false;
				//LRIGHT
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LRIGHT].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.LRIGHT].keyIfKey = KeyCode.Keypad6;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LRIGHT].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LRIGHT].axisIDIf = "Axis3";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.LRIGHT].postivieIfAxis = true;

	//ATK

				//SHOOT
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.SHOOT].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.SHOOT].keyIfKey = KeyCode.Space;
				// In this branch SHOOT and BOMB use Button1 and Button2 on the secondary slot
				// instead of the two halves of Axis3.
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.SHOOT].inputTypeUsed = inputType.button;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.SHOOT].buttonIdIf = "Button1";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.SHOOT].postivieIfAxis = true;
				//BOMB
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.BOMB].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.BOMB].keyIfKey = KeyCode.E;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.BOMB].inputTypeUsed = inputType.button;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.BOMB].buttonIdIf = "Button2";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.BOMB].postivieIfAxis = true;

	//PAUSE

				//PAUSE
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.PAUSE].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.PAUSE].keyIfKey = KeyCode.Escape;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.PAUSE].inputTypeUsed = inputType.button;
				// In this branch PAUSE uses Button11 on the secondary slot, where the desktop
				// branch uses Button8.
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.PAUSE].buttonIdIf = "Button11";
				
				//TOGGLEPOV
				
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.TOGGLEPOV].inputTypeUsed = inputType.unset;
				
	//MENUNAV

				//MenuNavUP
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavUp].inputTypeUsed = inputType.key;
				// In this branch the menu defaults match the desktop ones, including Button1 for
				// MenuOk and Button2 for MenuCancel.
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavUp].keyIfKey = KeyCode.UpArrow;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavUp].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavUp].axisIDIf = "Axis2";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavUp].postivieIfAxis = false;
				//MenuNavDown
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavDown].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavDown].keyIfKey = KeyCode.DownArrow;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavDown].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavDown].axisIDIf = "Axis2";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavDown].postivieIfAxis = true;
				//MenuNavLeft
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavLeft].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavLeft].keyIfKey = KeyCode.LeftArrow;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavLeft].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavLeft].axisIDIf = "Axis1";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavLeft].postivieIfAxis = false;
				//MenuNavRight
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavRight].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavRight].keyIfKey = KeyCode.RightArrow;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavRight].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavRight].axisIDIf = "Axis1";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuNavRight].postivieIfAxis = true;
				//MenuOk
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuOk].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuOk].keyIfKey = KeyCode.Return;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuOk].inputTypeUsed = inputType.button;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuOk].buttonIdIf = "Button1";
				//MenuCancel
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuCancel].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuCancel].keyIfKey = KeyCode.Escape;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuCancel].inputTypeUsed = inputType.button;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputRequest.MenuCancel].buttonIdIf = "Button2";
			}
			// Runs after either branch, so any call to this method switches mouse movement back
			// on.
			mouseMovementOn = true;
	}
	
	/// <summary>
	/// Hands the shared currentSettingsData to saveLoadSettings.Serialize, so every binding change
	/// made here is stored only through that call.
	/// </summary>
	public static void SaveSettings(){
		saveLoadSettings.Serialize();
	}

	/// <summary>
	/// Returns true when Moga_Input reports any key, or otherwise when any of the button names
	/// Button1 through Button15 is held.
	/// </summary>
	public static bool AnyKey(){
		if(Moga_Input.anyKey){
			return true;
		}else{
		// The loop starts at 1 and stops before 16, so exactly the names Button1 to Button15 are
		// polled.
		for(int i = 1; i < 16; i++){
			if(Moga_Input.GetButton("Button" + i)){
				return true;
			}
		}
		return false;
		}
	}

	/// <summary>
	/// Turns the analog results into a bitmask of held requests and computes which requests started
	/// being held since the previous call. ButtonDownGet means "pressed this frame" only if this
	/// runs once per frame: a second call in the same frame would yield ~held AND held, which is
	/// zero. GetInput runs for every request here, so its side effects also run, and onScreenPause
	/// is consumed.
	/// </summary>
	public static void UpdateButtonBits(){
		// While the overlay is visible, both masks keep their last values, so no new edges appear
		// until it closes.
		if(GlobalVars.steamOverlayVisible) return;
		// Stores the inverse of the previous held mask before ButtonBits is rebuilt, so it can be
		// ANDed with the new mask at the end.
		BounceButtonBits = ~ButtonBits;
		// The loop casts 0 to count - 1 into InputRequest, so the enum's members must have the
		// consecutive values 0, 1, 2 and so on for each bit to match a real request.
		int requests = System.Enum.GetNames(typeof(InputRequest)).Length;
		ButtonBits = 0;
		for(int iterator = 0; iterator < requests; iterator ++){
			// A request counts as held above 0.1. Any keyboard, button or axis hit gives 0.5 or
			// more and always counts, but a tilt or on-screen value of 0.05 does not.
			if(GetInput((InputRequest)iterator) > 0.1f){
				ButtonBits = ButtonBits | (1 << iterator);
			}
		}
		// Example: previous held mask 0101 and new mask 0110 give ~0101 AND 0110 = 0010, so only
		// request 1 reports a new press; request 2 is still held and request 0 was released.
		BounceButtonBits = BounceButtonBits & ButtonBits;

	
	}

	/// <summary>
	/// Reads only the edge mask from the last UpdateButtonBits call; it never polls devices itself.
	/// </summary>
	public static bool ButtonDownGet(InputRequest InputReq){
		return ((BounceButtonBits &  (1 << (int)InputReq)) !=0);
	}

	/// <summary>
	/// Joystick names cached by SetUpInputNames or SetCurrInputs. The field stays null until one of
	/// them runs; GetXboxControllerPluggedIn checks for null, but GetTextIf360 does not.
	/// </summary>
	public static string[] CurrentInputs;
	/// <summary>
	/// Rebinding gate: false until UpdateInputs sees a frame whose reading is neither Return nor
	/// Button1.
	/// </summary>
	public static bool FrameAfter = false;
	
	/// <summary>
	/// When true, GetInput also reads the on-screen stick and buttons below.
	/// </summary>
	public static bool onScreenControls = true;
	/// <summary>
	/// While true, GetInput returns 1 for SHOOT and BOMB when on-screen controls are on; these
	/// flags are held states, not one-shot.
	/// </summary>
	public static bool onScreenShoot = false;
	public static bool onScreenBomb = false;
	/// <summary>
	/// One-shot: GetInput returns 1 for PAUSE once and clears this flag in the same read.
	/// </summary>
	public static bool onScreenPause = false;
	
	/// <summary>
	/// On-screen stick vector. GetInput reads positive y as UP, negative y as DOWN, positive x as
	/// RIGHT and negative x as LEFT.
	/// </summary>
	public static Vector2 onScreenValue = new Vector2(0,0);
	
	
	/// <summary>
	/// Mouse delta cached for the current frame by MouseToKey and clamped in place.
	/// </summary>
	public static Vector2 moveDirection = new Vector2(0,0);

	public static Vector2 GetOnScreenInput(){
		return(onScreenValue);
	}

	/// <summary>
	/// Reads Mouse X and Mouse Y once per frame, caches them, and clamps each to -1 to 1. GetInput
	/// calls this many times per request, and each call after the first in a frame reuses the
	/// cached vector. Example: a raw Mouse X of 2.5 returns x = 1.
	/// </summary>
	public static Vector2 MouseToKey(){
		if(mouseMovementOn){
			// expectedFrame differs from Time.frameCount only on the first call in a new frame, so
			// the axes are read once per frame.
			if(expectedFrame != Time.frameCount){
				expectedFrame = Time.frameCount;
				moveDirection = new Vector2(Moga_Input.GetAxis("Mouse X"),Moga_Input.GetAxis("Mouse Y"));
			}
			
			// Multiplying by 1 keeps the scale; only the clamp changes the value, and because it
			// writes back into moveDirection, later calls in the same frame see values already
			// clamped.
			moveDirection.x = Mathf.Clamp(moveDirection.x * 1,-1,1);
			moveDirection.y = Mathf.Clamp(moveDirection.y  * 1,-1,1);
			return(moveDirection);
		}else{
			// While mouse movement is off, this returns zero, so GetInput's mouse steps never fire
			// and the end-of-read check never shows the mouse.
			return(new Vector2(0,0));
		}
	}

	/// <summary>
	/// Set true by GetInput when a key, button or axis binding fires (except for PAUSE and
	/// MenuNavCancel) or when Moga_Input reports Moga use. It is set false by a recent touch, and
	/// on PC builds at the start of each GetInput.
	/// </summary>
	public static bool touchControllsHidden = false;

	/// <summary>
	/// Builds one request's value by running the sources in a fixed order: mouse buttons, the
	/// Dogfight swap, tilt and mouse motion, the primary binding, the secondary binding, then the
	/// on-screen controls. The tilt and mouse steps overwrite the value, while the binding and
	/// on-screen stick steps only raise it, and the result is clamped to 0 to 1. Each call can also
	/// change touchControllsHidden, HiddenMouse, onScreenPause and Moga_Input.mogaUsed.
	/// </summary>
	public static float GetInput(InputRequest InputReq){

		float outValue;

		// Walks the touches from last to first; any touch whose deltaTime is under 0.1 seconds
		// shows the touch controls again.
		int touchIndex = Moga_Input.touchCount -1;
		while(touchIndex > -1 ){
			if(Moga_Input.GetTouch(touchIndex).deltaTime < 0.1f){
				touchControllsHidden = false;
			}
			touchIndex -= 1;
		}
		// On PC builds this reset runs on every call, but a binding hit later in the same call
		// still sets the flag back to true.
		if(GlobalVars.BuildDevice() == buildDevices.PC){
			touchControllsHidden = false;
		}

		// mogaUsed is consumed here: the first GetInput call after it is raised hides touch
		// controls and clears it, so later calls in the same frame do not see it.
		if(Moga_Input.mogaUsed == true){
			Moga_Input.mogaUsed = false;
			touchControllsHidden = true;
		}

		string primKey = "";
		string secKey = "";


		//touch
		outValue = 0;

		// mobileSkip reads the left mouse button without checking iggnoreMouse, so it fires even
		// when mouse input is ignored.
		if(InputReq == InputRequest.mobileSkip){
			if(Moga_Input.GetMouseButton(0)){
				outValue = 1;
			}
		}
		// SHOOT is 1 while the left mouse button is held.
		if(InputReq == InputRequest.SHOOT  && !iggnoreMouse){
				if(Moga_Input.GetMouseButton(0)){
					outValue = 1;
				}

		}
	
		// BOMB uses the button-up query on the right button, unlike SHOOT's held query, so it
		// gives 1 only on the release reading and not during the hold.
		if(InputReq == InputRequest.BOMB  && !iggnoreMouse){
				if(Moga_Input.GetMouseButtonUp(1)){
					outValue = 1;
				}
		}

		// The swap runs before tilt, mouse and bindings are read, so in Dogfight with inversion
		// off, asking for UP returns what DOWN's sources give and the reverse. The menu navigation
		// requests are never swapped, and UpdateButtonBits then records the swapped value under
		// the requested bit.
		if(!saveLoadSettings.currentSettingsData.invertYAxis && BindingTest.CurrentLevelType == CurrentLevel.Dogfight){
			if(InputReq == InputRequest.UP){
				InputReq = InputRequest.DOWN;
			}else if(InputReq == InputRequest.DOWN){
				InputReq = InputRequest.UP;
			}
		}

		// Tilt feeds four requests: positive x gives UP, negative x gives DOWN, positive y gives
		// LEFT and negative y gives RIGHT. Example: (0.3, -0.6) gives UP 0.3 and RIGHT 0.6, with
		// DOWN and LEFT left at 0.
		Vector2 accelData = GyroForceGet.GetXYFromRotation();

		// Tilt sets the value first and positive mouse motion then replaces it outright, even when
		// smaller. Example: tilt 0.8 with mouse y 0.2 gives 0.2 at this point.
		if(InputReq == InputRequest.UP){
			if(accelData.x > 0){
				outValue = Mathf.Abs(accelData.x);
			}
			if(!iggnoreMouse){
				if(MouseToKey().y > 0){
					outValue = MouseToKey().y;
				}
			}
		}

		// DOWN returns the size of negative mouse y, so a mouse y of -0.4 gives 0.4.
		if(InputReq == InputRequest.DOWN){
			if(accelData.x < 0){
				outValue = Mathf.Abs(accelData.x);
			}
			if(!iggnoreMouse){
				if(MouseToKey().y < 0){
					outValue = -MouseToKey().y;
				}
			}
		}

		// LEFT takes the size of negative mouse x, mirroring RIGHT's use of positive x below.
		if(InputReq == InputRequest.LEFT){
			if(accelData.y > 0){
				outValue = Mathf.Abs(accelData.y);
			}
			primKey = MoveLeftPrime;
			secKey = MoveLeftSec;
			if(!iggnoreMouse){
				if(MouseToKey().x < 0){
					outValue = -MouseToKey().x;
				}
			}
		}

		if(InputReq == InputRequest.RIGHT){
		if(accelData.y < 0){
				outValue = Mathf.Abs(accelData.y);
			}
			primKey = MoveRightPrime;
			secKey =  MoveRightSec;
			if(!iggnoreMouse){
				if(MouseToKey().x > 0){
					outValue = MouseToKey().x;
				}
			}
		}


		//keyboard

		if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputReq].inputTypeUsed == inputType.key){
			// The primary binding only raises the value. A held key or button gives 1 unless the
			// value is already 1 or more, and an axis past the dead zone replaces it only when its
			// magnitude is larger. Each hit hides the touch controls, except for PAUSE and
			// MenuNavCancel.
			if(Moga_Input.GetKey(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputReq].keyIfKey)){
				if(!(outValue >= 1)){
					outValue = 1;
					if(!(InputReq == InputRequest.PAUSE || InputReq == InputRequest.MenuNavCancel))
					touchControllsHidden = true;
				}
			}
		}else if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputReq].inputTypeUsed == inputType.button){
			if(Moga_Input.GetButton(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputReq].buttonIdIf)){
				if(!(outValue >= 1)){
					outValue = 1;
					if(!(InputReq == InputRequest.PAUSE || InputReq == InputRequest.MenuNavCancel))
						touchControllsHidden = true;
				}
			}
		}else if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputReq].inputTypeUsed == inputType.joystick){
			// A binding with postivieIfAxis set reads the positive
			// half of the axis and one without it reads the negative half. Only values past
			// deadZone (0.5) count, so a stick at 0.4 gives nothing, and one at -0.8 on a negative
			// binding gives 0.8.
			if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputReq].postivieIfAxis){
				float val = Moga_Input.GetAxis (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputReq].axisIDIf);
				if(val > deadZone && !(outValue >= Mathf.Abs(val))){
					outValue = Mathf.Abs(val);
					if(!(InputReq == InputRequest.PAUSE || InputReq == InputRequest.MenuNavCancel))
						touchControllsHidden = true;
				}
			}else{
				float val = Moga_Input.GetAxis (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputReq].axisIDIf);
				if(val < -deadZone && !(outValue >= Mathf.Abs(val))){
					outValue = Mathf.Abs(val);
					if(!(InputReq == InputRequest.PAUSE || InputReq == InputRequest.MenuNavCancel))
						touchControllsHidden = true;
				}
			}
		}

		// The secondary binding follows the same raise-only rules, so whichever of the two slots
		// reads stronger wins. Example: primary axis -0.7 and secondary key held give 1.
		if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputReq].inputTypeUsed == inputType.key){
			if(Moga_Input.GetKey(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputReq].keyIfKey)){
				if(!(outValue >= 1)){
					outValue = 1;
					if(!(InputReq == InputRequest.PAUSE || InputReq == InputRequest.MenuNavCancel))
						touchControllsHidden = true;
				}
			}
		}else if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputReq].inputTypeUsed == inputType.button){
			if(Moga_Input.GetButton(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputReq].buttonIdIf)){
				if(!(outValue >= 1)){
					outValue = 1;
					if(!(InputReq == InputRequest.PAUSE || InputReq == InputRequest.MenuNavCancel))
						touchControllsHidden = true;
				}
			}
		}else if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputReq].inputTypeUsed == inputType.joystick){
			// The axis is read once before the side is chosen, unlike the primary branch, which
			// reads it inside each side.
			float val = Moga_Input.GetAxis (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputReq].axisIDIf);
			if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputReq].postivieIfAxis){
				if(val > deadZone && !(outValue >= Mathf.Abs(val))){
					outValue = Mathf.Abs(val);
					if(!(InputReq == InputRequest.PAUSE || InputReq == InputRequest.MenuNavCancel))
						touchControllsHidden = true;
				}
			}else{
				if(val < -deadZone && !(outValue >= Mathf.Abs(val))){
					outValue = Mathf.Abs(val);
					if(!(InputReq == InputRequest.PAUSE || InputReq == InputRequest.MenuNavCancel))
						touchControllsHidden = true;
				}
			}
		}


		//OnScreen
		
		if(onScreenControls){
			// The on-screen stick raises a direction only when its component is larger than the
			// value so far. The on-screen SHOOT, BOMB and PAUSE flags force 1 whatever came
			// before.
			switch(InputReq){
			case InputRequest.UP:
				// Example: a mouse value of 0.3 for UP with an on-screen y of 0.7 becomes 0.7;
				// with on-screen y at 0.2 it stays 0.3.
				if(outValue < GetOnScreenInput().y){
				if(GetOnScreenInput().y > 0){
					outValue = Mathf.Abs(GetOnScreenInput().y);
					}
				}
				break;
			case InputRequest.DOWN:
				// DOWN compares against the negated y, so an on-screen y of -0.4 beats a current
				// value below 0.4 and gives 0.4.
				if(outValue < -GetOnScreenInput().y){
					if(GetOnScreenInput().y < 0){
						outValue = Mathf.Abs(GetOnScreenInput().y);
					}
				}
				break;
			case InputRequest.RIGHT:
				if(outValue < GetOnScreenInput().x){
					if(GetOnScreenInput().x > 0){
						outValue = Mathf.Abs(GetOnScreenInput().x);
					}
				}
				break;
			case InputRequest.LEFT:
				if(outValue < -GetOnScreenInput().x){
					if(GetOnScreenInput().x < 0){
						outValue = Mathf.Abs(GetOnScreenInput().x);
					}
				}
				break;
			case InputRequest.SHOOT:
				if(onScreenShoot){
					outValue = 1;
				}
				break;
			case InputRequest.BOMB:
				if(onScreenBomb){
					outValue = 1;
				}
				break;
			case InputRequest.PAUSE:
				if(onScreenPause){
					outValue = 1;
					// Cleared on read, so one on-screen pause tap produces a single reading of 1
					// and the next call sees 0.
					onScreenPause = false;
				}
				break;
			}
		}
		// Mouse and binding values are already within 0 to 1, but tilt and on-screen magnitudes
		// are not limited here, so this clamp sets the final range.
		outValue = Mathf.Clamp(outValue,0,1);

		// A nonzero menu navigation reading marks the mouse as hidden.
		if(InputReq == InputRequest.MenuNavUp || InputReq == InputRequest.MenuNavDown || InputReq == InputRequest.MenuNavLeft || InputReq == InputRequest.MenuNavRight){
			if(outValue != 0){
				MouseHideCalc(true);
			}
		}
		
		// This check runs after the menu check and for every request, so any mouse movement this
		// frame shows the mouse again, even when menu navigation also fired in the same call.
		if(MouseToKey().y > 0 || MouseToKey().y < 0 ||  MouseToKey().x > 0 ||  MouseToKey().x < 0){
			MouseHideCalc(false);
		}

		return outValue;


	}

	/// <summary>
	/// Sets HiddenMouse to the argument: true hides the mouse and false shows it. The comparison
	/// only skips a write when the value is unchanged.
	/// </summary>
	public static void MouseHideCalc(bool MouseUsed){
		if(MouseUsed != HiddenMouse){
			HiddenMouse = MouseUsed;
		}
	}

	/// <summary>
	/// Starts hidden until the mouse moves while mouse movement is on.
	/// </summary>
	public static bool HiddenMouse = true;

	//this expectedframe crap is becuase android will let you get a key once, and returns true
	//for every request on the same frame, even if we called it multiple times.
	//So we cache it	how 1337
	//only 1337 th's count.
	public static int expectedFrame = 999;

	/// <summary>
	/// Snapshots every axis before capture starts, so ReciveHitKey ignores axes that are merely
	/// resting off centre. It stores the target slot and resets FrameAfter so the confirming press
	/// is skipped.
	/// </summary>
	public static void SetKeyChanging(Vector2 ButtonID){
		RecordAllAxisPossitionsforChange();
		SettingKey = ButtonID;
		FrameAfter = false;
	}

	/// <summary>
	/// Runs the capture in two phases per frame. Until FrameAfter is true, it only waits for a
	/// reading that is neither Return nor Button1. After that it stores the first reading that is
	/// not unset into the slot chosen by SettingKey, then switches capture off.
	/// </summary>
	public static void UpdateInputs(){
		if(settingnewKey){
			ControllSettings PossibleBinding = ReciveHitKey();
			// Any frame with no input, or with a key or button other than those two, counts as
			// released and opens the capture phase from the next frame.
			if(!FrameAfter){
				if(PossibleBinding.keyIfKey != KeyCode.Return && PossibleBinding.buttonIdIf != "Button1")//Menu okay
					FrameAfter = true;
			}else{
				// Frames with nothing new pressed leave capture running, so it waits until the
				// player presses something.
				if(PossibleBinding.inputTypeUsed == inputType.unset) return;
				// When SettingKey.y is 999, nothing is stored and settingnewKey stays true, so
				// capture keeps running.
				if(SettingKey.y != 999){ //there should never be a problem with this, but if we break things.....
					if(SettingKey.x == 0){
						// The captured ControllSettings replaces the whole slot, overwriting every
						// field of the previous binding.
						saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)SettingKey.y -1] = PossibleBinding;
					}else{
						saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)SettingKey.y -1] = PossibleBinding;
					}
			// SettingKey is reset to (0, 0) along with the flag, so a stale slot cannot be written
			// by a later capture that skips SetKeyChanging.
			settingnewKey = false; //we have changed the axisID. turn offf the key finder.
			SettingKey.y = 0;
				SettingKey.x = 0;
			}
		}
		}
	}

	/// <summary>
	/// Replaces the cached joystick name list that GetTextIf360 and GetXboxControllerPluggedIn
	/// scan.
	/// </summary>
	public static void SetCurrInputs(string[] InputsIn){
		CurrentInputs = InputsIn;
	}

	/// <summary>
	/// The names are cached rather than queried on each use, so a controller plugged in later
	/// appears only after this runs again.
	/// </summary>
	public static void SetUpInputNames(){
		SetCurrInputs(Moga_Input.GetJoystickNames());
	}
		
	/// <summary>
	/// InputInput.x picks the primary (0) or secondary array, and y is one-based, so slot y - 1 is
	/// read. A non-empty controller label from GetTextIf360 wins. Otherwise the result is a
	/// translated prefix plus the key name, button name or axis number with its sign, or "N/A" when
	/// the slot is unset.
	/// </summary>
	public static string GetText(Vector2 InputInput){
				string xboxText = GetTextIf360(InputInput);
				if(xboxText != ""){
					return(xboxText);
				} 
					if(InputInput.x == 0){
						if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].inputTypeUsed == inputType.key){
							return(Translator.GetText("#KeyboardKey") + " " + saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].keyIfKey);
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].inputTypeUsed == inputType.button){
							return(Translator.GetText("#ButtonKey") + " " + saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].buttonIdIf);
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].inputTypeUsed == inputType.joystick){
							string direction = " +";
							if(!saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].postivieIfAxis) direction = " -";
							// Index 4 is the first digit after "Axis", and a second digit is added
							// when the name is six characters long. Example: "Axis10" on the
							// positive side gives "10 +", and "Axis3" on the negative side gives
							// "3 -".
							string axisNumber = saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].axisIDIf[4].ToString();
							if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].axisIDIf.Length == 6) axisNumber = axisNumber + saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].axisIDIf[5].ToString();
							return(Translator.GetText("#Axis") + " " + axisNumber + direction);
						}else{
							return("N/A");
						}
					}else{
						// The secondary array is read with the same one-based rule and the same
						// text format.
						if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].inputTypeUsed == inputType.key){
							return(Translator.GetText("#KeyboardKey") + " " + saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].keyIfKey);
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].inputTypeUsed == inputType.button){
							return(Translator.GetText ("#ButtonKey") + " " + saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].buttonIdIf);
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].inputTypeUsed == inputType.joystick){
							string direction = " +";
							if(!saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].postivieIfAxis) direction = " -";
							string axisNumber = saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].axisIDIf[4].ToString();
							if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].axisIDIf.Length == 6) axisNumber = axisNumber + saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].axisIDIf[5].ToString();
						return(Translator.GetText("#Axis") + " " + axisNumber + direction);
						}else{
							return("N/A");
						}
					}
			}
		
		/// <summary>
		/// Returns a controller label only when a cached joystick name contains "XBOX" or "360".
		/// The match is case-sensitive, so "Xbox" does not match. Key bindings, unset slots, button
		/// names outside Button1 to Button10, unlisted axes and the negative side of Axis9 and
		/// Axis10 all return "", which makes GetText fall back to its generic wording.
		/// </summary>
		public static string GetTextIf360(Vector2 InputInput){
			
			string Output = "";
			
		
			// The scan does not stop at the first match; it only records whether any name matched.
			bool Any360Found = false;
			// CurrentInputs is set by Start (SetUpInputNames) or SetCurrInputs.
			int currInput = CurrentInputs.Length - 1;
			while(currInput > -1){
				if(CurrentInputs[currInput].Contains("XBOX") || CurrentInputs[currInput].Contains("360")){
					Any360Found = true;
				}
				currInput -= 1;
			}
			
			if(Any360Found == true){
		
			// Uses the same one-based slot rule as GetText, subtracting 1 from y.
			if(InputInput.x == 0){
				if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].inputTypeUsed == inputType.key){
					Output = "";
				}else if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].inputTypeUsed == inputType.button){
						if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].buttonIdIf == "Button1"){
							Output = "360 A";
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].buttonIdIf == "Button2"){
							Output = "360 B";
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].buttonIdIf == "Button3"){
							Output = "360 X";
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].buttonIdIf == "Button4"){
							Output = "360 Y";
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].buttonIdIf == "Button5"){
							Output = "360 LB";
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].buttonIdIf == "Button6"){
							Output = "360 RB";
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].buttonIdIf == "Button7"){
							Output = "360 Back";
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].buttonIdIf == "Button8"){
							Output = "360 Start";
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].buttonIdIf == "Button9"){
							Output = "360 LSD";
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].buttonIdIf == "Button10"){
							Output = "360 RSD";
						}
					}else if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].inputTypeUsed == inputType.joystick){
						// Each axis test is a separate if, not an else-if, but the names compared
						// are distinct, so at most one of them sets Output.
						if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].axisIDIf == "Axis2"){
							// postivieIfAxis selects the positive side:
							// down for Axis2/5/7 and right for Axis1/4/6.
							if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].postivieIfAxis){
								Output = "360 LS " + Translator.GetText("#Down");
							}else{
								Output = "360 LS " + Translator.GetText("#Up");
							}
						}
						if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].axisIDIf == "Axis1"){
							if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].postivieIfAxis){
								Output = "360 LS " + Translator.GetText("#Right");
							}else{
								Output = "360 LS " + Translator.GetText("#Left");
							}
						}
						
						
						if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].axisIDIf == "Axis5"){
							if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].postivieIfAxis){
								Output = "360 RS " + Translator.GetText("#Down");
							}else{
								Output = "360 RS " + Translator.GetText("#Up");
							}
						}
						if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].axisIDIf == "Axis4"){
							if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].postivieIfAxis){
								Output = "360 RS " + Translator.GetText("#Right");
							}else{
								Output = "360 RS " + Translator.GetText("#Left");
							}
						}
						
				
						if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].axisIDIf == "Axis7"){
							if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].postivieIfAxis){
								Output = "360 D  " + Translator.GetText("#Down");
							}else{
								Output = "360 D " + Translator.GetText("#Up");
							}
						}
						if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].axisIDIf == "Axis6"){
							if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].postivieIfAxis){
								Output = "360 D " + Translator.GetText("#Right");
							}else{
								Output = "360 D " + Translator.GetText("#Left");
							}
						}
						
					
				// Only the positive side of Axis9 and Axis10 gets a trigger label; a negative
				// binding on either one leaves Output empty.
				if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].axisIDIf == "Axis9"){
					if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].postivieIfAxis){
						Output = "360 LT";
					}
				}
				
				if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].axisIDIf == "Axis10"){
					if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y -1].postivieIfAxis){
						Output = "360 RT";
					}
				}
						
					}
			}else{
				// The secondary branch repeats the same button and axis label tables for the
				// secondary array.
				if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].inputTypeUsed == inputType.key){
					Output = "";
				}else if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].inputTypeUsed == inputType.button){
						if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].buttonIdIf == "Button1"){
							Output = "360 A";
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].buttonIdIf == "Button2"){
							Output = "360 B";
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].buttonIdIf == "Button3"){
							Output = "360 X";
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].buttonIdIf == "Button4"){
							Output = "360 Y";
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].buttonIdIf == "Button5"){
							Output = "360 LB";
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].buttonIdIf == "Button6"){
							Output = "360 RB";
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].buttonIdIf == "Button7"){
							Output = "360 Back";
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].buttonIdIf == "Button8"){
							Output = "360 Start";
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].buttonIdIf == "Button9"){
							Output = "360 LSD";
						}else if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].buttonIdIf == "Button10"){
							Output = "360 RSD";
						}
					}else if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].inputTypeUsed == inputType.joystick){
						if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].axisIDIf == "Axis2"){
							if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].postivieIfAxis){
								Output = "360 LS " + Translator.GetText("#Down");
							}else{
								Output = "360 LS " + Translator.GetText("#Up");
							}
						}
						if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].axisIDIf == "Axis1"){
							if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].postivieIfAxis){
								Output = "360 LS " + Translator.GetText("#Right");
							}else{
								Output = "360 LS " + Translator.GetText("#Left");
							}
						}
						
						
						if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].axisIDIf == "Axis5"){
							if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].postivieIfAxis){
								Output = "360 RS " + Translator.GetText("#Down");
							}else{
								Output = "360 RS " + Translator.GetText("#Up");
							}
						}
						if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].axisIDIf == "Axis4"){
							if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].postivieIfAxis){
								Output = "360 RS " + Translator.GetText("#Right");
							}else{
								Output = "360 RS " + Translator.GetText("#Left");
							}
						}
						
						
						if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].axisIDIf == "Axis7"){
							if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].postivieIfAxis){
								Output = "360 D  " + Translator.GetText("#Down");
							}else{
								Output = "360 D " + Translator.GetText("#Up");
							}
						}
						if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].axisIDIf == "Axis6"){
							if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].postivieIfAxis){
								Output = "360 D " + Translator.GetText("#Right");
							}else{
								Output = "360 D " + Translator.GetText("#Left");
							}
						}
						
						
						if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].axisIDIf == "Axis9"){
							if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].postivieIfAxis){
								Output = "360 LT";
							}
						}
						
						if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].axisIDIf == "Axis10"){
							if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y -1].postivieIfAxis){
								Output = "360 RT";
							}
						}
						
					}
				
			}
		}
		
		// An empty result means GetText builds its own label instead.
		return(Output);
	}

	/// <summary>
	/// Builds a short code for a binding. Unlike GetText, y is a zero-based index here, with no
	/// subtraction. Keys give "KB" plus the KeyCode name, for example KeyCode.W gives "KBW".
	/// Buttons give "BT" plus the digits after "Button". Axes give "AP" or "AN" plus the axis
	/// number. Unset slots give "".
	/// </summary>
	public static string GetItemName(Vector2 InputInput){
		if(InputInput.x == 0){
			if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].inputTypeUsed == inputType.key){
				return("KB" + saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].keyIfKey);
			}else if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].inputTypeUsed == inputType.button){
				// "Button" is six characters, so index 6 holds the first digit and a length of 8
				// means a second digit. Example: "Button11" gives "BT11" and "Button8" gives
				// "BT8".
				string buttonCode = "BT" + saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].buttonIdIf[6].ToString();
				if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].buttonIdIf.Length == 8)
					buttonCode = buttonCode + saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].buttonIdIf[7].ToString();
				return(buttonCode);
			}else if(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].inputTypeUsed == inputType.joystick){
				bool positive = true;
				if(!saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].postivieIfAxis) positive = false;
				// Example: "Axis2" with the negative side gives "AN2", and "Axis10" with the
				// positive side gives "AP10".
				string axisNumber = saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].axisIDIf[4].ToString();
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].axisIDIf.Length == 6) axisNumber = axisNumber + saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].axisIDIf[5].ToString();
				return( positive == true ? "AP" + axisNumber : "AN" + axisNumber);
			}else{
				return("");
			}
		}else{
			if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].inputTypeUsed == inputType.key){
				return("KB" + saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].keyIfKey);
			}else if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].inputTypeUsed == inputType.button){
				string buttonCode = "BT" + saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].buttonIdIf[6].ToString();
				if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].buttonIdIf.Length == 8)
					buttonCode = buttonCode + saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].buttonIdIf[7].ToString();
				return(buttonCode);
			}else if(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].inputTypeUsed == inputType.joystick){
				bool positive = true;
				if(!saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].postivieIfAxis) positive = false;
				string axisNumber = saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].axisIDIf[4].ToString();
				if(	saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].axisIDIf.Length == 6) axisNumber = axisNumber + saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].axisIDIf[5].ToString();
				return( positive == true ? "AP" + axisNumber : "AN" + axisNumber);
			}else{
				return("");
			}
		}
	}
	
		/// <summary>
		/// Reports a controller from the cached names rather than from live devices. An Android
		/// console build always returns true, names not yet cached return false with a log line,
		/// and otherwise any name containing "XBOX" or "360" returns true.
		/// </summary>
		public static bool GetXboxControllerPluggedIn(){
			
			if(GlobalVars.isAndroidConsole){
				return(true);
			}
			
			if(CurrentInputs == null){
				print("TWAS NULL");
				return(false);
			}
			for(int i = 0; i < CurrentInputs.Length; i++){
				if(CurrentInputs[i].Contains("XBOX") || CurrentInputs[i].Contains("360")){
					return(true);
				}
			}
		
		return(false);
	}

	/// <summary>
	/// Maps twelve requests to fixed zero-based slots, in the order UP, DOWN, LEFT, RIGHT, the four
	/// look directions, SHOOT, BOMB, PAUSE and TOGGLEPOV; any other request returns "". The codes
	/// describe the bindings GetInput really uses only while this order matches the integer values
	/// of InputRequest, which GetInput uses as indexes.
	/// </summary>
	public static string GetBindingIDFromInputEnum(InputRequest inputEnum, bool primary){
		// false selects the secondary array, because GetItemName treats any nonzero x as
		// secondary.
		int primarymod = 0;
		if(!primary) primarymod = 1;
		switch(inputEnum){
		
		case InputRequest.UP:
			return(GetItemName(new Vector2(primarymod,0)));
		case InputRequest.DOWN:
			return(GetItemName(new Vector2(primarymod,1)));
		case InputRequest.LEFT:
			return(GetItemName(new Vector2(primarymod,2)));
		case InputRequest.RIGHT:
			return(GetItemName(new Vector2(primarymod,3)));
		case InputRequest.LUP:
			return(GetItemName(new Vector2(primarymod,4)));
		case InputRequest.LDOWN:
			return(GetItemName(new Vector2(primarymod,5)));
		case InputRequest.LLEFT:
			return(GetItemName(new Vector2(primarymod,6)));
		case InputRequest.LRIGHT:
			return(GetItemName(new Vector2(primarymod,7)));
		case InputRequest.SHOOT:
			return(GetItemName(new Vector2(primarymod,8)));
		case InputRequest.BOMB:
			return(GetItemName(new Vector2(primarymod,9)));
		case InputRequest.PAUSE:
			return(GetItemName(new Vector2(primarymod,10)));
		case InputRequest.TOGGLEPOV:
			return(GetItemName(new Vector2(primarymod,11)));
		default:
			return("");	
		}
	}
	
	/// <summary>
	/// Uses the same request order as GetBindingIDFromInputEnum but with one-based slots from 1 to
	/// 12, because GetText subtracts 1 itself.
	/// </summary>
	public static string GetButtonTextFromInputEnum(InputRequest inputEnum, bool primary){
		int primarymod = 0;
		if(!primary) primarymod = 1;
		switch(inputEnum){
		
		case InputRequest.UP:
			return(GetText(new Vector2(primarymod,1)));
		case InputRequest.DOWN:
			return(GetText(new Vector2(primarymod,2)));
		case InputRequest.LEFT:
			return(GetText(new Vector2(primarymod,3)));
		case InputRequest.RIGHT:
			return(GetText(new Vector2(primarymod,4)));
		case InputRequest.LUP:
			return(GetText(new Vector2(primarymod,5)));
		case InputRequest.LDOWN:
			return(GetText(new Vector2(primarymod,6)));
		case InputRequest.LLEFT:
			return(GetText(new Vector2(primarymod,7)));
		case InputRequest.LRIGHT:
			return(GetText(new Vector2(primarymod,8)));
		case InputRequest.SHOOT:
			return(GetText(new Vector2(primarymod,9)));
		case InputRequest.BOMB:
			return(GetText(new Vector2(primarymod,10)));
		case InputRequest.PAUSE:
			return(GetText(new Vector2(primarymod,11)));
		case InputRequest.TOGGLEPOV:
			return(GetText(new Vector2(primarymod,12)));
		default:
			return("");	
		}
	}


	/// <summary>
	/// Returns the held key, or KeyCode.None (the default value) when nothing in the scan is held.
	/// The loop covers the integers from 0 to the count of KeyCode names minus 1, and when several
	/// keys are held, the last one in loop order wins. The arrow keys are checked after the loop,
	/// so a held arrow always takes priority.
	/// </summary>
	public static KeyCode FetchKey(){
		KeyCode GotKey = new KeyCode();
		int total = System.Enum.GetNames(typeof(KeyCode)).Length;
		for (int i = 0 ; i < total ; i ++){
			KeyCode key = (KeyCode)System.Enum.ToObject(typeof(KeyCode), i);
			if(Moga_Input.GetKey(key)){
				GotKey = key;
			}
		}
		//ArrowFix
		if(Moga_Input.GetKey(KeyCode.UpArrow)) GotKey = KeyCode.UpArrow;
		if(Moga_Input.GetKey(KeyCode.DownArrow)) GotKey = KeyCode.DownArrow;
		if(Moga_Input.GetKey(KeyCode.LeftArrow)) GotKey = KeyCode.LeftArrow;
		if(Moga_Input.GetKey(KeyCode.RightArrow)) GotKey = KeyCode.RightArrow;

		return(GotKey);
	}

	//used to record the position of all the axis's' when the key changer is initated. useful for a lot

	public static float[] previousAxisValues = new float[16];
	
	/// <summary>
	/// Starts a fresh 16-entry array and stores Axis1 to Axis15 at indexes 1 to 15, leaving index 0
	/// at zero, so ReciveHitKey can tell which axes have moved since capture began.
	/// </summary>
	public static void RecordAllAxisPossitionsforChange(){
		previousAxisValues = new float[16];
		for(int i = 1; i < 16; i ++){
			previousAxisValues[i] = 
				Moga_Input.GetAxis("Axis" + i);
		}
	}

	/// <summary>
	/// Builds a candidate binding that stays unset when nothing qualifies. A held key is taken
	/// first, then Button1 to Button15 and Axis1 to Axis15 are scanned in index order and each hit
	/// overwrites the previous one. This means a button or axis beats a key, a higher number beats
	/// a lower one, and at the same index the axis beats the button.
	/// </summary>
	public static ControllSettings ReciveHitKey(){
		ControllSettings newSettings = new ControllSettings();
		newSettings.inputTypeUsed = inputType.unset;
		if(FetchKey() != KeyCode.None){
			newSettings.inputTypeUsed = inputType.key;
			newSettings.keyIfKey = FetchKey();
		}
		for(int i = 1; i < 16; i++){
			if(Moga_Input.GetButton("Button" + i)){
				newSettings.inputTypeUsed = inputType.button;
				newSettings.buttonIdIf = "Button" + i;
			}
			// An axis qualifies only if it differs from its snapshot and is past the dead zone.
			// Example: an axis already at -1 when capture began is skipped while it stays there,
			// but pushing it to 0.9 captures its positive side.
			if(previousAxisValues[i] != Moga_Input.GetAxis ("Axis" + i)){
				if(Moga_Input.GetAxis ("Axis" + i) > deadZone){
					newSettings.inputTypeUsed = inputType.joystick;
					newSettings.axisIDIf = "Axis" + i;
					newSettings.postivieIfAxis = true;
				}
				if(Moga_Input.GetAxis ("Axis" + i) < -deadZone){
					newSettings.inputTypeUsed = inputType.joystick;
					newSettings.axisIDIf = "Axis" + i;
					newSettings.postivieIfAxis = false;
				}
			}
		}
		// The result is a new object on each call, so UpdateInputs can store it in the slot
		// directly without it being changed by a later poll.
		return(newSettings);

	}
}
