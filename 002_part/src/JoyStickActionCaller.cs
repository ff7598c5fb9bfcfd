/*
 * Virtual on-screen joystick that captures one touch which started on its collider and centres the
 * stick where that touch landed. It turns the touch's offset into an axis value between -1 and 1
 * on each axis. CallerUpdate does the tracking and calls each onJoyStickMoved action after every
 * change, including resets to zero. Update places the stick and background images and, once the
 * touch is released, waits a second and then fades them out over one more.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class JoyStickActionCaller : BaseCaller
{
    public Camera stickCamera;
    public float stickRadius;
    private Vector2 stickCenter;
    public Vector2 stickAxisPosition;
    private Vector2 stickPosition;
    public Transform stickImage;
    public Transform backgroundImage;
    public Renderer stickImageRenderer;
    public Renderer backgroundImageRenderer;
    public List<BaseAction> onJoyStickMoved;
    private int currentTouchID;
    private float startHideTime;
    private Vector2 centPointOnScreen;
    private Vector2 previousJoystickLoc;

    public JoyStickActionCaller()
    {
        stickCenter = new Vector2(0, 0);
        stickAxisPosition = new Vector2(0, 0);
        stickPosition = new Vector2(0, 0);
        onJoyStickMoved = new List<BaseAction>();
        currentTouchID = -1;
        centPointOnScreen = new Vector2(0, 0);
        previousJoystickLoc = new Vector2(0, 0);
    }

    public override void CallerUpdate()
    {
        if (stickCamera == null)
            return;
        if (inputReciver.currentTouches.Count > 0)
        {
            int i;
            if (currentTouchID == -1)
            {
                i = 0;
                // The loop does not stop on a match, so if several touches started on the
                // collider, the last one in the list is captured.
                while (i < inputReciver.currentTouches.Count)
                {
                    if (inputReciver.currentTouches[i].touchStartOnCollider)
                    {
                        currentTouchID = inputReciver.currentTouches[i].touchID;
                        // A stationary touch is captured without moving the centre or showing the
                        // images.
                        if (inputReciver.currentTouches[i].touchPhase != TouchPhase.Stationary)
                        {
                            stickCenter = stickCamera.ScreenToWorldPoint(inputReciver.currentTouches[i].position);
                            centPointOnScreen = inputReciver.currentTouches[i].position;
                            SetStickImageAlpha(1);
                        }
                    }
                    i++;
                }
            }
            else
            {
                var touchFound = false;
                i = 0;
                while (i < inputReciver.currentTouches.Count)
                {
                    if (inputReciver.currentTouches[i].touchID == currentTouchID)
                    {
                        // On the first frame after capture the touch is still at the recorded
                        // centre, so the previous location is reset there before the jump test.
                        if (centPointOnScreen == inputReciver.currentTouches[i].position)
                            previousJoystickLoc = inputReciver.currentTouches[i].position;
                        // A jump of more than 70% of the screen height since the last frame (756
                        // pixels on a 1080-pixel screen) drops the capture. It also removes the
                        // touch from the receiver's shared list, which other callers of that
                        // receiver read.
                        if (Vector2.Distance(inputReciver.currentTouches[i].position, previousJoystickLoc) > Screen.height * 0.7f)
                        {
                            currentTouchID = -1;
                            inputReciver.currentTouches.RemoveAt(i);
                            break;
                        }
                        previousJoystickLoc = inputReciver.currentTouches[i].position;
                        touchFound = true;
                        Vector2 touchPoint = stickCamera.ScreenToWorldPoint(inputReciver.currentTouches[i].position);
                        Vector2 direction = touchPoint - stickCenter;
                        direction.Normalize();
                        // Distance is clamped to stickRadius, so with radius 2 a touch 3 units
                        // right of centre gives stickPosition (2, 0) and axis (1, 0).
                        float stickDistance = Vector2.Distance(touchPoint, stickCenter);
                        stickDistance = Mathf.Clamp(stickDistance, 0, stickRadius);
                        stickPosition = direction * stickDistance;
                        // The zero checks keep a stickRadius of 0 from producing 0/0, since the
                        // clamp then makes stickPosition zero.
                        if (stickPosition.x != 0)
                            stickAxisPosition.x = stickPosition.x / stickRadius;
                        else
                            stickAxisPosition.x = 0;
                        if (stickPosition.y != 0)
                            stickAxisPosition.y = stickPosition.y / stickRadius;
                        else
                            stickAxisPosition.y = 0;
                        CallJoyStickMoved();
                    }
                    i++;
                }
                // The captured touch is gone while others remain, so it is released and the fade
                // is scheduled to begin one second from now.
                if (!touchFound)
                {
                    currentTouchID = -1;
                    stickPosition = Vector2.zero;
                    stickAxisPosition = Vector2.zero;
                    startHideTime = Time.time + 1f;
                    CallJoyStickMoved();
                }
            }
        }
        else
        {
            // Only a release starts the hide timer; with no touches and nothing captured, a zero
            // axis is still sent to the actions every update.
            if (currentTouchID != -1)
                startHideTime = Time.time + 1f;
            currentTouchID = -1;
            stickPosition = Vector2.zero;
            stickAxisPosition = Vector2.zero;
            CallJoyStickMoved();
        }
    }

    public virtual void Update()
    {
        if (stickImage == null || backgroundImage == null)
            return;
        backgroundImage.position = stickCenter;
        // World position comes from the 2D stick centre, then local z is forced to 0 for the
        // background and -15 for the stick.
        backgroundImage.localPosition = new Vector3(backgroundImage.localPosition.x, backgroundImage.localPosition.y, 0);
        stickImage.position = stickPosition + stickCenter;
        stickImage.localPosition = new Vector3(stickImage.localPosition.x, stickImage.localPosition.y, -15);
        if (currentTouchID == -1 && startHideTime < Time.time)
        {
            // Alpha falls from 1 to 0 over the second after startHideTime; half a second in it is
            // 0.5.
            SetStickImageAlpha(1 - (Time.time - startHideTime));
        }
    }

    private void SetStickImageAlpha(float val)
    {
        // Nothing happens unless both renderers are set; at alpha 0 both are switched off instead
        // of recoloured.
        val = Mathf.Clamp(val, 0, 1);
        if (stickImageRenderer != null && backgroundImageRenderer != null)
            if (val <= 0)
            {
                stickImageRenderer.active = false;
                backgroundImageRenderer.active = false;
            }
            else
            {
                stickImageRenderer.material.color = new Color(stickImageRenderer.material.color.r, stickImageRenderer.material.color.g, stickImageRenderer.material.color.b, val);
                backgroundImageRenderer.material.color = new Color(backgroundImageRenderer.material.color.r, backgroundImageRenderer.material.color.g, backgroundImageRenderer.material.color.b, val);
                stickImageRenderer.active = true;
                backgroundImageRenderer.active = true;
            }
    }

    private void CallJoyStickMoved()
    {
        var i = 0;
        while (i < onJoyStickMoved.Count)
        {
            if (onJoyStickMoved[i] != null)
                onJoyStickMoved[i].OnAction();
            i++;
        }
    }
}
