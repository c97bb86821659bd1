/*
 * Main menu: keeps the screen awake, requests webcam permission and wires three buttons. Play
 * loads scene 1, More opens a store search for a publisher, and the privacy button opens
 * URL_PrivatePolice. Escape quits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuControll : MonoBehaviour
{
    public Button _Do;
    public Button _More;
	public Button _PrivPolice;
    public string URL_PrivatePolice = "this is URL on Priv police";
    
	// Use this for initialization
	void Start ()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
        Application.RequestUserAuthorization(UserAuthorization.WebCam);
		
		_Do.onClick.AddListener(() => 
        {
            SoundController.Instance.Play("click");
            SceneManager.LoadScene(1);
            // LoadScene completes next frame, so this runs before the menu unloads.
            AdMobController.Instance.SceneLoading();
        });
		_More.onClick.AddListener(() => 
        {
            SoundController.Instance.Play("click");
            Application.OpenURL("market://search?q=pub:" + "BelroDor"); 
        });
		_PrivPolice.onClick.AddListener(() => 
        {
            SoundController.Instance.Play("click");
            Application.OpenURL(URL_PrivatePolice); 
        });
    }
	
	// Update is called once per frame
	void Update ()
    {
		if (Input.GetKeyUp( KeyCode.Escape ))
        {
            Application.Quit();
        }
	}
}
