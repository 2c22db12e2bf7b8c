using UnityEngine;

public class Intro : MonoBehaviour
{
	private const float INTRO_LENGTH=3;
	private float _introTimer;

	// Use this for initialization
	void Start ()
	{
		_introTimer=0.0f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Counts scaled frame time, so the 3 second wait stretches or shrinks with Time.timeScale.
		_introTimer+=Time.deltaTime;
		if (_introTimer > INTRO_LENGTH)
		{
			LoadNextLevel();
		}
	}
	
	private void LoadNextLevel()
	{
		// Loads the scene at build index 1, so the build settings must list the next scene second.
		Application.LoadLevel(1);
	}
}
