/*
 * Shows an energy fill whose amount comes from setEnergyPercent. Update animates the colour while
 * one of two flags is set. Each Start call clears both flags and restores originalColor before
 * setting its own flag, so only one animation runs at a time. Reaching exactly 1.0 starts the
 * full-energy cycle, and any other percent stops it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIEnergyController : MonoBehaviour 
{
	public Color originalColor;
	public Color consumingColor;
	public bool animateFullEnergyColor = false;
	public bool animateConsumingEnergyColor = false;
	public Image fill;
	
	public float Percent;


	private void Start()
	{
		fill.color = originalColor;

		StopAnimating();
	}

	private void Update()
	{
		if(animateFullEnergyColor)
		{
			AnimateFullEnergyColor();
		}
		else if(animateConsumingEnergyColor)
		{
			AnimateConsumingEnergyColor();
		}
	}

	private void AnimateFullEnergyColor()
	{
		// Red rises by 2 per second and wraps to 0 once it passes 1, so one cycle takes about half
		// a second.
		fill.color = new Color(fill.color.r+ ( Time.deltaTime * 2 ) ,fill.color.g,fill.color.b);

		if(fill.color.r > 1.0f)
		{
			fill.color = new Color(0,fill.color.g,fill.color.b);
		}
	}

	private void AnimateConsumingEnergyColor()
	{
		// Same wrap as the full animation, but on the blue channel, starting from consumingColor.
		fill.color = new Color(fill.color.r,fill.color.g,fill.color.b + ( Time.deltaTime * 2 ) );
		
		if(fill.color.b > 1.0f)
		{
			fill.color = new Color(fill.color.r,fill.color.g,0);
		}
	}

	public void StartAnimatingEnergyFull()
	{
		StopAnimating();
		animateFullEnergyColor = true;

		fill.color = originalColor;
	}

	/// <summary>
	/// Sets the consuming colour, which Update then animates.
	/// </summary>
	public void StartAnimatingConsumingEnergy()
	{
		StopAnimating();
		animateConsumingEnergyColor = true;

		fill.color = consumingColor;
	}

	public void StopAnimating()
	{
		animateFullEnergyColor = false;
		animateConsumingEnergyColor = false;
		fill.color = originalColor;
	}


	public void setEnergyPercent(float _percent)
	{
		// Every call resets the colour and stops any animation first, so the consuming animation
		// ends on the next percent update.
		Percent = _percent;
		StopAnimating();

		if(_percent == 0)
		{
			fill.fillAmount =_percent ;
		}
		else if(_percent == 1.0f)
		{
			// The animation starts only on an exact float match with 1.0; a value such as 0.9999
			// stays static.
			fill.fillAmount =_percent ;


			if(!animateFullEnergyColor)
				StartAnimatingEnergyFull();
		}
		else 
		{
			fill.fillAmount =_percent ;
		}


	}

}
