/*
 * A bag tile whose lock state is stored in PlayerPrefs under the object's name. Pressing darkens
 * the image. Releasing opens the popup for a locked tile; otherwise it stores the bag number and
 * loads scene 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Selector : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public bool isLock;
    public int numberBag;
    public GameObject lockobject;
    private Image img;
    // Use this for initialization
    void Start ()
    {
        img = GetComponent<Image>();
        Unlocker();
    }

    public void Unlocker()
    {
        if( PlayerPrefs.HasKey( gameObject.name ) )
        {
            // A stored 0 means locked and any other value unlocked. On first run the inspector
            // value of isLock is saved instead.
            isLock = PlayerPrefs.GetInt(gameObject.name) == 0;
        }
        else
        {
            PlayerPrefs.SetInt(gameObject.name, isLock ? 0 : 1);
        }

        lockobject.SetActive(isLock);
    }

    // Update is called once per frame
    void Update ()
    {
        
    }
    
    public void Loadgame(int chooseBag)
    {
        GlobalStats.GlobalObserver.chosenBag = chooseBag;
        SceneManager.LoadScene(1);
        AdMobController.Instance.SceneLoading();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Lerp at 0.2 from gray gives a colour mostly gray; the release sets one mostly white.
        img.color = Color.Lerp(Color.gray, Color.white, .2f);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        img.color = Color.Lerp(Color.white, Color.gray, .2f);

        if (isLock)
        {
            // The popup gets the object name, the same key that holds the lock state.
            popup.inst.Init(gameObject.name);
            return;
        }
        
        Loadgame(numberBag);
    }
}
