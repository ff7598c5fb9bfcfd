/*
 * Serializable holder for one touch's state: ID, phase, screen position, movement delta and time,
 * tap count and two update flags.
 */
using UnityEngine;

[System.Serializable]
public class CustomTouch
{
    public Vector2 deltaTouch = new Vector2(0,0);
    public float deltaTime;
    public  int touchID = -1; 
    public   TouchPhase touchPhase;
    public Vector2 position = new Vector2(0, 0);//position of the touch in screen space
    public int tapCount; 
    public bool update = false;
    public bool stationaryUpdate = false;
}
