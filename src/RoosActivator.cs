using UnityEngine;

public class RoosActivator : MonoBehaviour
{
	public GameObject[] rooms;

	// Start is called before the first frame update
	private void Start()
	{
		// The saved current level indexes rooms, so it must stay below rooms.Length.
		rooms[PlayerPrefsManager.CurrentLevelPref].gameObject.SetActive(true);
	}
}
