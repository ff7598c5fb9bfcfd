/*
 * Base for input callers: on enable it finds an InputReciver on the same GameObject when none is
 * assigned and registers itself with it; subclasses override CallerUpdate.
 */
using System;
using UnityEngine;

[Serializable]
public class BaseCaller : MonoBehaviour
{
    public InputReciver inputReciver;
    public bool controllerSelected;
    public bool mouseInputsActive;

    public BaseCaller()
    {
        mouseInputsActive = true;
    }

    public virtual void OnEnable()
    {
        if (inputReciver == null)
            inputReciver = gameObject.GetComponent(typeof(InputReciver)) as InputReciver;
        if (inputReciver == null)
            Debug.Log("Missing InputReciver On Object " + gameObject.name);
        else
            inputReciver.AddCaller(this);
        // Mouse hover stays off after enabling, even though the constructor turned it on.
        mouseInputsActive = false;
    }

    public virtual void CallerUpdate()
    {
        Debug.Log("DONT CALL THIS BASE CLASS!!!");
    }
}
