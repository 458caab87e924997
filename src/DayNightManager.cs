using UnityEngine;

/// <summary>
/// Steps the sky through its stages, one each level-up, back to the first after the last.
/// </summary>
public class DayNightManager : MonoBehaviour
{
	public Renderer skyRenderer;
	public Material[] stages;
	public int currentStage;

	public void Reset()
	{
		currentStage = 0;
		skyRenderer.sharedMaterial = stages[currentStage];
	}

	public void ChangeToNextStage()
	{
		currentStage = (currentStage + 1) % stages.Length;
		skyRenderer.sharedMaterial = stages[currentStage];
	}
}
