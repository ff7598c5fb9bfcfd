using UnityEngine;

/// <summary>
/// The steps of the medal hand (MedalHandHandler): waiting, moving in, pinning, moving out, done.
/// </summary>
public enum CurrntState
{
	WAITING,
	FORWARD,
	PLACING,
	BACK,
	DONE
}
