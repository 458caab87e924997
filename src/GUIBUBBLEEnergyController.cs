/*
 * Drives a bubble energy bar. Activate either shows the object and plays its entering animation or
 * hides it, and SetEnergyPercent moves the slider and tints the fill, both from the same percent.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIBUBBLEEnergyController : MonoBehaviour {

	public Slider bubbleEnergy; 
	public Image FillImage;
	public Animation MyEnteringAnimation;


	public float energyBarContainer_Xsize;
	public float energyBarContainer_Ysize;

	public float energyBarContainer_XPosition;
	public float energyBarContainer_YPosition;

	public float newEnergyBarStatus = -1;
	public int maxEnergyBar_FILL_width;
	public int defaultEnergyBar_FILL_height;

	public int defaultEnergyBarContainer_width;
	public int defaultEnergyBarContainer_height;


	public Color FillColorFull = Color.white;
	public Color FillColorEnding = Color.white;

	public void Start()
	{
		FillColorFull = FillImage.color;
	}



	public void Activate(bool _action)
	{
		if(_action)
		{
			this.gameObject.SetActive(true);
			MyEnteringAnimation.Play();
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}

	public void SetEnergyPercent(float percent)
	{
		bubbleEnergy.value = percent;
		// The fill tint is derived from the percent: at 0.25 this gives (0.75, 0.25, 0.5), and the
		// three-argument constructor sets alpha to 1.
		FillColorEnding = new Color(1-percent,percent,percent*2);

		FillImage.color = FillColorEnding;
	}
}
