/*
 * Returns to the scene with build index Index from this object's Button or from Escape, stopping
 * all sound and playing a click first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BackHandler : MonoBehaviour
{
    public int Index;
	// Use this for initialization
	void Start ()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            Back();
        });
	}

    void Back()
    {
        SoundController.Instance.StopAllSrc();
        SoundController.Instance.Play("click");
        SceneManager.LoadScene(Index);
        AdMobController.Instance.SceneLoading();
    }
	
	// Update is called once per frame
	void Update ()
    {
		if(Input.GetKeyUp(KeyCode.Escape))
        {
            Back();
        }
	}
}
