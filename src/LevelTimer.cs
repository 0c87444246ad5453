/*
 * Counts a level's remaining seconds down from temp_time_limit and shows them as mm:ss, marks the
 * level failed when the display reads 00:00, and blinks the text red below 30 seconds. The count
 * runs only while GameControlManager reports no pause, level end or parking.
 */
using UnityEngine;

public class LevelTimer : MonoBehaviour 
{

    public static int missionTime;
    public tk2dTextMesh timerText;

    bool alert;
    int totalTime;
    public string temp_time_limit = "3:00:00";

    public static int currentTime;
    void Start()
    {
        alert = false;
        InvokeRepeating("DecreaseTimeRemaining", 1.0f, 1.0f);
        // Reads one minute digit and the two seconds digits: 3:00:00 gives 180.
        missionTime = int.Parse(temp_time_limit.Substring(0, 1)) * 60 + int.Parse(temp_time_limit.Substring(2, 2));
        totalTime = missionTime;

    }

    void FixedUpdate()
    {
        timerText.text = TimerTextVal();

        if(timerText.text == "00:00")
        {
            GameControlManager.isLevelFailed = true;
        }
        if (alert == true)
        {
            timerText.gameObject.GetComponent<Blink>().enabled = true;

            timerText.color = new Color(1, 0, 0);
        }
        else
        {
            timerText.gameObject.GetComponent<Blink>().enabled = false;
            timerText.color = new Color(1, 1, 1);
        }

    }
    void DecreaseTimeRemaining()
    {
        if (GameControlManager.isPause == false && GameControlManager.isLevelUp == false && GameControlManager.isLevelFailed == false && GameControlManager.BusParked == false)
        {
            missionTime--;
        }
    }
    string TimerTextVal()
    {

        int minute = Mathf.FloorToInt(missionTime / 60f);
        int second = Mathf.FloorToInt(missionTime - minute * 60);

        // alert is never cleared, so the red blink stays on once it starts.
        if (missionTime < 30)
        {
            alert = true;

        }

        string timerString = string.Format("{0:00}:{1:00}", minute, second);
        return timerString;

    }







}
