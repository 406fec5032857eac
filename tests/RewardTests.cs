/*
 * Writes the last claim time and the day into PlayerPrefs, builds the reward screen and runs it
 * for two seconds, then checks its texts, what shows, the saved coins and day, the clip and when
 * the rewarded panel hides.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewardTests : SceneTest
{
    [Theory]
    [InlineData(1, 2, "2,000", false)]
    [InlineData(25, 9, "10,000", true)]
    public void TheScreenShowsTheDaysCoinsAndCountsDownUntilTheyCanBeCollected(int hoursAgo, int day, string coins, bool claimable)
    {
        var reward = Reward(hoursAgo, day);

        Assert.Equal(coins + " Coins In", reward.HeadingTextObj.GetComponent<Text>().text);
        Assert.Equal("Collect Your\n" + coins + " Coins", reward.CollectCoinsObj.GetComponent<Text>().text);
        Assert.Equal(claimable, reward.CollectCoinsObj.activeSelf);
        Assert.Equal(!claimable, reward.HeadingTextObj.activeSelf && reward.TimeTextObj.activeSelf);
        // One hour into a 24-hour wait leaves just under 23 hours, so the countdown reads 22 : 59
        // : and some seconds.
        Assert.Equal(!claimable, reward.TimeText.text?.StartsWith("22 : 59 : ") == true);
    }

    [Fact]
    public void CollectingAddsTheDaysCoinsOnceAndCountsDownToTheNextDay()
    {
        PlayerPrefs.SetInt("TotalCoins", 500);
        var reward = Reward(25, 3);
        reward.CollectDailyReward();

        // Day 3 pays 3,000, so 500 becomes 3500 and the day moves to 4, whose 4,000 the texts then
        // show.
        Assert.Equal((3500, 4), (PlayerPrefs.GetInt("TotalCoins"), PlayerPrefs.GetInt("Day")));
        Assert.Equal("4,000 Coins In", reward.HeadingTextObj.GetComponent<Text>().text);
        Assert.Equal("Collect Your\n4,000 Coins", reward.CollectCoinsObj.GetComponent<Text>().text);
        Assert.Equal("3500", ((MainUIManager)UnityEngine.Object.FindObjectOfType(typeof(MainUIManager))).TotalCoinsText.text);
        Assert.Same(reward.AwardedClip, reward.AwardedOrNotSfx.clip);
        Assert.True(reward.AwardedOrNotSfx.hasPlayed);
        FrameLoop.Run(1.98f);
        Assert.True(reward.CoinsRewardedPanel.activeSelf);
        // The panel still shows at 1.98 s and is hidden by the frame that completes two seconds
        // after the collect.
        FrameLoop.Run(FrameLoop.FrameSeconds);
        Assert.False(reward.CoinsRewardedPanel.activeSelf);
        Assert.StartsWith("23 : 59 : ", reward.TimeText.text);

        reward.CollectDailyReward();
        Assert.Same(reward.NotAwardedClip, reward.AwardedOrNotSfx.clip);
        Assert.Equal(3500, PlayerPrefs.GetInt("TotalCoins"));
    }

    // The reward screen of a player whose last claim was some hours ago, on a given day, after
    // its Start and one second of countdown.
    static DailyRewardHandler Reward(int hoursAgo, int day)
    {
        PlayerPrefs.SetString("PlayDate", DateTime.Now.AddHours(-hoursAgo).ToString("yyyy/MM/dd HH:mm:ss"));
        PlayerPrefs.SetInt("Day", day);
        var reward = Scene.DailyReward();
        FrameLoop.Run(2);
        return reward;
    }
}
