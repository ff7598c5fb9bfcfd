/*
 * Turns accelerometer tilt into a 2D steering vector for mobile tilt control. The normalized
 * acceleration is rotated about X by the stored calibration angle. Its y and x components are then
 * scaled by the user's sensitivity, and any component smaller than 0.3 in magnitude is zeroed as a
 * deadzone. GetXYFromRotation returns zero when touch controls are hidden, on PC builds, or in
 * virtual-joystick mode, while the Raw version skips those checks. SetGyroCenter stores the
 * current tilt as the calibration angle.
 */
using UnityEngine;

[System.Serializable]
public class GyroForceGet : MonoBehaviour 
{
    static public Vector3 centPoint = new Vector3(-30, 180, 0);
    static public Vector2 sensativity = new Vector2(10,10);
    static public float maxChangePS = 2;
   static  public Vector2 previousFrameToDamp = new Vector2(0, 0);

    static public Vector2 GetXYFromRotation()
    {

        if (BindingTest.touchControllsHidden == true)
            return new Vector2(0, 0);

        if(GlobalVars.BuildDevice() == buildDevices.PC)
            return new Vector2(0, 0);

		if(saveLoadSettings.currentSettingsData.mobileControllMode == SettingsData.MobileControllType.VJoy)
			return new Vector2(0,0);

		Vector3 tilt = Input.acceleration.normalized;
		tilt = Quaternion.Euler(saveLoadSettings.currentSettingsData.mobileCalabAjust, 0,0) * tilt;


        // Convert to xy
        Vector2 OutputTemp = new Vector2();
		// The sensitivity setting maps s to a factor of 3s+1. With s=0.5 the factor is 2.5, so
		// tilt.y 0.2 gives 0.5 and passes the deadzone, while 0.1 gives 0.25 and is zeroed.
		OutputTemp.x = tilt.y * (saveLoadSettings.currentSettingsData.mobileTiltSens.x * 3 + 1);
		// Device x is negated and becomes the output's y.
		OutputTemp.y = -tilt.x * (saveLoadSettings.currentSettingsData.mobileTiltSens.y * 3 + 1);

		if(OutputTemp.x >= 0.3f || OutputTemp.x <= -0.3f)
			OutputTemp.x = OutputTemp.x;
		else 
			OutputTemp.x = 0;

		if(OutputTemp.y >= 0.3f || OutputTemp.y <= -0.3f)
			OutputTemp.y = OutputTemp.y;
		else 
			OutputTemp.y = 0;

        return OutputTemp;

    }

	static public Vector2 GetXYFromRotationRaw()
	{

		Vector3 tilt = Input.acceleration.normalized;
		tilt = Quaternion.Euler(saveLoadSettings.currentSettingsData.mobileCalabAjust, 0,0) * tilt;


		// Convert to xy
		Vector2 OutputTemp = new Vector2();
		OutputTemp.x = tilt.y * (saveLoadSettings.currentSettingsData.mobileTiltSens.x * 3 + 1);
		OutputTemp.y = -tilt.x * (saveLoadSettings.currentSettingsData.mobileTiltSens.y * 3 + 1);

		if(OutputTemp.x >= 0.3f || OutputTemp.x <= -0.3f)
			OutputTemp.x = OutputTemp.x;
		else 
			OutputTemp.x = 0;

		if(OutputTemp.y >= 0.3f || OutputTemp.y <= -0.3f)
			OutputTemp.y = OutputTemp.y;
		else 
			OutputTemp.y = 0;

		return OutputTemp;
	}

	static public void SetGyroCenter()
	{
		float tempAngle = 0;

		Vector3 acceleration = Input.acceleration.normalized;

		// The angle to +Z is 0 to 180, and the sign of y picks the side. An angle of 30 gives 210
		// when y is positive and 150 otherwise.
		if(acceleration.y > 0)
			tempAngle = 180 + Vector3.Angle(acceleration, new Vector3(0,0,1));
		else
			tempAngle = 180 - Vector3.Angle(acceleration, new Vector3(0,0,1));

		print(tempAngle);

		saveLoadSettings.currentSettingsData.mobileCalabAjust = tempAngle;
	}
}
