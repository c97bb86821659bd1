/*
 * Drives the radar screen: a coroutine turns three sweep lines at different rates and may spawn a
 * blip in each quadrant the main line passes. A blip shows a random sprite from ItemsController's
 * list. The slider value sets the step size, the delay between steps and the spawn odds, so a
 * higher value turns the lines slower and spawns less often.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameController : MonoBehaviour
{
    public RectTransform  lineradar1, lineradar2, lineradar3;
    public Slider speedSlider;
    public RectTransform nodaInstanc;
    public GameObject prefab;
    /// <summary>
    /// Random.Range(1, chanseSpown) excludes the upper bound, so with 6 the roll is 1..5 and only a
    /// 1 (one in five) closes a quadrant without spawning.
    /// </summary>
    public int chanseSpown = 6;
    
	void Start () {
        StartCoroutine(coroRotatorLine());
	}

    public List<GlobalStats.radarGameItem> getListItems
    {
        get
        {
            return ItemsController.Instance.genericalItemsList;
        }
    }

    public float speed
    {
        get
        {
            return speedSlider.value;
        }
    }

    /// <summary>
    /// Stops any DOTween tweens on the three lines; the coroutine itself sets their angles
    /// directly.
    /// </summary>
    public void ValueChanged()
    {
        lineradar1.DOKill();
        lineradar2.DOKill();
        lineradar3.DOKill();
    }

    /// <summary>
    /// The xB flags mark a quadrant as finished for the current sweep, and the checkN flags mark
    /// that its chance roll has passed, so it may spawn on a later step.
    /// </summary>
    IEnumerator coroRotatorLine()
    {
        float angle = 0;
        float angle2 = 0;
        float angle3 = 0;
        bool oneB = false;
        bool twoB = false;
        bool threB = false;
        bool fourB = false;
        
        bool check1 = false;
        bool check2 = false;
        bool check3 = false;
        bool check4 = false;

        while (true)
        {
            // The main line sets the cycle: each wrap below zero plays the radar sound, restarts
            // at 360 and reopens all four quadrants. The overshoot below zero is dropped.
            if (angle <= 0)
            {
                SoundController.Instance.Play("radar");
                angle = 360;
                oneB = false;
                twoB = false;
                threB = false;
                fourB = false;
                check1 = false;
                check2 = false;
                check3 = false;
                check4 = false;
            }

            // The other two lines only wrap and never touch the quadrant flags.
            if (angle2 <= 0)
            {
                angle2 = 360;
            }

            if (angle3 <= 0)
            {
                angle3 = 360;
            }

            lineradar1.eulerAngles = new Vector3(0, 0, angle);
            lineradar2.eulerAngles = new Vector3(0, 0, angle2);
            lineradar3.eulerAngles = new Vector3(0, 0, angle3);

            // With an empty list no blip is made, since RandomElement would return a default value
            // with no sprite.
            if (getListItems.Count >= 1)
            {
                // First quadrant is 270..360, exclusive. Every step inside it rolls again until a
                // blip spawns or a roll of 1 closes the quadrant; a passed check stays true.
                if (!oneB && angle < 360 && angle > 270)
                {
                    int chanse = Random.Range(1, chanseSpown);

                    if (chanse >= 2)
                    {
                        check1 = true;
                    }
                    else
                    {
                        oneB = true;
                    }

                    int v1 = Random.Range(0, 150);
                    // Per-step spawn odds are (26 - speed)/150, e.g. speed 6 gives v1 < 20, a 20
                    // in 150 chance; at speed 26 or more nothing spawns.
                    if (v1 < 26 - speed && check1)
                    {
                        GameObject blip = Instantiate(prefab, nodaInstanc);
                        blip.GetComponent<Image>().sprite = getListItems.RandomElement().sprite;
                        // x is drawn from the span between 20 and 200 and y from -200..-20, so the
                        // blip lands in this quadrant's corner of the screen.
                        blip.GetComponent<RectTransform>().localPosition = new Vector3(Random.Range(200, 20), Random.Range(-200, -20));
                        // Passes a quarter of the slider value to the blip.
                        blip.GetComponent<elementHandler>().Init(speed / 4);
                        oneB = true;
                    }
                }

                if (!twoB && angle < 270 && angle > 180)
                {
                    int chanse = Random.Range(1, chanseSpown);

                    if (chanse >= 2)
                    {
                        check2 = true;
                    }
                    else
                    {
                        twoB = true;
                    }
                    int v2 = Random.Range(0, 150);
                    if (v2 < 26-speed && check2)
                    {
                        GameObject blip = Instantiate(prefab, nodaInstanc);
                        blip.GetComponent<Image>().sprite = getListItems.RandomElement().sprite;
                        blip.GetComponent<RectTransform>().localPosition = new Vector3(Random.Range(-200, -20), Random.Range(-200, -20));
                        blip.GetComponent<elementHandler>().Init(speed / 4);
                        twoB = true;
                    }
                }

                if (!threB && angle < 180 && angle > 90)
                {
                    int chanse = Random.Range(1, chanseSpown);

                    if (chanse >= 2)
                    {
                        check3 = true;
                    }
                    else
                    {
                        threB = true;
                    }

                    int v3 = Random.Range(0, 150);
                    if (v3 < 26 - speed && check3)
                    {
                        GameObject blip = Instantiate(prefab, nodaInstanc);
                        blip.GetComponent<Image>().sprite = getListItems.RandomElement().sprite;
                        blip.GetComponent<RectTransform>().localPosition = new Vector3(Random.Range(-200, -20), Random.Range(200, 20));
                        blip.GetComponent<elementHandler>().Init(speed / 4);
                        threB = true;
                    }
                }

                if (!fourB && angle < 90 && angle > 0)
                {
                    int chanse = Random.Range(1, chanseSpown);

                    if (chanse >= 2)
                    {
                        check4 = true;
                    }
                    else
                    {
                        fourB = true;
                    }
                    int v4 = Random.Range(0, 150);
                    if (v4 < 26-speed && check4)
                    {
                        GameObject blip = Instantiate(prefab, nodaInstanc);
                        blip.GetComponent<Image>().sprite = getListItems.RandomElement().sprite;
                        blip.GetComponent<RectTransform>().localPosition = new Vector3(Random.Range(200, 20), Random.Range(200, 20));
                        blip.GetComponent<elementHandler>().Init(speed / 4);
                        fourB = true;
                    }
                }
            }

            // Step per iteration is maxValue + 1 - speed, so it is at least 1 degree while speed
            // stays within the slider. E.g. max 20 and speed 5 give 16° for the main line, 20.8°
            // and 30.4° for the others, with a wait of 5/360 ≈ 0.014 s.
            float maxStep = speedSlider.maxValue+1;
            angle -= maxStep - speed;
            angle2 -= (maxStep - speed)*1.3f;
            angle3 -= (maxStep - speed)*1.9f;
            yield return new WaitForSeconds(speed / 360);

        }

    }

    // Update is called once per frame
    void Update () {
        
    }
}
