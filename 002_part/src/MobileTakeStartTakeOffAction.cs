using System;

/// <summary>
/// Take-off action: flies the mission in hand, of the kind in Diary.CurrentMissionStuff ('2'
/// strafing, '3' bombing, any other a dogfight).
/// </summary>
[Serializable]
public class MobileTakeStartTakeOffAction : BaseAction {

	public MobileTakeStartTakeOffAction() {
	}

	public override void OnAction() {
		if (Diary.CurrentMissionStuff[0] == '2')
			Loading.LoadLevel("StrafeTest");
		else if (Diary.CurrentMissionStuff[0] == '3')
			Loading.LoadLevel("Bombing");
		else
			Loading.LoadLevel("DogfightPrefabTestMobile");
	}
}
