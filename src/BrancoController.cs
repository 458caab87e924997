using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The white flash that opens every match: a full-screen image shown opaque and faded out.
/// </summary>
public class BrancoController : MonoBehaviour
{
	public Image whiteImage;
	public float fadeTime = 1.0f;

	public void Reset()
	{
		whiteImage.gameObject.SetActive(true);
		whiteImage.color = Color.white;
	}

	void Update ()
	{
		if(!whiteImage.gameObject.activeSelf)
		{
			return;
		}
		Color temp = whiteImage.color;
		temp.a -= Time.deltaTime / fadeTime;
		whiteImage.color = temp;
		if(temp.a <= 0.0f)
		{
			whiteImage.gameObject.SetActive(false);
		}
	}
}
