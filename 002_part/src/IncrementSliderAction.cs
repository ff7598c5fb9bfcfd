/*
 * Adds inctementAmmount to the slider when triggered. A points slider cannot increase while the
 * menu has no free points, but decreases always apply.
 */
using UnityEngine;

[System.Serializable]
public class IncrementSliderAction : BaseAction
{
    public SliderActionCaller slider;
    public float inctementAmmount;
	public bool pointsSlider = false;
	public MainMenuparent gameMenu;
    public override void OnAction()
    {

		if(pointsSlider == true && inctementAmmount > 0)
		{
			if(gameMenu != null)
			{
				// If gameMenu is unset, the points check is skipped.
				if(gameMenu.FreePoints <= 0)
					return;
			}

		}



        if(slider != null)
        slider.IncrenentSliderValue(inctementAmmount);
    }
}
