/*
 * Writes a score value into a text field.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIPointsController : MonoBehaviour 
{
	public Text score;
	

	public void setPoints(float _count)
	{
		score.text = _count.ToString();
	}

}
