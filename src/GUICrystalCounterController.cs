/*
 * Shows a crystal count as text and replays an animation on every update.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUICrystalCounterController : MonoBehaviour 
{
	public Text theText;

	public Animation MyAnimation;

	public void setCrystalCount(int _count)
	{
		theText.text = _count.ToString();
		MyAnimation.Play();
	}

}
