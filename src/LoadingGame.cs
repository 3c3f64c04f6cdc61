/*
 * On Start, loads the scene at build index 0.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class LoadingGame : MonoBehaviour 
{
	void Start()
	{
		SceneManager.LoadScene (0);
	}
}
