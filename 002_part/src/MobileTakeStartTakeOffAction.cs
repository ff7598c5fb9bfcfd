using System;

/// <summary>
/// Take-off action with no behaviour of its own.
/// </summary>
[Serializable]
public class MobileTakeStartTakeOffAction : BaseAction {

	public MobileTakeStartTakeOffAction() {
	}
}
