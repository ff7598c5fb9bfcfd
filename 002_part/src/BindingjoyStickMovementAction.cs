/*
 * Reads a JoyStickActionCaller's axis, zeroes each axis inside a deadzone and writes the scaled
 * result to BindingTest.onScreenValue.
 */
using System;
using UnityEngine;

[Serializable]
public class BindingjoyStickMovementAction : BaseAction
{
    public JoyStickActionCaller joyStickActionCaller;
    private float vJoyDeadzone;

    public BindingjoyStickMovementAction()
    {
        // Axis values strictly between -0.2 and 0.2 count as centred.
        vJoyDeadzone = 0.2f;
    }

    public override void OnAction()
    {
        if (joyStickActionCaller != null){
            var desiredVel = new Vector2(0, 0);
            // Outside the deadzone the value is multiplied by 1.2, so x 0.5 gives 0.6 and a full
            // 1.0 gives 1.2, while x 0.1 gives 0.
            if (joyStickActionCaller.stickAxisPosition.x >= vJoyDeadzone)
                desiredVel.x = joyStickActionCaller.stickAxisPosition.x * (1 + vJoyDeadzone);
            else if (joyStickActionCaller.stickAxisPosition.x <= -vJoyDeadzone)
                desiredVel.x = joyStickActionCaller.stickAxisPosition.x * (1 + vJoyDeadzone);
            else
                desiredVel.x = 0;
            if (joyStickActionCaller.stickAxisPosition.y >= vJoyDeadzone)
                desiredVel.y = joyStickActionCaller.stickAxisPosition.y * (1 + vJoyDeadzone);
            else if (joyStickActionCaller.stickAxisPosition.y <= -vJoyDeadzone)
                desiredVel.y = joyStickActionCaller.stickAxisPosition.y * (1 + vJoyDeadzone);
            else
                desiredVel.y = 0;
            BindingTest.onScreenValue = desiredVel;
        }
    }
}
