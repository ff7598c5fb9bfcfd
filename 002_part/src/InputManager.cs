/*
 * Turns mouse buttons on desktop platforms, or fingers on mobile ones, into CustomTouch records in
 * currentTouches. It raycasts each changed record against colliders on one named layer and hands
 * it to every registered InputReciver as a hit or a miss. Update runs the steps in order: raw
 * input, touch dispatch, cursor hover, the callers' mouse-active flag, then each receiver's own
 * update. A record's update flag marks it as changed; dispatch clears it, and only Ended or
 * Canceled records with the flag clear are pruned. GetInstance keeps a static list with one
 * manager per layer name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class InputManager : MonoBehaviour
{
	public Camera inputCamera;
	public string layerMask = "Input";
	public float rayCastDist = 500;
	public List<InputReciver> inputRecivers 
		= new List<InputReciver>();
	public List<CustomTouch> currentTouches 
		= new List<CustomTouch>();
	/// <summary>
	/// Filled by GetInstance; a manager leaves it when destroyed.
	/// </summary>
	[NonSerialized]
	static List<InputManager> instanceList = new List<InputManager>();
	Vector3 lastMouseLocation = new Vector3(0, 0, 0);
	/// <summary>
	/// Last recorded cursor position for each mouse button 0 to 2, used for the Moved test and for
	/// deltaTouch.
	/// </summary>
	Vector3[] lastMousePos = new Vector3[3];
	
	public virtual void OnEnable()
	{
		// Resetting here keeps the first 30-pixel movement test from measuring against a stale
		// position.
		lastMouseLocation = Input.mousePosition;
	}
	
	public virtual void OnDestroy()
	{
		instanceList.Remove(this);
	}
	
	public virtual void Start()
	{
		if (inputCamera == null)
		{
			// Falls back to the scene's main camera, which every raycast below needs.
			inputCamera = Camera.main;
		}
		lastMouseLocation = Input.mousePosition;
	}
	
	public virtual void Update()
	{
		// A platform in neither list adds no new input, but existing records are still dispatched.
		if ((Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.OSXDashboardPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.FlashPlayer))
		{
			this.PCInputUpdate();
		}
		else if ((Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.NaCl || Application.platform == RuntimePlatform.WP8Player || Application.platform == RuntimePlatform.IPhonePlayer))
		{
			this.MobileTouchInputUpdate();
		}
		// Dispatch runs before ReciverUpdate, so receivers see this frame's hits and misses.
		this.CurrentTouchesUpdate();
		this.MouseHoverUpdate();
		this.MouseMovedUpdate();
		// MouseMovedUpdate has just set the flag; when touchControllsHidden is false, this loop
		// overrides it with true.
		if (!BindingTest.touchControllsHidden)
		{
			for (int i = 0; (i < inputRecivers.Count); i++)
			{
				if ((inputRecivers[i] != null))
				{
					inputRecivers[i].UpdateMouseActiveFlag(true);
				}
			}
		}
		for (int i2 = 0; (i2 < inputRecivers.Count); i2++)
		{
			if ((inputRecivers[i2] != null))
			{
				inputRecivers[i2].ReciverUpdate();
			}
		}
	}
	
	/// <summary>
	/// Each record with update set is raycast once. Every non-null receiver then gets
	/// UpdateInputHit or UpdateInputMiss for it, and the flag is cleared so the record is not sent
	/// again until input changes it.
	/// </summary>
	void CurrentTouchesUpdate()
	{
		this.RemoveDeadCurrentTouches();
		for (int i = 0; (i < currentTouches.Count); i++)
		{
			if (currentTouches[i].update)
			{
				Ray ray = inputCamera.ScreenPointToRay(currentTouches[i].position);
				// One-bit mask from the layer name, e.g. layer 8 gives 1 << 8 = 256; for an
				// unknown name NameToLayer returns -1, which & 31 turns into layer 31.
				int layerBits = 1 << (LayerMask.NameToLayer(layerMask) & 31);
				List<RaycastHit> hitObjects = new List<RaycastHit>(Physics.RaycastAll(ray, rayCastDist, layerBits));
				hitObjects.Sort(new HitComparer());
				List<int> hitColliderIndex = new List<int>();
				bool stopCasting = false;
				int i3 = 0;
				for (; (i3 < hitObjects.Count); i3++)
				{
					int reciverIndex = this.GetReciverIndexFromCollider(hitObjects[i3].collider);
					if (reciverIndex != -1)
					{
						// After a receiver with continueCastingDown false, later hits are looked
						// up but not dispatched. Example: hits A (true), B (false), C send hits to
						// A and B, and C falls to the miss loop below.
						if (!stopCasting)
						{
							hitColliderIndex.Add(reciverIndex);
							inputRecivers[reciverIndex].UpdateInputHit(currentTouches[i]);
							if (!inputRecivers[reciverIndex].continueCastingDown)
							{
								stopCasting = true;
							}
						}
					}
					else
					{
						Debug.Log(RuntimeServices.op_Addition("Can\'t find reciver for input collider: ", hitObjects[i3].collider.name));
					}
				}
				for (int i2 = 0; (i2 < inputRecivers.Count); i2++)
				{
					if (!hitColliderIndex.Contains(i2) && inputRecivers[i2] != null)
					{
						inputRecivers[i2].UpdateInputMiss(currentTouches[i]);
					}
				}
				currentTouches[i].update = false;
			}
		}
	}
	
	/// <summary>
	/// On desktop, sets the callers' flag once the cursor is more than 30 pixels from
	/// lastMouseLocation, then moves the base there. For example, (100,100) to (120,125) is about
	/// 32 pixels and fires. On other platforms the flag is cleared every frame.
	/// </summary>
	void MouseMovedUpdate()
	{
		if ((Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.OSXDashboardPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.FlashPlayer))
		{
			if ((Vector2.Distance(Input.mousePosition, lastMouseLocation) > 30))
			{
				for (int i = 0; (i < inputRecivers.Count); i++)
				{
					if ((inputRecivers[i] != null))
					{
						inputRecivers[i].UpdateMouseActiveFlag(true);
					}
				}
				lastMouseLocation = Input.mousePosition;
			}
		}
		else
		{
			for (int i2 = 0; (i2 < inputRecivers.Count); i2++)
			{
				if ((inputRecivers[i2] != null))
				{
					inputRecivers[i2].UpdateMouseActiveFlag(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Runs on desktop only, and only with the cursor inside the screen; otherwise nothing is
	/// called and each receiver keeps its last hover state.
	/// </summary>
	void MouseHoverUpdate()
	{
		if ((Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.OSXDashboardPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.FlashPlayer))
		{
			if ((Input.mousePosition.x >= 0))
			{
				if ((Input.mousePosition.x <= Screen.width))
				{
					if ((Input.mousePosition.y >= 0))
					{
						if ((Input.mousePosition.y <= Screen.height))
						{
							Ray ray = inputCamera.ScreenPointToRay(Input.mousePosition);
							int layerBits = 1 << (LayerMask.NameToLayer(layerMask) & 31);
							List<RaycastHit> hitObjects = new List<RaycastHit>(Physics.RaycastAll(ray, rayCastDist, layerBits));
							hitObjects.Sort(new HitComparer());
							List<int> hitColliderIndex = new List<int>();
							bool stopCasting = false;
							int i = 0;
							for (; (i < hitObjects.Count); i++)
							{
								int reciverIndex = this.GetReciverIndexFromCollider(hitObjects[i].collider);
								if (reciverIndex != -1)
								{
									if (!stopCasting)
									{
										hitColliderIndex.Add(reciverIndex);
										inputRecivers[reciverIndex].UpdateHovering(true);
										if (!inputRecivers[reciverIndex].continueCastingDown)
										{
											stopCasting = true;
										}
									}
								}
								else
								{
									Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(gameObject.name, " can\'t find reciver for input collider: "), hitObjects[i].collider.name));
								}
							}
							for (int i2 = 0; (i2 < inputRecivers.Count); i2++)
							{
								if (!hitColliderIndex.Contains(i2) && inputRecivers[i2] != null)
								{
									inputRecivers[i2].UpdateHovering(false);
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Index of the first non-null receiver whose thisCollider is the hit collider, or -1.
	/// </summary>
	int GetReciverIndexFromCollider(Collider hitCollider)
	{
		int i = 0;
		for (; (i < inputRecivers.Count); i++)
		{
			if (((inputRecivers[i] != null) && (inputRecivers[i].thisCollider != null) && (inputRecivers[i].thisCollider == hitCollider)))
			{
				return i;
			}
		}
		return -1;
	}
	
	/// <summary>
	/// A clear update flag on an Ended or Canceled record means its last phase was already
	/// dispatched.
	/// </summary>
	void RemoveDeadCurrentTouches()
	{
		List<int> removeIndex = new List<int>();
		// Walking from the end leaves removeIndex in descending order, so each RemoveAt leaves the
		// indices still to be removed unchanged.
		for (int i2 = currentTouches.Count - 1; (i2 > -1); i2 += -1)
		{
			if (!currentTouches[i2].update)
			{
				if ((currentTouches[i2].touchPhase == TouchPhase.Ended || currentTouches[i2].touchPhase == TouchPhase.Canceled))
				{
					removeIndex.Add(i2);
				}
			}
		}
		for (int i = 0; (i < removeIndex.Count); i++)
		{
			currentTouches.RemoveAt(removeIndex[i]);
		}
	}
	
	void MobileTouchInputUpdate()
	{
		if ((Input.touchCount > 0))
		{
			for (int i = 0; (i < Input.touchCount); i++)
			{
				int thisTouchIndex = this.GetTouchIndexByID(Input.touches[i]);
				this.UpdateCurrentTouch(thisTouchIndex, Input.touches[i]);
			}
		}
		else
		{
			// With no fingers down, every record is marked Ended while its flag is still clear
			// from dispatch. It is then pruned this frame without an Ended call to receivers;
			// InputReciver.RemoveDeadTouches ends its own copies once this list is empty.
			for (int i2 = 0; (i2 < currentTouches.Count); i2++)
			{
				currentTouches[i2].touchPhase = TouchPhase.Ended;
			}
		}
	}
	
	void PCInputUpdate()
	{
		this.UpdateMouseButton(0);
		this.UpdateMouseButton(1);
		this.UpdateMouseButton(2);
	}
	
	void UpdateMouseButton(int btn)
	{
		if (Input.GetMouseButtonDown(btn))
		{
			// Down appends a fresh record with update set, so the press is dispatched as Began
			// this frame.
			currentTouches.Add(this.NewRawPCTouch(btn, TouchPhase.Began, Input.mousePosition));
			lastMousePos[btn] = Input.mousePosition;
		}
		else
		{
			// A button let go ends its touch, also on the frame after one that went down and up.
			if (Input.GetMouseButtonUp(btn) || !Input.GetMouseButton(btn))
			{
				int touchIndex = this.GetRawPCTouchIndex(btn);
				// The Ended check makes the release happen once; later frames with the button up
				// leave the record alone until it is pruned.
				if ((touchIndex != -1 && currentTouches[touchIndex].touchPhase != TouchPhase.Ended))
				{
					currentTouches[touchIndex].touchPhase = TouchPhase.Ended;
					currentTouches[touchIndex].update = true;
					currentTouches[touchIndex].stationaryUpdate = false;
				}
				lastMousePos[btn] = Input.mousePosition;
			}
			else
			{
				// A held button counts as Moved only if the cursor moved since its lastMousePos.
				// Otherwise the touch falls through to the Stationary branch below.
				if ((Input.GetMouseButton(btn) && lastMousePos[btn] != Input.mousePosition))
				{
					int touchIndex = this.GetRawPCTouchIndex(btn);
					if ((touchIndex != -1))
					{
						if ((currentTouches[touchIndex].touchPhase != TouchPhase.Ended && currentTouches[touchIndex].touchPhase != TouchPhase.Canceled))
						{
							currentTouches[touchIndex].touchPhase = TouchPhase.Moved;
							currentTouches[touchIndex].position = Input.mousePosition;
							currentTouches[touchIndex].deltaTime = Time.deltaTime;
							// Cursor travel since the last recorded position, e.g. (120,80) -
							// (100,80) = (20,0).
							currentTouches[touchIndex].deltaTouch = (currentTouches[touchIndex].position - (Vector2)lastMousePos[btn]);
							currentTouches[touchIndex].update = true;
							currentTouches[touchIndex].stationaryUpdate = false;
						}
					}
					lastMousePos[btn] = Input.mousePosition;
				}
				else
				{
					int touchIndex = this.GetRawPCTouchIndex(btn);
					if ((touchIndex != -1))
					{
						if ((currentTouches[touchIndex].touchPhase != TouchPhase.Ended && currentTouches[touchIndex].touchPhase != TouchPhase.Canceled))
						{
							currentTouches[touchIndex].touchPhase = TouchPhase.Stationary;
							currentTouches[touchIndex].position = Input.mousePosition;
							currentTouches[touchIndex].deltaTime = 0;
							currentTouches[touchIndex].deltaTouch = new Vector2(0, 0);
							// The first still frame after a press or move switches the phase to
							// Stationary but leaves update clear. Each further still frame sets
							// update, so a still button is raycast again from its second still
							// frame on.
							if ((currentTouches[touchIndex].stationaryUpdate == false))
							{
								currentTouches[touchIndex].update = false;
							}
							else
							{
								currentTouches[touchIndex].update = true;
							}
							currentTouches[touchIndex].stationaryUpdate = true;
						}
					}
				}
			}
		}
	}
	
	CustomTouch NewRawPCTouch(int ID, TouchPhase phase, Vector2 position)
	{
		// The button number doubles as touchID; mouse records start with zero deltas and tapCount.
		return new CustomTouch() {deltaTouch = new Vector2(), deltaTime = 0, touchID = ID, touchPhase = phase, position = position, tapCount = 0, update = true, stationaryUpdate = false};
	}
	
	int GetRawPCTouchIndex(int ID)
	{
		int i = 0;
		for (; (i < currentTouches.Count); i++)
		{
			if ((currentTouches[i].touchID == ID))
			{
				return i;
			}
		}
		return -1;
	}
	
	/// <summary>
	/// Duplicates are ignored. Nothing here unregisters a receiver, and destroyed ones are skipped
	/// by the null checks because Unity compares them equal to null.
	/// </summary>
	public virtual void AddInputReciver(InputReciver reciver)
	{
		if (!inputRecivers.Contains(reciver))
		{
			inputRecivers.Add(reciver);
		}
	}
	
	void UpdateCurrentTouch(int index, Touch updatedTouch)
	{
		// A new finger is appended with update set, overriding the false that
		// ConvertTouchToCustomTouch gives.
		if ((index == -1))
		{
			CustomTouch newCustomTouch = this.ConvertTouchToCustomTouch(updatedTouch);
			newCustomTouch.update = true;
			currentTouches.Add(newCustomTouch);
		}
		else
		{
			currentTouches[index].deltaTouch = updatedTouch.deltaPosition;
			currentTouches[index].deltaTime = updatedTouch.deltaTime;
			currentTouches[index].touchPhase = updatedTouch.phase;
			currentTouches[index].position = updatedTouch.position;
			currentTouches[index].tapCount = updatedTouch.tapCount;
			currentTouches[index].update = true;
		}
	}
	
	int GetTouchIndexByID(Touch currentTouch)
	{
		int i = 0;
		for (; (i < currentTouches.Count); i++)
		{
			if ((currentTouch.fingerId == currentTouches[i].touchID))
			{
				return i;
			}
		}
		return -1;
	}
	
	CustomTouch ConvertTouchToCustomTouch(Touch newTouch)
	{
		CustomTouch newCustomTouch = new CustomTouch();
		newCustomTouch.deltaTouch = newTouch.deltaPosition;
		newCustomTouch.deltaTime = newTouch.deltaTime;
		newCustomTouch.touchID = newTouch.fingerId;
		newCustomTouch.touchPhase = newTouch.phase;
		newCustomTouch.position = newTouch.position;
		newCustomTouch.tapCount = newTouch.tapCount;
		newCustomTouch.update = false;
		return newCustomTouch;
	}
	
	/// <summary>
	/// Looks in the static list, then among scene managers, for one whose layerMask equals layer.
	/// Otherwise it creates a GameObject named "Input Manager " plus layer, with a new manager on
	/// it. Any manager found in the scene or created is added to the list.
	/// </summary>
	public static InputManager GetInstance(string layer)
	{
		if (RuntimeServices.EqualityOperator(instanceList, null))
		{
			instanceList = new List<InputManager>();
		}
		if ((instanceList.Count == 0))
		{
			InputManager[] foundInstances = (InputManager.FindObjectsOfType(typeof(InputManager)) as InputManager[]);
			if (foundInstances.Length > 0)
			{
				int i = 0;
				int length = foundInstances.Length;
				
				for (; (i < length); i++)
				{
					if ((foundInstances[i].layerMask == layer))
					{
						instanceList.Add(foundInstances[i]);
						return foundInstances[i];
					}
				}
			}
			GameObject inputObject = new GameObject(RuntimeServices.op_Addition("Input Manager ", layer));
			InputManager newInstance = (inputObject.AddComponent(typeof(InputManager)) as InputManager);
			newInstance.layerMask = layer;
			instanceList.Add(newInstance);
			return newInstance;
		}
		// A layer not yet listed falls through to the same scene search and creation.
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(instanceList);
		while (enumerator.MoveNext())
		{
			object tempInstance = enumerator.Current;
			if (!(tempInstance is InputManager))
			{
				tempInstance = RuntimeServices.Coerce(tempInstance, typeof(InputManager));
			}
			if ((((InputManager)(tempInstance)).layerMask == layer))
			{
				return ((InputManager)(tempInstance));
			}
		}
		InputManager[] nextFoundInstances = (InputManager.FindObjectsOfType(typeof(InputManager)) as InputManager[]);
		if (nextFoundInstances.Length > 0)
		{
			int j = 0;
			int length2 = nextFoundInstances.Length;

			for (; (j < length2); j++)
			{
				if ((nextFoundInstances[j].layerMask == layer))
				{
					instanceList.Add(nextFoundInstances[j]);
					return nextFoundInstances[j];
				}
			}
		}
		GameObject newObject = new GameObject(RuntimeServices.op_Addition("Input Manager ", layer));
		InputManager newManager = (newObject.AddComponent(typeof(InputManager)) as InputManager);
		newManager.layerMask = layer;
		instanceList.Add(newManager);
		return newManager;
	}
}
