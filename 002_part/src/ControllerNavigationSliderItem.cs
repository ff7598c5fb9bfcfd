/*
 * Turns a menu item into a slider control: left and right change the slider value instead of
 * moving focus, while up and down still follow links. A tap changes the value by one step and arms
 * a hold timer. While the direction stays held, DoLongPressNavigation repeats the step whenever
 * the current gap has passed. The first repeat waits firstHoldTimeGap, then the gap shrinks from
 * maxHoldTimeGap toward minHoldTimeGap along speedUpGraph over speedUpTime seconds.
 */
using UnityEngine;

[RequireComponent(typeof(ButtonActionCaller))]
[System.Serializable]
public class ControllerNavigationSliderItem : ControllerNavigationItem
{
    public SliderActionCaller slider;

    public float sliderChangeAmmount = 0.01f;

    public float firstHoldTimeGap = 0.5f;
    public float minHoldTimeGap = 0.005f;
    public float maxHoldTimeGap = 0.01f;
    /// <summary>
    /// Current interval between repeated steps while held.
    /// </summary>
    float holdTimeGap = 0.01f;
    public float speedUpTime = 0.5f;
    /// <summary>
    /// Seconds of repeating so far, clamped to speedUpTime, used as input to the speed-up curve.
    /// </summary>
    float currentSpeedUpTime = 0.5f;
    public AnimationCurve speedUpGraph = new AnimationCurve();
    /// <summary>
    /// Stays false until the first repeat fires, so the initial delay does not count toward
    /// speed-up.
    /// </summary>
    bool startHolderTime = false;

    /// <summary>
    /// Time of the last step; set into the future on a tap so that the first repeat waits
    /// firstHoldTimeGap.
    /// </summary>
    float pressTime;

    override public ControllerNavigationItem TryNavigation(NavigationDirection direction)
    {
        if (slider == null)
        {
            Debug.Log("Slider is null, set slider in inspector");
            // Unlike the base item, this returns null, not this item, so the caller gets no item
            // back.
            return null;
        }

        switch (direction)
        {
            case NavigationDirection.UP:
                if (nextUp != null)
                    return nextUp;
                break;
            case NavigationDirection.RIGHT:
                {
                    slider.IncrenentSliderValue(sliderChangeAmmount);

                    // setup codes for hold button 
                    pressTime = Time.time + firstHoldTimeGap;
                    // Resetting to 0 makes the Lerp below yield maxHoldTimeGap, the slowest repeat
                    // rate.
                    currentSpeedUpTime = 0;
                    holdTimeGap = Mathf.Lerp(maxHoldTimeGap, minHoldTimeGap, currentSpeedUpTime);
                    startHolderTime = false;
                    return this;
                }
            case NavigationDirection.DOWN:
                if (nextDown != null)
                    return nextDown;
                break;
            case NavigationDirection.LEFT:
                {
                    slider.IncrenentSliderValue(-sliderChangeAmmount);

                    // setup codes for hold button       
                    pressTime = Time.time + firstHoldTimeGap;
                    currentSpeedUpTime = 0;
                    holdTimeGap = Mathf.Lerp(maxHoldTimeGap, minHoldTimeGap, currentSpeedUpTime);
                    startHolderTime = false;
                    return this;
                }
        }

        return this;
    }

    override public void DoLongPressNavigation(NavigationDirection direction)
    {
        if (slider == null)
        {
            Debug.Log("Slider is null, set slider in inspector");
            return;
        }

        if (startHolderTime)
        {
            currentSpeedUpTime += Time.deltaTime;
            currentSpeedUpTime = Mathf.Clamp(currentSpeedUpTime, 0, speedUpTime);
            // The curve is sampled at elapsed/speedUpTime, from 0 to 1. For example, 0.25 s into a
            // 0.5 s ramp samples it at 0.5.
            holdTimeGap = Mathf.Lerp(maxHoldTimeGap, minHoldTimeGap, speedUpGraph.Evaluate((1f / speedUpTime) * currentSpeedUpTime));
        }


        // Up and down are ignored while held, so only horizontal holds repeat.
        switch (direction)
        {
            case NavigationDirection.RIGHT:
                {
                    // Example: a tap at time 10 with firstHoldTimeGap 0.5 sets pressTime to 10.5.
                    // With a 0.01 gap, the first repeat fires once time passes 10.51.
                    if ((Time.time - pressTime) > holdTimeGap)
                    {
                        slider.IncrenentSliderValue(sliderChangeAmmount);
                        pressTime = Time.time;
                        startHolderTime = true;
                    }
                }
                break;
            case NavigationDirection.LEFT:
                {
                    if ((Time.time - pressTime) > holdTimeGap)
                    {
                        slider.IncrenentSliderValue(-sliderChangeAmmount);
                        pressTime = Time.time;
                        startHolderTime = true;
                    }
                }
                break;
        }
    }

}
