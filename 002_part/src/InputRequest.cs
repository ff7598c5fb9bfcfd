/// <summary>
/// The game's input requests. The value indexes the bindings and the bits of
/// BindingTest.ButtonBits, so there may be at most 32, and UP..TOGGLEPOV keep their order.
/// </summary>
public enum InputRequest
{
	UP,
	DOWN,
	LEFT,
	RIGHT,
	LUP,
	LDOWN,
	LLEFT,
	LRIGHT,
	SHOOT,
	BOMB,
	PAUSE,
	TOGGLEPOV,
	MenuNavUp,
	MenuNavDown,
	MenuNavLeft,
	MenuNavRight,
	MenuOk,
	MenuCancel,
	// One binding each: the defaults are set under MenuOk/MenuCancel and read under these names.
	MenuNavOk = MenuOk,
	MenuNavCancel = MenuCancel,
	mobileSkip
}
