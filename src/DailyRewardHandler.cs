/*
 * Runs a once-a-day coin reward kept in PlayerPrefs, with "PlayDate" holding the last collection
 * (or first launch) time and "Day" the current streak step. Start compares the saved time with now
 * and either shows the collect button or starts the Counting coroutine. Counting shows a countdown
 * each second and switches to the collect button once a full day has passed. CollectDailyReward
 * adds the coins, advances Day, resets the saved time and restarts the countdown; the
 * StartCounting flag links these three.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardHandler : MonoBehaviour
{
    public GameObject HeadingTextObj;
    public GameObject TimeTextObj;
    public GameObject CollectCoinsObj;
    public GameObject CoinsRewardedPanel;
	public Text TimeText;
	public Text CoinsRewardedText;

    public AudioSource AwardedOrNotSfx;
    public AudioClip NotAwardedClip;
    public AudioClip AwardedClip;

	/// <summary>
	/// Time the 24-hour wait is measured from; it is parsed from "PlayDate" in Start and again
	/// after each collection.
	/// </summary>
	DateTime oldDate;
	/// <summary>
	/// True once a full day has passed and the reward can be collected; false while the countdown
	/// is running.
	/// </summary>
	bool StartCounting;

    // Calls right after level is loaded
	void Start()
    {
        // Checking Playerprefs 
        if (!PlayerPrefs.HasKey("PlayDate"))
        {
            // Sets the first-launch time, so the first reward can only be collected a day after
            // the game is first run.
            PlayerPrefs.SetString("PlayDate", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
        }
        if (!PlayerPrefs.HasKey("Day"))
        {
            PlayerPrefs.SetInt("Day", 1);
        }

        oldDate = Convert.ToDateTime(PlayerPrefs.GetString("PlayDate"));

        // Day 1 to 7 shows Day × 1,000 coins; any later day shows 10,000, matching the amounts
        // CollectDailyReward pays.
        if (PlayerPrefs.GetInt("Day") == 1)
        {
            HeadingTextObj.GetComponent<Text>().text = "1,000 Coins In";
            CollectCoinsObj.GetComponent<Text>().text = "Collect Your\n1,000 Coins";
        }
        else if (PlayerPrefs.GetInt("Day") == 2)
        {
            HeadingTextObj.GetComponent<Text>().text = "2,000 Coins In";
            CollectCoinsObj.GetComponent<Text>().text = "Collect Your\n2,000 Coins";
        }
        else if (PlayerPrefs.GetInt("Day") == 3)
        {
            HeadingTextObj.GetComponent<Text>().text = "3,000 Coins In";
            CollectCoinsObj.GetComponent<Text>().text = "Collect Your\n3,000 Coins";
        }
        else if (PlayerPrefs.GetInt("Day") == 4)
        {
            HeadingTextObj.GetComponent<Text>().text = "4,000 Coins In";
            CollectCoinsObj.GetComponent<Text>().text = "Collect Your\n4,000 Coins";
        }
        else if (PlayerPrefs.GetInt("Day") == 5)
        {
            HeadingTextObj.GetComponent<Text>().text = "5,000 Coins In";
            CollectCoinsObj.GetComponent<Text>().text = "Collect Your\n5,000 Coins";
        }
        else if (PlayerPrefs.GetInt("Day") == 6)
        {
            HeadingTextObj.GetComponent<Text>().text = "6,000 Coins In";
            CollectCoinsObj.GetComponent<Text>().text = "Collect Your\n6,000 Coins";
        }
        else if (PlayerPrefs.GetInt("Day") == 7)
        {
            HeadingTextObj.GetComponent<Text>().text = "7,000 Coins In";
            CollectCoinsObj.GetComponent<Text>().text = "Collect Your\n7,000 Coins";
        }
        else
        {
            HeadingTextObj.GetComponent<Text>().text = "10,000 Coins In";
            CollectCoinsObj.GetComponent<Text>().text = "Collect Your\n10,000 Coins";
        }

        TimeSpan timeSpan = DateTime.Now.Subtract(oldDate);

        // TimeSpan.Days counts whole days only, so 23 h 59 m elapsed still gives 0 and keeps the
        // countdown going.
        if (timeSpan.Days >= 1)
        {
            HeadingTextObj.SetActive(false);
            TimeTextObj.SetActive(false);
            CollectCoinsObj.SetActive(true);
            StartCounting = true;
        }
        else
        {
            CollectCoinsObj.SetActive(false);
            StartCounting = false;
            StartCoroutine("Counting");
        }
	}

    // Used for Appearing Available button for Reward and use
    IEnumerator Counting()
    {
        while (true)
        {
            // WaitForSeconds uses scaled time, so the countdown text stops updating while
            // Time.timeScale is 0. The elapsed time itself is always read from the clock.
            yield return new WaitForSeconds(1);

            if (!StartCounting)
            {
                TimeSpan timeSpan = DateTime.Now.Subtract(oldDate);
                // Example: 5 h 20 m 10 s elapsed leaves 18 h 39 m 50 s, shown as "18 : 39 : 50".
                // The fields have no zero padding, so 5 minutes shows as "5".
                TimeSpan timeLeft = TimeSpan.FromDays(1).Subtract(timeSpan);
                TimeText.text = timeLeft.Hours.ToString() + " : " + timeLeft.Minutes.ToString() + " : " + timeLeft.Seconds.ToString();

                if (timeSpan.Days >= 1)
                {
                    HeadingTextObj.SetActive(false);
                    TimeTextObj.SetActive(false);
                    CollectCoinsObj.SetActive(true);
                    StartCounting = true;
                    // Leaves the loop and ends the coroutine; CollectDailyReward starts a new one
                    // after the next collection.
                    break;
                }
            }
        }
    }

    public void CollectDailyReward()
    {
        // Manage and Increment Reward and Add to other places
        Debug.Log("New Reward!");
        // Presses made before a full day has passed only play the not-awarded sound.
        if(StartCounting)
        {
            PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now));

            // The coins added match the amount now being collected, and the label moves on to the
            // next day's amount. For example, on Day 3 it adds 3,000 coins and shows 4,000; on Day
            // 7 it adds 7,000 and shows 10,000.
            if (PlayerPrefs.GetInt("Day") == 1)
            {
                HeadingTextObj.GetComponent<Text>().text = "2,000 Coins In";
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 1000);
                CollectCoinsObj.GetComponent<Text>().text = "Collect Your\n2,000 Coins";
            }
            else if (PlayerPrefs.GetInt("Day") == 2)
            {
                HeadingTextObj.GetComponent<Text>().text = "3,000 Coins In";
                CollectCoinsObj.GetComponent<Text>().text = "Collect Your\n3,000 Coins";
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 2000);
            }
            else if (PlayerPrefs.GetInt("Day") == 3)
            {
                HeadingTextObj.GetComponent<Text>().text = "4,000 Coins In";
                CollectCoinsObj.GetComponent<Text>().text = "Collect Your\n4,000 Coins";
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 3000);
            }
            else if (PlayerPrefs.GetInt("Day") == 4)
            {
                HeadingTextObj.GetComponent<Text>().text = "5,000 Coins In";
                CollectCoinsObj.GetComponent<Text>().text = "Collect Your\n5,000 Coins";
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 4000);
            }
            else if (PlayerPrefs.GetInt("Day") == 5)
            {
                HeadingTextObj.GetComponent<Text>().text = "6,000 Coins In";
                CollectCoinsObj.GetComponent<Text>().text = "Collect Your\n6,000 Coins";
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 5000);
            }
            else if (PlayerPrefs.GetInt("Day") == 6)
            {
                HeadingTextObj.GetComponent<Text>().text = "7,000 Coins In";
                CollectCoinsObj.GetComponent<Text>().text = "Collect Your\n7,000 Coins";
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 6000);
            }
            else if (PlayerPrefs.GetInt("Day") == 7)
            {
                HeadingTextObj.GetComponent<Text>().text = "10,000 Coins In";
                CollectCoinsObj.GetComponent<Text>().text = "Collect Your\n10,000 Coins";
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 7000);
            }
            else
            {
                HeadingTextObj.GetComponent<Text>().text = "10,000 Coins In";
                CollectCoinsObj.GetComponent<Text>().text = "Collect Your\n10,000 Coins";
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 10000);
            }
            // Day keeps increasing with no upper limit; every value above 7 falls into the 10,000
            // branch.
            PlayerPrefs.SetInt("Day", PlayerPrefs.GetInt("Day") + 1);

            // Looks up the scene's MainUIManager so the shown coin total matches the new saved
            // value.
            MainUIManager mUIManager = (MainUIManager)FindObjectOfType(typeof(MainUIManager));

            CoinsRewardedText.text = "Coins Rewarded";
            mUIManager.TotalCoinsText.text = PlayerPrefs.GetInt("TotalCoins").ToString();

            oldDate = Convert.ToDateTime(PlayerPrefs.GetString("PlayDate"));
            // Stops any running countdown before starting a new one, so two loops never update the
            // same text.
            StopCoroutine("Counting");
            StartCounting = false;

            // Play Sound
            AwardedOrNotSfx.clip = AwardedClip;
            AwardedOrNotSfx.Play();
            
            // Starting the coroutine by its string name lets the StopCoroutine call above stop it.
            StartCoroutine("Counting");

            CoinsRewardedPanel.SetActive(true);
            CollectCoinsObj.SetActive(false);
            HeadingTextObj.SetActive(true);
            TimeTextObj.SetActive(true);

            // CoinsRewarded hides the confirmation panel after two seconds.
            Invoke("CoinsRewarded", 2f);
        }
        else
        {
            // Play Sound
            AwardedOrNotSfx.clip = NotAwardedClip;
            AwardedOrNotSfx.Play();
        }
    }

    void CoinsRewarded()
    {
        CoinsRewardedPanel.SetActive(false);
    }
}
