using UnityEngine;

/// <summary>
/// Stops and starts the enemies (each live object tagged "Enemies") by turning their scripts off and on.
/// </summary>
public class EnemyManager : MonoBehaviour
{
	public void Pause_Game()
	{
		Set_enemies(false);
	}

	public void Resume_Game()
	{
		Set_enemies(true);
	}

	private void Set_enemies(bool active)
	{
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemies"))
		{
			foreach (MonoBehaviour script in enemy.GetComponents<MonoBehaviour>())
			{
				script.enabled = active;
			}
		}
	}
}
